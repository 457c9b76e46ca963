/*
 * Pairs a header string with a body string in two public fields set by the constructor.
 */
using System.Security.Cryptography;
using HtmlAgilityPack;

namespace Phish_COP
{
    class MailRequest
    {
        public string header;
        public string body;

        public MailRequest(string header, string body)
        {
            this.body = body;
            this.header = header;
        }
    }
}
