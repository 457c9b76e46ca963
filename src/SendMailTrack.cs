/*
 * Carries one message's identifiers and its SPF, DKIM and DMARC pass flags; email is fixed at
 * construction, while the other values stay settable afterwards.
 */
using System;

namespace Phish_COP
{
    class SendMailTrack
    {
        public string email { get; }
        public String messageId { get; set; }
        public String subject { get; set; }
        public String companyId { get; set; }
        public bool spf { get; set; }
        public bool dkim { get; set; }
        public bool dmarc { get; set; }

        /// <summary>
        /// subject is not taken here, so it stays null until assigned.
        /// </summary>
        public SendMailTrack(string email, string messageId, string companyId, bool spf, bool dkim, bool dmarc)
        {
            this.companyId = companyId;
            this.email = email;
            this.messageId = messageId;
            this.spf = spf;
            this.dkim = dkim;
            this.dmarc = dmarc;
        }

        public SendMailTrack() { }
    }
}
