/*
 * Checks the language helpers of AIdU.zId2. A culture code is looked up for its English name, its
 * native name and whether it reads right to left. Language texts are formatted with arguments and
 * have their tokens rewritten. Blank or unknown codes are refused with empty outputs. Formatting
 * reports problems through its out message rather than throwing.
 */
using System;
using Xunit;

namespace GarneNix.Tests.Settings
{
    public class LanguageInfoTests
    {
        [Fact]
        public void LanguageInfo_GivesNamesAndDirectionOfACultureCode()
        {
            // The blanks around the code are accepted. Only the start and end of each name are
            // asserted, so the region text inside the parentheses is not pinned.
            Assert.True(AIdU.zId2.GetLanguageInfo(" es-MX ", out string english, out string native, out bool rtl));
            Assert.StartsWith("Spanish (", english);
            Assert.EndsWith(")", english);
            Assert.StartsWith("español (", native);
            Assert.False(rtl);

            Assert.True(AIdU.zId2.GetLanguageInfo("he-IL", out _, out _, out bool hebrewRtl));
            Assert.True(hebrewRtl);
            Assert.True(AIdU.zId2.GetLanguageInfoIsRightToLeft("ar-SA"));
        }

        [Fact]
        public void LanguageInfo_ChineseCodesHaveFixedNames_AndBlankOrUnknownCodesAreRefused()
        {
            // Chinese codes get fixed English names whatever their letter case, so "zh-cn" and
            // "ZH-TW" both resolve.
            Assert.True(AIdU.zId2.GetLanguageInfo("zh-cn", out string simplified, out _, out _));
            Assert.Equal("Chinese, Simplified", simplified);
            Assert.Equal("Chinese, Traditional", AIdU.zId2.GetLanguageInfoEnglishName("ZH-TW"));

            // A code of blanks is refused, and every out value is reset to empty or false, so
            // callers get defined values even on failure.
            Assert.False(AIdU.zId2.GetLanguageInfo("   ", out string blank, out string blankNative, out bool blankRtl));
            Assert.Equal("", blank);
            Assert.Equal("", blankNative);
            Assert.False(blankRtl);
            Assert.False(AIdU.zId2.IsValidCultureCode("qq-notaculture"));
            Assert.Equal("", AIdU.zId2.GetLanguageInfoNativeName("qq-notaculture"));
        }

        [Fact]
        public void LanguageText_FormatsArgumentsAndRewritesTokens()
        {
            // Traced: the leading <br> vanishes, the inner one becomes Environment.NewLine, "#>"
            // becomes "§>", the token becomes two apostrophes and the trailing blank is trimmed.
            // An empty message means no problem was found.
            Assert.Equal("A" + Environment.NewLine + "B §> ''", AIdU.zId2.FormatLangStr("<br>A<br>B #> %qxAPOSqx% ", out string msg));
            Assert.Equal("", msg);

            Assert.Equal("3 of 5", AIdU.zId2.FormatLangStr("{0} of {1}", out msg, 3, 5));
            Assert.Equal("", msg);

            // Arguments for a text without {0} are not applied, and the text is reported.
            Assert.Equal("no slot", AIdU.zId2.FormatLangStr("no slot", out msg, 1));
            Assert.Equal("fileData no {0}", msg);
            // With the extra true argument, the same call on a text with no slot gives no message.
            Assert.Equal("no slot", AIdU.zId2.FormatLangStr("no slot", true, out msg, 1));
            Assert.Equal("", msg);

            // A slot with no argument leaves the text as it is, with the error in the message.
            Assert.Equal("{0} and {1}", AIdU.zId2.FormatLangStr("{0} and {1}", out msg, "x"));
            // The format error is caught, so the text comes back unchanged and the message carries
            // the error.
            Assert.StartsWith(" - Error with StringFormat:", msg);

            // A text that holds only a line-break tag becomes empty and is reported as blank.
            Assert.Equal("", AIdU.zId2.FormatLangStr("<br>", out msg));
            Assert.Equal("fileData blank", msg);
        }
    }
}
