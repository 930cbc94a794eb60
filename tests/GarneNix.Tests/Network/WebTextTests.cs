/*
 * Tests the HTML and address text helpers. HtmlEncode turns markup characters into named entities
 * and Latin-1 letters into numeric ones, returning other text as the same instance.
 * HtmlStringDecode keeps the case of a named entity, and GetUrlFileOrPageName returns the last
 * path segment, or an empty string for the root.
 */
using BFWinFormsTools;
using Xunit;

namespace GarneNix.Tests.Network
{
    public class WebTextTests
    {
        [Fact]
        public void HtmlEncode_WritesMarkupCharsAsEntities_AndLatin1AsNumbers()
        {
            // é and ü are written as the decimal references 233 and 252.
            Assert.Equal("&lt;a href=&quot;x&quot;&gt;&#233; &amp; &#252;&lt;/a&gt;", BFWithoutNativeWindowsTools.HtmlEncode("<a href=\"x\">\u00e9 & \u00fc</a>"));
        }

        [Fact]
        public void HtmlEncode_LeavesOtherTextAsItIs()
        {
            string text = "plain \u20ac text";
            // Assert.Same checks reference identity: text with nothing to encode, including €
            // beyond Latin-1, comes back as the very same string instance.
            Assert.Same(text, BFWithoutNativeWindowsTools.HtmlEncode(text));
            // null gives an empty string rather than throwing.
            Assert.Equal("", BFWithoutNativeWindowsTools.HtmlEncode(null));
        }

        [Fact]
        public void HtmlStringDecode_KeepsTheCaseOfANamedEntity()
        {
            // &eacute; and &Eacute; decode to lower-case é and upper-case É respectively.
            Assert.Equal("caf\u00e9 \u00c9t\u00e9", BFWithoutNativeWindowsTools.HtmlStringDecode("caf&eacute; &Eacute;t&eacute;"));
        }

        [Fact]
        public void GetUrlFileOrPageName_TakesTheLastPathSegment()
        {
            Assert.Equal("b.html", BFWithoutNativeWindowsTools.GetUrlFileOrPageName("http://127.0.0.1/a/b.html"));
            // An address ending in a slash has an empty last segment, so the result is "".
            Assert.Equal("", BFWithoutNativeWindowsTools.GetUrlFileOrPageName("http://127.0.0.1/"));
        }
    }
}
