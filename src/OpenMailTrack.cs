/*
 * Carries an email address with a messageId and an optional companyId and subject. The email is
 * read-only once constructed, and no constructor sets subject.
 */
namespace Phish_COP
{
    class OpenMailTrack
    {
        public string email { get; }
        public string messageId { get; set; }
        public string subject { get; set; }
        public string companyId { get; set; }

        public OpenMailTrack(string email, string messageId)
        {
            this.email = email;
            this.messageId = messageId;
        }

        public OpenMailTrack(string email, string messageId, string companyId)
        {
            this.companyId = companyId;
            this.email = email;
            this.messageId = messageId;
        }

        /// <summary>
        /// Leaves every property null, including email, which cannot be set afterwards.
        /// </summary>
        public OpenMailTrack()
        {

        }
    }
}
