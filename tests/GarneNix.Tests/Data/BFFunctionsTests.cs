using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class BFFunctionsTests
    {
        [Fact]
        public void CalcImageSize_GrowsToTheConstraint_ThenTheMaximumWins_ThenSnapsWithinTolerance()
        {
            // The documented example: grown to 200x100, then shrunk by 0.75.
            Assert.Equal(new Size(150, 75), BFFunctions.CalcImageSize(new Size(100, 50), new Size(200, 0), new Size(150, 150)));
            // DUB.GUi is the same member under its callers' name.
            Assert.Equal(new Size(150, 75), MUK.DUB.GUi(new Size(100, 50), new Size(200, 0), new Size(150, 150), 0, false));
            // Only the axis within the tolerance snaps to the maximum.
            Assert.Equal(new Size(150, 100), BFFunctions.CalcImageSize(148, 100, Size.Empty, new Size(150, 150), 2));
            Assert.Equal(new Size(148, 100), BFFunctions.CalcImageSize(148, 100, Size.Empty, new Size(150, 150), 1));
            // Stretching scales up towards the maximum, which then still caps it.
            Assert.Equal(new Size(150, 75), BFFunctions.CalcImageSize(new Size(20, 10), Size.Empty, new Size(150, 150), 0, true));
        }

        [Fact]
        public void LicenceKeyIdentifier_IsBlankForNoKeyOrWhenForced_ElseTheLowerCaseMd5OfTheCleanedKey()
        {
            Assert.Equal("blank", BFFunctions.GetUniqueMachineIdentifierWithLicenceKey("", false));
            Assert.Equal("blank", MUK.DUB.kUy("ABCD-1234", true));

            string expected;
            using (MD5 md5 = MD5.Create())
            {
                expected = string.Concat(md5.ComputeHash(Encoding.Unicode.GetBytes("ABCD-1234")).Select(b => b.ToString("x2")));
            }
            // Blanks and line breaks are cleaned out; dashes and case stay. (The hex digest's
            // byte separators are dropped through a hidden string, so they are left out here.)
            string id = MUK.DUB.kUy(" ABCD-\r\n1234 ", false);
            Assert.Equal(expected, id.Replace("-", ""));
            Assert.Equal(id, BFFunctions.GetUniqueMachineIdentifierWithLicenceKey("ABCD-1234", false));
            Assert.NotEqual(id, BFFunctions.GetUniqueMachineIdentifierWithLicenceKey("abcd-1234", false));
        }

        [Fact]
        public void PatternToRegEx_TakesStarsQuestionMarksAndAlternatives_AndEverythingElseLiterally()
        {
            var shell = new Regex(JI7F.eI7g.PatternToRegEx("twinui.pcshell.exe|twinui.exe"), RegexOptions.IgnoreCase);
            Assert.Matches(shell, @"C:\Windows\System32\TwinUI.exe");
            Assert.DoesNotMatch(shell, @"C:\Windows\System32\twinuiXexe");

            var app = new Regex(JI7F.eI7g.PatternToRegEx(@"*\ap?.exe"));
            Assert.Matches(app, @"C:\Program Files\x\app.exe");
            Assert.DoesNotMatch(app, @"C:\Program Files\x\myapp.exe");
        }

        [Fact]
        public void ContentAlignmentToStringFormat_MapsRowsToLineAlignmentAndColumnsToAlignment()
        {
            using (StringFormat format = BFFunctions.ContentAlignmentToStringFormat(ContentAlignment.BottomLeft, StringFormatFlags.NoWrap))
            {
                Assert.Equal(StringAlignment.Far, format.LineAlignment);
                Assert.Equal(StringAlignment.Near, format.Alignment);
                Assert.Equal(StringFormatFlags.NoWrap, format.FormatFlags);
            }
            Assert.Throws<Exception>(() => BFFunctions.ContentAlignmentToStringFormat((ContentAlignment)3, 0));
        }
    }
}
