/*
 * Groups two untyped lists, url and attachment, with a senderEmail string in one settable object.
 */
using System.Collections;

namespace Phish_COP
{
    class CheckIocs
    {
        public ArrayList url { get; set; }
        public ArrayList attachment { get; set; }
        public string senderEmail { get; set; }

        /// <summary>
        /// Keeps the caller's list references as given, without copying them.
        /// </summary>
        public CheckIocs(ArrayList url, ArrayList attachment, string senderEmail)
        {
            this.url = url;
            this.attachment = attachment;
            this.senderEmail = senderEmail;
        }

        /// <summary>
        /// Starts with empty lists and an empty string rather than nulls.
        /// </summary>
        public CheckIocs()
        {
            this.url = new ArrayList();
            this.attachment = new ArrayList();
            this.senderEmail = "";
        }
    }
}
