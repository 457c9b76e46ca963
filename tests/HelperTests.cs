/*
 * Checks the helpers the ribbon relies on: category labels, random names, SHA-256 hex and link
 * extraction.
 */
using Xunit;

namespace Phish_COP
{
    public class HelperTests
    {
        [Fact]
        public void AddsTheLabelOnceAndRemovesIt()
        {
            // addLabel joins with a comma and a space and adds nothing when the label is already
            // there.
            Assert.Equal("THREAT", Helper.addLabel(null, "THREAT"));
            Assert.Equal("Red, THREAT", Helper.addLabel("Red", "THREAT"));
            Assert.Equal("Red, THREAT", Helper.addLabel("Red, THREAT", "THREAT"));

            Assert.Equal("Red", Helper.removeLabel("Red, THREAT", "THREAT"));
            Assert.Equal("Red", Helper.removeLabel("Red", "THREAT"));
            Assert.Equal("", Helper.removeLabel(null, "THREAT"));
        }

        [Fact]
        public void RandomGives32LowercaseLetters()
        {
            Assert.Matches("^[a-z]{32}$", Helper.Random());
        }

        [Fact]
        public void HashMakerGivesSha256AsHex()
        {
            // The digest is expected as 64 lowercase hex digits.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", new HashMaker().ComputeSha256Hash("abc"));
        }

        [Fact]
        public void FindsAnchorsBeforeImagesCuttingQuotedValues()
        {
            // Anchors are expected before images. The b.test value is taken from between the inner
            // double quotes. The c.test value, an apostrophe inside double quotes, yields nothing.
            string html = "<img src='http://img.test/a.png'><a href='http://a.test/'>a</a>"
                + "<a href='x\"http://b.test/\"y'>b</a><a href=\"http://c.test/it's\">c</a>";

            Assert.Equal(new[] { "http://a.test/", "http://b.test/", "http://img.test/a.png" }, new LinkItem().Find(html));
        }
    }
}
