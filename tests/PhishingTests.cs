using System.Collections;
using System.IO;
using System.Linq;
using OutlookStandIn;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Phish_COP
{
    public class PhishingTests
    {
        /// <summary>
        /// xUnit creates this class anew for each test, so every test has its own host and folders.
        /// </summary>
        private readonly Host host = new Host(new Outlook.Application());
        private readonly Outlook.MAPIFolder inbox;

        public PhishingTests()
        {
            File.Delete("test.db");
            host.Load(typeof(ThisAddIn).Assembly);
            inbox = host.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
        }

        private Outlook.MailItem Mail(string sender, string body)
        {
            Outlook.MailItem mail = new Outlook.MailItem { SenderEmailAddress = sender, HTMLBody = body };
            // A new mail has no folder yet, so Move just adds it to the Inbox.
            mail.Move(inbox);
            return mail;
        }

        private void Report(Outlook.MailItem mail)
        {
            // The explorer's selection is not cleared here, and the report button acts on
            // everything selected.
            host.Application.ActiveExplorer().AddToSelection(mail);
            Globals.Ribbons.Phishing.reportButton.PerformClick();
        }

        [Fact]
        public void ReportedMailsLinksLabelOtherMailsOnScan()
        {
            // reported and sharing have one link in common. After the report stores it, the scan
            // labels sharing, while alone matches nothing and keeps null categories.
            Outlook.MailItem reported = Mail("a@bad.test", "<a href='http://bad.test/'>a</a><a href='http://shared.test/'>b</a>");
            Outlook.MailItem sharing = Mail("b@other.test", "<a href='http://shared.test/'>c</a>");
            Outlook.MailItem alone = Mail("c@good.test", "<a href='http://good.test/'>d</a>");
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "evil");
            reported.Attachments.Add(file);

            Report(reported);
            Globals.Ribbons.Phishing.scanButton.PerformClick();

            Assert.Equal("THREAT", reported.Categories);
            Assert.Equal("THREAT", sharing.Categories);
            Assert.Null(alone.Categories);
            Assert.Contains(new HashMaker().ComputeSha256Hash("evil"), SqlLiteConnection.loadContent().Select(t => t.content));
        }

        [Fact]
        public void ScanDeletesAndMovesToJunk()
        {
            SqlLiteConnection.SaveThreatContent(new ThreatContent("http://delete.test/", "03/01/2026 09:00", "IOCs", "DELETE"));
            SqlLiteConnection.SaveThreatContent(new ThreatContent("spam@junk.test", "03/01/2026 09:00", "IOCs", "SPAM"));
            Mail("a@other.test", "<a href='http://delete.test/'>a</a>");
            Outlook.MailItem spam = Mail("spam@junk.test", "<p>b</p>");
            Outlook.MailItem kept = Mail("c@good.test", "<p>c</p>");

            Globals.Ribbons.Phishing.scanButton.PerformClick();

            // The mail matched by link is deleted from every folder, the one matched by sender
            // goes to Junk, and only kept stays.
            Assert.Equal(new[] { kept }, inbox.Items.Cast<object>());
            Assert.Equal(new[] { spam }, host.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderJunk).Items.Cast<object>());
        }

        [Fact]
        public void NotPhishingUndoesAReportAndWhiteListsTheSender()
        {
            Outlook.MailItem mail = Mail("a@bad.test", "<a href='http://bad.test/'>a</a>");
            Report(mail);

            Globals.Ribbons.Phishing.notPhishingButton.PerformClick();
            Globals.Ribbons.Phishing.scanButton.PerformClick();

            Assert.Equal("", mail.Categories);
            Assert.Empty(SqlLiteConnection.loadContent());
            // The sender was whitelisted exactly once, so removing it counts one row.
            Assert.Equal(1, SqlLiteConnection.deleteWhiteListContent(new ArrayList { "a@bad.test" }));
        }
    }
}
