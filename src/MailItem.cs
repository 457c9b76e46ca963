/*
 * Bundles one message's header, body, attachment string pairs, sender, recipient and a token into
 * public fields, all set by a single constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;


using System.Security.Cryptography;

namespace Phish_COP
{
    class MailItem
    {
        public string header;
        public string body;
        public String token;
        public List<KeyValuePair<string, string>> attachments;
        public String from;
        public String to;

        /// <summary>
        /// The companyId argument is stored in the token field. The attachments list is kept by
        /// reference, not copied.
        /// </summary>
        public MailItem(string header, string body, List<KeyValuePair<string, string>> attachments, string companyId, String from, String to)
        {
            this.body = body;
            this.header = header;
            this.attachments = attachments;
            this.token = companyId;
            this.from = from;
            this.to = to;
        }
    }
}
