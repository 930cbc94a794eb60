/*
 * Tests the text helpers, the query matcher and the path helpers: cleaning text to alphanumerics,
 * case-insensitive comparison, replace and split, HTML-aware truncation, removal of kinds of
 * characters, word and count queries over text, and recursive file listing with extension parsing.
 * The replace tests run through a watchdog thread, so a replace that loops fails instead of
 * hanging the run. PathHelperTests builds a small temporary folder tree per instance and deletes
 * it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using qMW;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class StringHelperTests
    {
        [Fact]
        public void HashText_IsCleanedToPlainHexTheWayTheMainWindowReadsIt()
        {
            // nu.KW reads a pasted hash as ConvertToAlphaNumeric(t9D(hash).ToUpperInvariant()).
            string cleaned = QM4.ConvertToAlphaNumeric(" d41d8cd9-8f00_b204 e980?0998ecf8427e ".ToUpperInvariant());
            // Spaces, dashes, underscores and the question mark are all dropped, leaving the 32
            // hex digits of the uppercased input.
            Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", cleaned);
        }

        [Fact]
        public void ConvertToAlphaNumeric_WithReplacement_CollapsesRunsAndDropsDiacritics()
        {
            // A run of other characters, such as "+  " between "46" and "world", becomes a single
            // '-', and the trailing run is dropped rather than turned into a dash.
            Assert.Equal("WhY-Hello46-world", "WhY Hello46+  world?  ".ConvertToAlphaNumeric('-'));
            // Accented letters keep their base letter ("é" becomes "e"), and the en dash with its
            // spaces collapses to one '-'.
            Assert.Equal("cafe-creme", "café – crème".ConvertToAlphaNumeric('-'));
            // With '\0' as the replacement, other characters are removed; the array lists
            // characters kept as they are.
            Assert.Equal("a.b", "a.b!".ConvertToAlphaNumeric('\0', new[] { '.' }));
        }

        [Fact]
        public void Comparisons_IgnoreCase_AndSkipNullValues()
        {
            // The null candidate is skipped, and the match on the third argument makes the result
            // true.
            Assert.True("Hash.MD5".EqualsOrdinalIgnoreCase(null, "hash.md5"));
            // A null receiver gives false instead of throwing.
            Assert.False(((string)null).EqualsOrdinalIgnoreCase("x"));
            Assert.True("Report.SFV".EndsWithOrdinalIgnoreCase(".md5", ".sfv"));
            Assert.True(@"C:\Program Files\App".StartsWithOrdinalIgnoreCase(null, @"c:\program files"));
            Assert.True("Some Text".tMB("TEXT"));
            Assert.False("Some Text".gMs("TEXT"));
            // Counts occurrences of the substring: "a.b.c" holds two dots.
            Assert.Equal(2, "a.b.c".lMb("."));
        }

        [Fact]
        public void Replace_IgnoresCase_AndNeverSearchesTheReplacement()
        {
            // Both the lowercase and the uppercase "ab" are replaced.
            Assert.Equal("xx-xx", "ab-AB".OMi("ab", "xx"));
            // Searching resumes after the inserted text, so the "a" inside "aa" is not replaced
            // again; a search restarting at the replacement would never end.
            Assert.Equal("aab", "ab".OMi("a", "aa"));
            // An empty search string matches before each character and at the end, giving three
            // insertions for two characters.
            Assert.Equal("-a-b-", "ab".OMi("", "-"));
            // The third argument true makes a search that finds nothing throw.
            Assert.Throws<Exception>(() => "abc".OMi("z", "y", true));
        }

        [Fact]
        public void ReplaceAroundValues_WithAnEmptySearch_ReturnsTheTextUnchanged()
        {
            // An empty search string gives back the text unchanged instead of looping; the
            // watchdog turns such a loop into a failure.
            Assert.Equal("a\"b\"c", ReturnsWithin(() => "a\"b\"c".BMZ("", m => "-", "\"", "\"")));
            Assert.Equal("a[b]", ReturnsWithin(() => "a[b]".ReplaceInsideTwoValues("[", "", "-", StringComparison.Ordinal)));
        }

        [Fact]
        public void ReplaceInsideValues_NeverSearchesTheReplacement()
        {
            // Both bracketed spans become "[y]"; since the replacement holds the delimiters
            // itself, the search must go on after it, not inside it.
            Assert.Equal("a[y]b[y]", ReturnsWithin(() => "a[x]b[z]".ReplaceInsideTwoValues("[", "]", "[y]", StringComparison.Ordinal)));
        }

        // Runs a replace on its own thread and fails, rather than hangs, when it never returns.
        private static string ReturnsWithin(Func<string> replace)
        {
            string result = null;
            var thread = new Thread(() => result = replace());
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(5)))
            {
                // Aborting the stuck thread stops it from spinning on after the failure is
                // reported.
                thread.Abort();
                Assert.Fail("The replace never returned.");
            }
            return result;
        }

        [Fact]
        public void Split_TrimsAndDropsEmptyParts_UnlessAsked()
        {
            // With trimming on, " " becomes empty and is dropped together with the trailing empty
            // part.
            Assert.Equal(new[] { "a", "b" }, "a, ,b,".SplitOrdinalIgnoreCase(",", true));
            // The third argument keeps empty parts, so the trimmed blank and the trailing empty
            // part both remain.
            Assert.Equal(new[] { "a", "", "b", "" }, "a, ,b,".SplitOrdinalIgnoreCase(",", true, true));
            // A count of 2 stops after the first separator, leaving "b,c" whole in the last part.
            Assert.Equal(new[] { "a", "b,c" }, "a,b,c".SplitOrdinalIgnoreCase(",", true, false, 2));
            Assert.Equal(new[] { "a", "b", "c" }, "aXbxc".SplitOrdinalIgnoreCase("x", false));
            // Separators match ignoring case, so " and " splits first, and with the count of 2 the
            // later " AND " stays inside the second part.
            Assert.Equal(new[] { "k", "v AND w" }, "k and v AND w".SplitOrdinalIgnoreCase(" AND ", true, false, 2));
            // The selector runs on each part before empty ones are dropped, so "b" mapped to ""
            // disappears.
            Assert.Equal(new[] { "A", "C" }, "a,b,c".SplitOrdinalIgnoreCase(",", true, false, 0, v => v == "b" ? "" : v.ToUpperInvariant()));
        }

        [Fact]
        public void HtmlTruncate_TakesATextEndingInLessThanOrStartingWithGreaterThan()
        {
            // ContainsHtml needs its hidden marker as well as a tag before eMo walks the tags.
            string marker = InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -975565544 ^ BnLs.inLf.pn4Q.TnW9);
            string surrounds = InH5.AnHh.KnQX(1129887134 ^ 908209866 ^ BnLs.inLf.pn4Q.cn4i);

            // The open element is never cut, so the whole text comes back.
            string endsInLessThan = "<p>" + marker + " 1 <";
            Assert.Equal(endsInLessThan, endsInLessThan.eMo(endsInLessThan.Length - 1));

            string startsWithGreaterThan = "> <p>" + marker + "</p> more text";
            // A leading '>' does not open a tag; the cut text ends after "mor" and is followed by
            // the second hidden value.
            Assert.Equal("> <p>" + marker + "</p> mor" + surrounds, startsWithGreaterThan.eMo(startsWithGreaterThan.Length - 1));
        }

        [Fact]
        public void Removal_TakesOutOnlyItsKindOfCharacter()
        {
            // On these inputs each call removes one kind: gM1 line breaks, oMw all whitespace, qMp
            // the zero-width space, QM8 tabs but not spaces, LMx with true tabs while keeping line
            // breaks, and aMa punctuation.
            Assert.Equal("ab", "a\r\nb".gM1());
            Assert.Equal("abc", " a\tb c ".oMw());
            Assert.Equal("ab", "a\u200Bb".qMp());
            Assert.Equal("ab c", "a\tb c".QM8());
            Assert.Equal("a\r\nb", "a\t\r\nb".LMx(true));
            Assert.Equal("ab", "a,b!".aMa());
        }
    }

    public class TextQueryTests
    {
        [Fact]
        public void AQueryOfTwoWords_MatchesOnlyTextHoldingBoth()
        {
            // The shared data object is reused, or made with aIfv when TIsX is null; a space
            // between two words requires both, in any order, and the fourth argument false ignores
            // case.
            var query = new sIkz.UIkb(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "cat dog", false, false, sIkz.UIkb.JnEF.PlainText);
            Assert.True(query.tI1I("a Dog and a cat"));
            Assert.False(query.tI1I("a cat alone"));
        }

        [Fact]
        public void ACaseSensitiveCountQuery_CountsOnlySameCaseOccurrences()
        {
            var query = new sIkz.UIkb(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "cat{2}", false, true, sIkz.UIkb.JnEF.PlainText);
            // With case counting, the first text holds two lowercase "cat", the second only one.
            Assert.True(query.tI1I("cat Cat cat"));
            Assert.False(query.tI1I("cat Cat"));
        }

        [Fact]
        public void ACountQuery_CountsAnOccurrenceThatEndsTheText()
        {
            var query = new sIkz.UIkb(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "a{1}", false, false, sIkz.UIkb.JnEF.PlainText);
            // An occurrence that ends the text, as in "xa", must still be counted.
            Assert.True(query.tI1I("xa"));
        }

        [Fact]
        public void AWholeWordQuery_MatchesTheWordAmongOthers_ButNotInsideALongerWord()
        {
            // A leading '=' asks for a whole word.
            var query = new sIkz.UIkb(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "=cat", false, false, sIkz.UIkb.JnEF.PlainText);
            Assert.True(query.tI1I("a Cat and a dog"));
            Assert.False(query.tI1I("a category"));
            // In "a cat or category", only the match at index 2 is returned; "cat" inside
            // "category" at index 9 is not.
            Assert.Equal(new[] { 2 }, query.TI1d("a cat or category").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Index));
        }
    }

    public class PathHelperTests : IDisposable
    {
        /// <summary>
        /// A random folder name under the temp path keeps instances apart.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "data-paths-" + Guid.NewGuid().ToString("N"));

        public PathHelperTests()
        {
            // "b" is made before "a", so a name-ordered walk differs from creation order.
            Directory.CreateDirectory(Path.Combine(root, "b"));
            Directory.CreateDirectory(Path.Combine(root, "a"));
            File.WriteAllText(Path.Combine(root, "z.sfv"), "");
            File.WriteAllText(Path.Combine(root, "a", "2.bin"), "12");
            File.WriteAllText(Path.Combine(root, "b", "1.MD5"), "");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void GetFiles_WalksFoldersInNameOrder_AndStopsAtTheLimit()
        {
            var all = bIcc.lIcn.GetFiles(root, "*.*", true);
            // Files in the folder come before those in subfolders, and subfolders go in name
            // order, "a" then "b".
            Assert.Equal(new[] { Path.Combine(root, "z.sfv"), Path.Combine(root, "a", "2.bin"), Path.Combine(root, "b", "1.MD5") }, all.ToArray());
            // The fourth argument caps how many paths come back.
            Assert.Single(bIcc.lIcn.GetFiles(root, "*.*", true, 1));
            // Without recursion only the root's z.sfv is found.
            Assert.Single(bIcc.lIcn.GetFiles(root, "*.*", false));
            // A missing folder gives an empty list instead of an exception.
            Assert.Empty(bIcc.lIcn.GetFiles(Path.Combine(root, "missing"), "*.*", true));
        }

        [Fact]
        public void FileExtension_IsLowerCaseWithDot_AndComparesIgnoringCase()
        {
            HIep.tIew ext = bIcc.lIcn.GetFileExtension(Path.Combine(root, "b", "1.MD5"));
            // The extension of "1.MD5" is lowercased with its dot; pIez is its pattern form and
            // bIeP its uppercased text without the dot.
            Assert.Equal(".md5", ext.CIeo);
            Assert.Equal("*.md5", ext.pIez);
            Assert.Equal("MD5", ext.bIeP);
            // Comparing with "*.Md5" matches regardless of case and the pattern prefix.
            Assert.True(ext.bIeq(new HIep.tIew("*.Md5", true)));
            // A name with no dot and a default-constructed value both report MIe8 false.
            Assert.False(bIcc.lIcn.GetFileExtension("noext").MIe8);
            Assert.False(new HIep.tIew().MIe8);
        }
    }
}
