/*
 * Each test in this file writes through the shared logger dITI.wITl, reads back the file at BIT4's
 * path, and tags its message with a fresh GUID so its lines can be found among earlier output. The
 * logger tests check the level, line-number and method layout, the folded user comment, and the
 * ".last.tmp" copy of the newest line. The exception tests cover Melvorix.ExceptionHelper: Es9
 * renders a chain from outer to inner, QsR puts prior text before an exception's text, and RsC
 * turns a failure code into an exception.
 */
using System;
using System.IO;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// Reads the whole file, so the text also holds every earlier test's output; only the
        /// GUID-tagged message makes an assertion specific.
        /// </summary>
        private static string LogText() => File.ReadAllText(dITI.wITl.BIT4());

        [Fact]
        public void VITc_WritesLevelLineAndMethodToTheThreadsLogFile()
        {
            string message = "written " + Guid.NewGuid();
            // Traced in the asserts: the level enum's name follows "L:", the trailing 42 shows as
            // "/L42/", and "MyMethod" shows as "->MyMethod() | " just before the message.
            dITI.wITl.VITc(message, null, BFLogModeEnum.Info, BFLogLevelEnum.L2_Detailed, false, true, "", "MyMethod", 42);

            string text = LogText();
            Assert.Contains("L:L2_Detailed/", text);
            Assert.Contains("/L42/", text);
            Assert.Contains("->MyMethod() | " + message, text);
        }

        [Fact]
        public void VITc_LevelAbove100_PrintsBangs_AndExceptionTextFollows()
        {
            string message = "odd level " + Guid.NewGuid();
            // 101 is cast into the enum and matches no named member; the level slot must then read
            // "!!!", and the inner exception's message must still appear.
            dITI.wITl.VITc(message, new InvalidOperationException("inner cause"), BFLogModeEnum.InfoUnlessExceptionThenFail, (BFLogLevelEnum)101, false, true, "", "M", 1);

            string text = LogText();
            Assert.Contains("L:!!!/", text);
            Assert.Contains("inner cause", text);
        }

        [Fact]
        public void UserComment_IsFoldedIntoTheMessage()
        {
            string message = "commented " + Guid.NewGuid();
            dITI.wITl.VITc(message, null, BFLogModeEnum.Info, BFLogLevelEnum.L1_Important, false, true, "why");
            // "userComment" has 11 characters, so PadRight(20) adds nine spaces before ": why".
            Assert.Contains("userComment".PadRight(20) + ": why", LogText());
        }

        [Fact]
        public void Flush_WritesTheLines_NoErrorEntry_AndCommitsTheLastLine()
        {
            string first = "first " + Guid.NewGuid(), second = "second " + Guid.NewGuid(), third = "third " + Guid.NewGuid();
            dITI.wITl.VITc(first);
            dITI.wITl.VITc(second);
            dITI.wITl.VITc(third);

            string text = LogText();
            // Starting from the first message drops older content, so the check against
            // "LoggingFile | " covers only these three writes and what follows them.
            string since = text.Substring(text.IndexOf(first, StringComparison.Ordinal));
            Assert.Contains(second, since);
            Assert.Contains(third, since);
            Assert.DoesNotContain("LoggingFile | ", since);
            // ChangeExtension swaps the log's extension for ".last.tmp"; that file, trimmed, must
            // end with the third and newest message.
            Assert.EndsWith(third, File.ReadAllText(Path.ChangeExtension(dITI.wITl.BIT4(), ".last.tmp")).TrimEnd());
        }
    }

    public class ExceptionTextTests
    {
        [Fact]
        public void Es9_ListsInnerExceptionsAndTypes()
        {
            var ex = new InvalidOperationException("outer", new ArgumentException("inner"));
            string text = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            Assert.Contains("outer", text);
            Assert.Contains("inner", text);
            // Ordinal positions show that the outer message comes before the inner one.
            Assert.True(text.IndexOf("outer", StringComparison.Ordinal) < text.IndexOf("inner", StringComparison.Ordinal));
            Assert.Contains(typeof(ArgumentException).ToString(), text);
        }

        [Fact]
        public void Es9_StopsAfterFiveLevels()
        {
            Exception ex = new Exception("level6");
            // The loop wraps level6 in level5 and so on out to level0, which makes seven nested
            // exceptions; only level0 to level4 may appear.
            for (int i = 5; i >= 0; i--) ex = new Exception("level" + i, ex);
            string text = Melvorix.ExceptionHelper.Es9(ex, false, true, false, 0);
            Assert.Contains("level4", text);
            Assert.DoesNotContain("level5", text);
        }

        [Fact]
        public void Es9_NullGivesEmpty_QsRJoinsPriorText()
        {
            Assert.Equal("", Melvorix.ExceptionHelper.Es9(null, false, true, true, 0));
            // The leading and trailing spaces of "  before " are dropped, and a newline separates
            // it from the exception's message.
            string text = Melvorix.ExceptionHelper.QsR("  before ", new Exception("after"), false);
            Assert.StartsWith("before" + Environment.NewLine + "after", text);
        }

        [Fact]
        public void RsC_ThrowsOnFailureCodeOnly()
        {
            Melvorix.ExceptionHelper.RsC(ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS, "M");
            var ex = Assert.Throws<Exception>(() => Melvorix.ExceptionHelper.RsC(ElvoRio.BFNativeEnums.HResultCodesEnum.ERROR_TIMEOUT, "M", "n"));
            Assert.Contains("ERROR_TIMEOUT", ex.Message);
            // A null code throws as well, just like ERROR_TIMEOUT, whose name must appear in the
            // message.
            Assert.Throws<Exception>(() => Melvorix.ExceptionHelper.RsC(null, "M"));
        }
    }
}
