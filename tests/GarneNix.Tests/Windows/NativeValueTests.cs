/*
 * Checks native-value helpers: unpacking a number into a Color, trimming invisible spaces,
 * rectangle matching within a delta, and rounding.
 */
using System.Drawing;
using GarneNix.Lib;
using Xunit;

namespace GarneNix.Tests.Windows
{
    public class NativeValueTests
    {
        [Fact]
        public void ColourFromRegistryNumber_ReadsBytesAsRedGreenBlueAlpha()
        {
            // Bytes run low to high as R, G, B, A: 0x80FF2010 gives R 0x10, G 0x20, B 0xFF and A
            // 0x80.
            Color colour = G9H.L9r.UIntToColourRGBA(0x80FF2010u);
            Assert.Equal(0x80, colour.A);
            Assert.Equal(0x10, colour.R);
            Assert.Equal(0x20, colour.G);
            Assert.Equal(0xFF, colour.B);
        }

        [Fact]
        public void AppIdTrim_TakesZeroWidthAndNoBreakSpacesFromTheEnds()
        {
            Assert.Equal("Company.App 1", "\u200B\u00A0 Company.App 1\t\uFEFF".TrimAllSpaceCharactersExtended());
            Assert.Equal("", "\u200B \u2060".TrimAllSpaceCharactersExtended());
        }

        [Fact]
        public void MaximizedRectMatch_AllowsTheDeltaOnEachEdge_AndBorderScaleRoundsHalvesUp()
        {
            var monitor = new ElvoRio.BFRectangle(0, 0, 1920, 1080);
            // The widest gap from the monitor's values is 14, so a delta of 14 passes and a delta
            // of 10 does not.
            Assert.True(new ElvoRio.BFRectangle(-7, -7, 1934, 1094).IsEqualWithDelta(monitor, 14));
            Assert.False(new ElvoRio.BFRectangle(-7, -7, 1934, 1094).IsEqualWithDelta(monitor, 10));
            Assert.Equal(7, ElvoRio.BFPublicStaticFunctions.BFConverters.RoundToInt(10m / 1.5m));
            // 2.5 gives 3 rather than the even 2, and 10 / 1.5 (about 6.67) gives 7.
            Assert.Equal(3, ElvoRio.BFPublicStaticFunctions.BFConverters.RoundToInt(2.5m));
        }
    }
}
