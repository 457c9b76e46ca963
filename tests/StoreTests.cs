/*
 * Tests SqlLiteConnection directly on a fresh database file for each test. Parallel runs are off
 * for the whole assembly because every test class deletes and reuses that same file.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Phish_COP
{
    public class StoreTests
    {
        /// <summary>
        /// A fixed time in the month/day/year format that Phishing.Now writes.
        /// </summary>
        private const string Now = "03/01/2026 09:00";

        public StoreTests()
        {
            File.Delete("test.db");
            SqlLiteConnection.createTable();
        }

        private static void Save(string content, string source = "outlook", string action = "LABEL")
        {
            SqlLiteConnection.SaveThreatContent(new ThreatContent(content, Now, source, action));
        }

        [Fact]
        public void SavesEachThreatOnceAndLoadsIt()
        {
            Save("http://a.test/");
            // The second save has another source and action but is ignored, so LABEL stays.
            Save("http://a.test/", "IOCs", "SPAM");

            ThreatContent saved = Assert.Single(SqlLiteConnection.loadContent());
            Assert.Equal("LABEL", saved.action);
        }

        [Fact]
        public void DeletesThreatsByContentAndBySource()
        {
            Save("plain");
            Save("it's");
            Save("kept");
            Save("feed1", "IOCs");
            Save("feed2", "IOCs");

            // The quoted form removes the row it's, and absent matches nothing, so two rows go.
            // With no argument, only the two IOCs rows are removed.
            Assert.Equal(2, SqlLiteConnection.deleteContent(new ArrayList { "plain", "'it''s'", "absent" }));
            Assert.Equal(2, SqlLiteConnection.deleteContent());
            Assert.Equal("kept", Assert.Single(SqlLiteConnection.loadContent()).content);
        }

        [Fact]
        public void WhiteListsEachEntryOnceAndDeletesIt()
        {
            Save("bad@mail.test");
            SqlLiteConnection.SaveWhiteListContent(new WhiteList("bad@mail.test", Now));
            SqlLiteConnection.SaveWhiteListContent(new WhiteList("good@mail.test", Now));
            SqlLiteConnection.SaveWhiteListContent(new WhiteList("good@mail.test", Now));

            // A sender stored as a threat can still be whitelisted, and the repeated entry is
            // stored once, so two rows go.
            Assert.Equal(2, SqlLiteConnection.deleteWhiteListContent(new ArrayList { "bad@mail.test", "good@mail.test" }));
        }

        [Fact]
        public void FindThreatMailRanksDeleteOverSpamOverLabel()
        {
            Save("label");
            Save("spam", action: "SPAM");
            Save("delete", action: "DELETE");

            Assert.Equal("LABEL", SqlLiteConnection.findThreatMail(new ArrayList { "label", "other" }));
            Assert.Equal("SPAM", SqlLiteConnection.findThreatMail(new ArrayList { "label", "spam" }));
            // The highest action among matched values wins whatever their order, unmatched values
            // are ignored, and no match gives "".
            Assert.Equal("DELETE", SqlLiteConnection.findThreatMail(new ArrayList { "spam", "delete", "label" }));
            Assert.Equal("", SqlLiteConnection.findThreatMail(new ArrayList { "other" }));
        }

        [Fact]
        public void FindLastModifyDateGivesTheNewerTable()
        {
            Assert.Equal("01/01/1970 00:00", SqlLiteConnection.findLastModifyDate());

            Save("threat");
            SqlLiteConnection.SaveThreatContent(new ThreatContent("older", "12/01/2025 10:00", "outlook", "LABEL"));
            SqlLiteConnection.SaveWhiteListContent(new WhiteList("trusted", "12/31/2025 08:00"));

            // Times are compared as dates, not as text: the older time of month 12 would sort
            // later as a string.
            Assert.Equal(Now, SqlLiteConnection.findLastModifyDate());
        }
    }
}
