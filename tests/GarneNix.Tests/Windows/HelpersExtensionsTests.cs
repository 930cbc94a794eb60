/*
 * Checks helpers from HelpersExtensions: TryCatch on pass, on catch and on a throw with no catch
 * delegate, and stream-to-text conversion. It also checks loading a file into a memory stream, key
 * comparison between dictionaries, and the string helpers for name lookup, element-wise array
 * joins, replacement and time span parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BFWin.StaticHelpers;
using Xunit;

namespace GarneNix.Tests.Windows
{
    public class HelpersExtensionsTests
    {
        [Fact]
        public void TryCatch_GivesThePassResult_OrTheCatchResult_OrTheOriginalValue()
        {
            var ok = 2.TryCatch(v => v * 10);
            Assert.True(ok.Success);
            Assert.Equal(20, ok.SuccessValue);

            int finallySaw = 0;
            // The catch delegate receives the input 2, and its result 3 becomes SuccessValue while
            // Success stays false. The finally delegate also sees the input 2.
            var caught = 2.TryCatch(v => throw new InvalidOperationException(), (e, v) => v + 1, v => finallySaw = v);
            Assert.False(caught.Success);
            Assert.Equal(3, caught.SuccessValue);
            Assert.Equal(2, finallySaw);

            // Without a catch delegate the exception is not rethrown, and SuccessValue keeps the
            // input.
            var ignored = "kept".TryCatch<string>(v => throw new InvalidOperationException());
            Assert.False(ignored.Success);
            Assert.Equal("kept", ignored.SuccessValue);

            // The out overload hands back a function that applies pass and catch delegates to 5
            // later; each call gives its own result, 6 on pass and -1 on catch.
            var promised = 5.TryCatch(out var promises);
            Assert.True(promised.Success);
            Assert.Equal(6, promises(v => v + 1, (e, v) => -1).SuccessValue);
            Assert.Equal(-1, promises(v => throw new Exception(), (e, v) => -1).SuccessValue);
        }

        [Fact]
        public void StreamText_IsReadFromTheStart_AndMarkedUtf8()
        {
            using var stream = new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-16\"?><a/>"));
            // With the position at the end, the expected text shows that ToString reads from the
            // start. It also shows the encoding declaration rewritten to utf-8.
            stream.Position = stream.Length;
            Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?><a/>", HelpersExtensions.ToString(stream));

            var closed = new MemoryStream();
            closed.Dispose();
            // A disposed stream gives an empty string rather than an exception.
            Assert.Equal("", HelpersExtensions.ToString(closed));
        }

        [Fact]
        public void FileLoadedToMemoryStream_IsReadFromTheStart()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "abc");
                using var stream = path.LoadToMemoryStream(true);
                // ReadToEnd returns "abc" only if the returned stream is at position 0.
                Assert.Equal("abc", new StreamReader(stream).ReadToEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void KeysEqual_IgnoresInsertionOrder()
        {
            var first = new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 };
            var second = new Dictionary<string, int> { ["b"] = 2, ["a"] = 1 };
            Assert.True(first.KeysEqual(second));
        }

        [Fact]
        public void StringHelpers_LookUpValues_JoinArrays_AndParseTimeSpans()
        {
            // Entries are split on ";" and the name is matched ignoring case; the value after the
            // colon comes back trimmed. Empty input or a missing name gives null.
            Assert.Equal("Bob", "Name".CASEInsensitiveValueOfXNAME("age: 3;name: Bob", ";"));
            Assert.Null("x".CASEInsensitiveValueOfXNAME("", ";"));
            Assert.Null("missing".CASEInsensitiveValueOfXNAME("name: Bob", ";"));

            // Elements are joined by position: "a" and "b" give "ab", while "c" with null stays
            // "c". A null second array leaves the first unchanged for Or but gives null for And.
            Assert.Equal(new[] { "ab", "c" }, new[] { "a", "c" }.BitwiseOrStringArrays(new[] { "b", null }));
            Assert.Equal(new[] { "a" }, new[] { "a" }.BitwiseOrStringArrays(null));
            Assert.Null(new[] { "a" }.BitwiseAndStringArrays(null));
            Assert.Equal(new[] { "x-y" }, new[] { "x_y" }.ReplaceValueBF("_", "-"));

            Assert.Equal(TimeSpan.FromMinutes(5), "00:05:00".TryParseStrToTimeSpanBF(TimeSpan.FromSeconds(1)));
            // A zero span falls back to the given default, whereas text that is not a time span
            // gives null instead.
            Assert.Equal(TimeSpan.FromSeconds(1), "00:00:00".TryParseStrToTimeSpanBF(TimeSpan.FromSeconds(1)));
            Assert.Null("soon".TryParseStrToTimeSpanBF(TimeSpan.FromSeconds(1)));
        }
    }
}
