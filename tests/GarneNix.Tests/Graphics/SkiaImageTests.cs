using System.IO;
using SkiaSharp;
using VALLATRO;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    // KYu: the SkiaSharp picture the program loads, rotates and filters.
    public class SkiaImageTests
    {
        private static void Near(int expected, int actual)
        {
            Assert.InRange(actual, expected - 1, expected + 1);
        }

        [Fact]
        public void Contrast_AmountZero_LeavesThePictureUnchanged()
        {
            using (KYu source = KYu.FromNewBlankImage(4, 4))
            {
                source.WYJ.Erase(new SKColor(100, 150, 200, 255));
                using (KYu result = source.Contrast(0f))
                {
                    SKColor pixel = result.WYJ.GetPixel(2, 2);
                    Near(100, pixel.Red);
                    Near(150, pixel.Green);
                    Near(200, pixel.Blue);
                }
            }
        }
    }
}
