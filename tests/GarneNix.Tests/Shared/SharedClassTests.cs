/*
 * Tests two shared helpers. One is a cached value that calls a loader on demand. The other is a
 * text format description that maps alignment, wrapping and prefix choices to TextFormatFlags and
 * StringFormat. The loader adds 10 to the current value and counts its calls in loads, so each
 * result shows how many loads ran.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Shared
{
    public class CachedValueTests
    {
        private int loads;

        /// <summary>
        /// Reports each value as loaded from source and returns the value it is given plus 10.
        /// </summary>
        private int Load(int valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum mode, out string info)
        {
            loads++;
            mode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
            info = "";
            return valueCurrent + 10;
        }

        [Fact]
        public void Value_IsLoadedOnceWithinTheInterval_AndGQVReloadsAtOnce()
        {
            // With start value 1 and an interval built from 60, the first read loads 1 + 10 = 11,
            // and the second read within the interval reuses it.
            var cache = new xQK.JQs<int>("test", 1, FS5.cSh.MSZ(60m), Load, null);
            Assert.Equal(0, loads);
            Assert.Equal(11, cache.Value);
            Assert.Equal(11, cache.Value);
            Assert.Equal(1, loads);
            // After the source changed, GQV hands back the fresh value and Value serves it.
            Assert.Equal(21, cache.GQV());
            Assert.Equal(21, cache.Value);
            Assert.Equal(2, loads);
        }

        [Fact]
        public void ZeroInterval_NeverExpires_AndAFailingGetterKeepsTheLastValue()
        {
            // With an empty interval, start value 5 loads once to 15 and is not reloaded on the
            // next read.
            var once = new xQK.JQs<int>("once", 5, FS5.cSh.Empty, Load, null);
            Assert.Equal(15, once.Value);
            Assert.Equal(15, once.Value);
            Assert.Equal(1, loads);

            // The loader always throws, so the start value stays in place for both Value and GQV,
            // and neither call passes the exception on.
            var failing = new xQK.JQs<string>("failing", "default", FS5.cSh.Empty,
                (string current, out BFPublicEnums.BFCacheSingleValueEnum mode, out string info) => throw new InvalidOperationException("source unreadable"), null);
            Assert.Equal("default", failing.Value);
            Assert.Equal("default", failing.GQV());
        }
    }

    public class TextPlacementTests
    {
        [Fact]
        public void Flags_FollowAlignmentWrapAndPrefix()
        {
            var format = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.Hide);
            // A control's TextAlign replaces both alignments.
            format.rII0(ContentAlignment.MiddleRight);
            // MiddleRight gives Right and VerticalCenter, the ellipsis mode adds SingleLine and
            // EndEllipsis, and Hide adds HidePrefix.
            TextFormatFlags flags = format.GetTextFormatFlags();
            Assert.True(flags.HasFlag(TextFormatFlags.Right));
            Assert.True(flags.HasFlag(TextFormatFlags.VerticalCenter));
            Assert.True(flags.HasFlag(TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis));
            Assert.True(flags.HasFlag(TextFormatFlags.HidePrefix));
            Assert.True(format.AllowReplaceEmptyLineWithSpace());

            // Switching to wrapping replaces SingleLine with WordBreak and turns off the
            // replacement of empty lines with a space.
            format.oII7(TIIC.xIID.wEm7.WrapTextIfNeeded);
            flags = format.GetTextFormatFlags();
            Assert.True(flags.HasFlag(TextFormatFlags.WordBreak));
            Assert.False(flags.HasFlag(TextFormatFlags.SingleLine));
            Assert.False(format.AllowReplaceEmptyLineWithSpace());
            // StringFormat is disposable. The same choices show in it as Far, Center and Hide.
            using (StringFormat sf = format.GetStringFormat())
            {
                Assert.Equal(StringAlignment.Far, sf.Alignment);
                Assert.Equal(StringAlignment.Center, sf.LineAlignment);
                Assert.Equal(System.Drawing.Text.HotkeyPrefix.Hide, sf.HotkeyPrefix);
            }
        }
    }
}
