using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using OutlookStandIn;
using Xunit;

namespace Phish_COP
{
    public class AddInTests
    {
        [Fact]
        public void StartCreatesTheTablesOnANewFileAndKeepsThemLater()
        {
            // Removes test.db so the first load must create the tables from nothing.
            File.Delete("test.db");
            Host host = new Host(new Application());
            host.Load(typeof(ThisAddIn).Assembly);

            Assert.Same(host.Application, Globals.ThisAddIn.Application);
            Assert.Same(host.Ribbons.Single(), Globals.Ribbons.Phishing);
            Assert.Empty(SqlLiteConnection.loadContent());

            SqlLiteConnection.SaveThreatContent(new ThreatContent("kept", "03/01/2026 09:00", "outlook", "LABEL"));
            // A second start over the existing file must keep the saved row.
            new Host(new Application()).Load(typeof(ThisAddIn).Assembly);

            Assert.Equal("kept", Assert.Single(SqlLiteConnection.loadContent()).content);
        }
    }
}
