/*
 * Checks that HslColour converts to and from RGB, and that BFDominantColourTools picks an image's
 * main colour. The HSL tests start either from an RGB colour or from hue, saturation and
 * lightness, and compare the RGB that ToColor returns for a given alpha. The dominant-colour tests
 * paint two-colour striped bitmaps with Stripes and then check which colour comes back: the
 * dominant one, or the default passed in.
 */
using System.Drawing;
using DirectNStructure.Colour;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    public class ColourTests
    {
        [Theory]
        [InlineData(255, 0, 0)]
        [InlineData(0, 255, 0)]
        [InlineData(0, 0, 255)]
        [InlineData(255, 255, 0)]
        [InlineData(0, 255, 255)]
        [InlineData(255, 255, 255)]
        [InlineData(0, 0, 0)]
        public void Hsl_RoundTripsPureColours(int r, int g, int b)
        {
            // A round trip through HSL at full alpha must give back the same RGB bytes for
            // primaries, secondaries, white and black, with no rounding drift.
            Color back = new HslColour(Color.FromArgb(r, g, b)).ToColor(255);

            // Comparing tuples makes one assertion, so a failure message shows all three channels
            // at once.
            Assert.Equal((r, g, b), (back.R, back.G, back.B));
        }

        [Fact]
        public void Hsl_HueSaturationLightness_GiveTheExpectedRgb_AndKeepTheAlpha()
        {
            // Hue 0.5 is cyan; saturation 1, lightness 0.25 gives half-strength cyan.
            Color colour = new HslColour(0.5m, 1m, 0.25m).ToColor(77);

            // The alpha passed to ToColor comes back exactly as given, apart from the HSL values.
            Assert.Equal(77, colour.A);
            Assert.Equal(0, colour.R);
            // 127 and not 128: lightness 0.25 at full saturation gives half of 255, which is
            // 127.5, and the fraction is dropped.
            Assert.Equal(127, colour.G);
            Assert.Equal(127, colour.B);
        }

        [Fact]
        public void Hsl_Grey_TruncatesLightness_AndZeroLightnessIsBlack()
        {
            // With zero saturation each channel is lightness times 255, so 0.5 × 255 = 127.5,
            // truncated to 127; the hue of 0.3 plays no part.
            Assert.Equal(Color.FromArgb(255, 127, 127, 127), new HslColour(0.3m, 0m, 0.5m).ToColor(255));
            // Lightness 0 gives black even at full saturation.
            Assert.Equal(Color.FromArgb(255, 0, 0, 0), new HslColour(0.3m, 1m, 0m).ToColor(255));
        }

        [Fact]
        public void Hsl_ClampsComponentsIntoZeroToOne()
        {
            // The constructor clamps each component: hue 1.5 becomes 1, saturation -1 becomes 0
            // and lightness 2 becomes 1.
            HslColour colour = new HslColour(1.5m, -1m, 2m);

            Assert.Equal((1m, 0m, 1m), (colour.Hue, colour.Saturation, colour.Lightness));
            // Once lightness is clamped to 1 the result is white.
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), colour.ToColor(255));
        }
        /// <summary>
        /// Returns a 32-bit ARGB bitmap whose first leftColumns columns are left and whose
        /// remaining columns are right, so each colour covers leftColumns / width of the image; the
        /// caller disposes it.
        /// </summary>
        private static Bitmap Stripes(int width, int height, Color left, Color right, int leftColumns)
        {
            var bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    bitmap.SetPixel(x, y, x < leftColumns ? left : right);
                }
            }
            return bitmap;
        }

        [Fact]
        public void DominantColour_TheLargestHueBucketWins()
        {
            // 14 of the 20 columns are blue and 6 are red, so blue covers 70% of the pixels.
            using (Bitmap bitmap = Stripes(20, 10, Color.FromArgb(255, 0, 0, 255), Color.FromArgb(255, 255, 0, 0), 14))
            {
                // Green is the default, and it must not come back here because the blue pixels
                // outnumber the red.
                Assert.True(dug.BFDominantColourTools.GetDominantImageColour(bitmap, false, Color.Green, out Color colour));
                // The check uses channel ranges rather than an exact colour, and the colour's text
                // becomes the failure message.
                Assert.True(colour.B > 200 && colour.R < 60 && colour.G < 60, colour.ToString());
            }
        }

        [Fact]
        public void DominantColour_GreyOrTransparentOrMissing_GivesTheDefault()
        {
            using (Bitmap grey = Stripes(10, 10, Color.FromArgb(255, 128, 128, 128), Color.FromArgb(255, 140, 140, 140), 5))
            using (Bitmap clear = Stripes(10, 10, Color.Transparent, Color.Transparent, 5))
            {
                // Grey pixels fail the saturation test; transparent ones count as white.
                Assert.True(dug.BFDominantColourTools.GetDominantImageColour(grey, false, Color.Green, out Color fromGrey));
                // Grey input still makes the call return true; only the colour falls back to the
                // default.
                Assert.Equal(Color.Green, fromGrey);
                Assert.True(dug.BFDominantColourTools.GetDominantImageColour(clear, true, Color.Green, out Color fromClear));
                Assert.Equal(Color.Green, fromClear);
            }
            // A null bitmap makes the call return false, and the out value is still set to the
            // default.
            Assert.False(dug.BFDominantColourTools.GetDominantImageColour(null, true, Color.Green, out Color fromNothing));
            Assert.Equal(Color.Green, fromNothing);
        }
    }
}
