/*
 * Holds an email address together with a count of mails, both set by the constructor.
 */
namespace Phish_COP
{
    class ScanDetails
    {
        public string email;
        public long totalMail;
        public ScanDetails(string email, long totalMail)
        {
            this.totalMail = totalMail;
            this.email = email;
        }
    }
}
