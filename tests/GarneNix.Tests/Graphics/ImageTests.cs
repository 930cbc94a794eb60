/*
 * Tests RIEU's per-pixel image operations on small solid bitmaps made by Filled: colour modes, the
 * colour matrix, colour replacement, background fill, alpha fixing and blur. Each operation
 * returns a new bitmap that the test disposes. Channel values go through Near, which allows for
 * rounding in the conversions.
 */
using System.Drawing;
using System.Drawing.Imaging;
using QIES;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Graphics
{
    public class ImageTests
    {
        /// <summary>
        /// Sets every pixel through SetPixel so that each one holds exactly the given ARGB, partial
        /// alpha included.
        /// </summary>
        private static Bitmap Filled(int width, int height, Color colour)
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    bitmap.SetPixel(x, y, colour);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Passes for any value within one of expected; for 76 that means 75, 76 or 77.
        /// </summary>
        private static void Near(int expected, int actual)
        {
            Assert.InRange(actual, expected - 1, expected + 1);
        }

        [Fact]
        public void Greyscale_WeighsRedGreenBlue_AndKeepsAlpha()
        {
            // The source is pure red at alpha 200, so the result shows both the red weight and how
            // alpha is handled.
            using (var source = Filled(4, 4, Color.FromArgb(200, 255, 0, 0)))
            using (var grey = RIEU.ProcessImageColours(false, source, BFImageColourModeEnum.Greyscale, true, false))
            {
                Color pixel = grey.GetPixel(1, 1);
                // Pure red gives about 76 in each channel, roughly 0.3 × 255, and the alpha of 200
                // is kept.
                Near(76, pixel.R);
                Near(76, pixel.G);
                Near(76, pixel.B);
                Near(200, pixel.A);
            }
        }

        [Fact]
        public void Sepia_WarmsAGrey()
        {
            using (var source = Filled(2, 2, Color.FromArgb(255, 100, 100, 100)))
            using (var sepia = RIEU.ProcessImageColours(false, source, BFImageColourModeEnum.SepiaTone, true, false))
            {
                Color pixel = sepia.GetPixel(0, 0);
                // Each expected channel is 100 times a factor, 1.35, 1.20 and 0.94, so red rises
                // and blue falls.
                Near(135, pixel.R);
                Near(120, pixel.G);
                Near(94, pixel.B);
            }
        }

        [Fact]
        public void ColorMatrix_ScalesAlphaByThePercent_ClampedToHundred()
        {
            // Matrix33 is the alpha scale: 40 percent gives 0.4, and 150 is clamped to 100, which
            // gives 1.
            Assert.Equal(0.4f, RIEU.GetColorMatrix(BFImageColourModeEnum.Normal, 40m).Matrix33, 3);
            Assert.Equal(1f, RIEU.GetColorMatrix(BFImageColourModeEnum.Normal, 150m).Matrix33, 3);
            // With the third argument true, Normal mode at 100 percent returns null, because there
            // is nothing to apply.
            Assert.Null(RIEU.GetColorMatrix(BFImageColourModeEnum.Normal, 100m, true));
        }

        [Fact]
        public void ReplaceColours_MatchesWholeArgb_FirstMatchWins()
        {
            using (var source = Filled(3, 1, Color.FromArgb(255, 255, 0, 0)))
            {
                source.SetPixel(1, 0, Color.FromArgb(128, 255, 0, 0));
                source.SetPixel(2, 0, Color.FromArgb(255, 0, 255, 0));
                // Both match entries are the same colour; the first pair wins, so red turns blue
                // and not white.
                Color[] match = { Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 255, 0, 0) };
                Color[] replace = { Color.FromArgb(255, 0, 0, 255), Color.FromArgb(255, 255, 255, 255) };

                using (var result = RIEU.ReplaceBitmapColour(source, match, replace, "test"))
                {
                    Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), result.GetPixel(0, 0).ToArgb());
                    // Same RGB but another alpha is no match.
                    Assert.Equal(255, result.GetPixel(1, 0).R);
                    Assert.Equal(0, result.GetPixel(1, 0).B);
                    // Green matches neither entry and keeps its exact value.
                    Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), result.GetPixel(2, 0).ToArgb());
                }

                // When the match and replace arrays differ in length, the result is null instead
                // of a bitmap.
                Assert.Null(RIEU.ReplaceBitmapColour(source, match, new[] { Color.Black }, "lengths differ"));
            }
        }

        [Fact]
        public void ReplaceColours_NamedColourMatchesPixelsOfTheSameValue()
        {
            using (var source = Filled(2, 1, Color.FromArgb(255, 255, 0, 0)))
            using (var result = RIEU.ReplaceBitmapColour(source, new[] { Color.Red }, Color.Blue, "test"))
            {
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void ReplaceColour_SetsRgbAndKeepsEachPixelsAlpha()
        {
            using (var source = Filled(2, 1, Color.FromArgb(255, 10, 20, 30)))
            {
                source.SetPixel(1, 0, Color.FromArgb(90, 10, 20, 30));
                // The single-colour overload sets each pixel's RGB and keeps that pixel's own
                // alpha.
                using (var result = RIEU.ReplaceBitmapColour(source, Color.FromArgb(255, 200, 100, 50), "test"))
                {
                    Assert.Equal(Color.FromArgb(255, 200, 100, 50).ToArgb(), result.GetPixel(0, 0).ToArgb());
                    Color kept = result.GetPixel(1, 0);
                    Assert.Equal(90, kept.A);
                    // The channels of the alpha-90 pixel are checked with Near to allow for
                    // rounding at partial alpha.
                    Near(200, kept.R);
                    Near(100, kept.G);
                    Near(50, kept.B);
                }
            }
        }

        [Fact]
        public void FillBackground_ShowsTheColourWhereTheImageIsTransparent()
        {
            using (var source = Filled(2, 1, Color.FromArgb(0, 0, 0, 0)))
            {
                source.SetPixel(1, 0, Color.FromArgb(255, 200, 0, 0));
                using (var filled = RIEU.FillImageBackgroundWithColour(false, source, Color.FromArgb(255, 0, 0, 255)))
                {
                    // The transparent pixel now shows the fill colour, while the opaque red pixel
                    // is unchanged.
                    Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), filled.GetPixel(0, 0).ToArgb());
                    Assert.Equal(Color.FromArgb(255, 200, 0, 0).ToArgb(), filled.GetPixel(1, 0).ToArgb());
                }
            }
        }

        [Fact]
        public void FixAlpha_UnpremultipliesACopy_AndLeavesTheSourceAlone()
        {
            using (var source = Filled(64, 64, Color.FromArgb(128, 64, 32, 0)))
            using (var fixedAlpha = RIEU.FixBitmapAlpha(source, true, true, "test"))
            {
                Color pixel = fixedAlpha.GetPixel(63, 63);
                Assert.Equal(128, pixel.A);
                // Treating 64 and 32 as premultiplied by 128 / 255 and dividing back gives 64 ×
                // 255 / 128 = 127.5 and 32 × 255 / 128 = 63.75.
                Near(127, pixel.R);
                Near(63, pixel.G);
                // The source pixel still holds its original value, so the fix was made on a copy.
                Assert.Equal(Color.FromArgb(128, 64, 32, 0).ToArgb(), source.GetPixel(63, 63).ToArgb());
            }
        }

        [Fact]
        public void Blur_SpreadsAPointEvenly_AndMakesEveryPixelOpaque()
        {
            using (var source = Filled(9, 9, Color.FromArgb(0, 0, 0, 0)))
            {
                source.SetPixel(4, 4, Color.FromArgb(255, 250, 250, 250));
                using (var blurred = RIEU.BlurImageNullable(false, source, 2, 1))
                {
                    // One pass of radius 2 averages a 5x5 window: 250 / 25 = 10 in every pixel
                    // the window reaches, 0 beyond it.
                    Assert.Equal(10, blurred.GetPixel(4, 4).R);
                    // Pixel (2,6) is 2 away from the centre on both axes, at the corner of the
                    // window, so it still gets 10.
                    Assert.Equal(10, blurred.GetPixel(2, 6).G);
                    // Pixel (1,4) is 3 columns away, outside the radius-2 window, so it stays 0.
                    Assert.Equal(0, blurred.GetPixel(1, 4).B);
                    // Alpha is 255 even at the corner, which the window never reached.
                    Assert.Equal(255, blurred.GetPixel(0, 0).A);
                }
            }
        }

        [Fact]
        public void Blur_RadiusBelowTwo_IsRefused()
        {
            using (var source = Filled(4, 4, Color.White))
            {
                // Radius 1 is below the minimum of 2, so the nullable form returns null.
                Assert.Null(RIEU.BlurImageNullable(false, source, 1));
                // The non-nullable form falls back to an unblurred copy.
                using (var copy = RIEU.BlurImage(false, source, 1))
                {
                    Assert.Equal(Color.White.ToArgb(), copy.GetPixel(2, 2).ToArgb());
                }
            }
        }
    }
}
