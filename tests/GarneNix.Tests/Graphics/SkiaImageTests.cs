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

        [Fact]
        public void PhotoTaggedRotatedRightTop_LoadsUprightAtItsOwnAspect()
        {
            // A 16x8 JPEG, red on the left half and blue on the right, tagged with EXIF
            // orientation 6 (turn 90 degrees clockwise to show it): it shows as 8x16, red on top.
            byte[] jpeg;
            using (var bitmap = new SKBitmap(16, 8))
            {
                using (var canvas = new SKCanvas(bitmap))
                using (var red = new SKPaint { Color = SKColors.Red })
                using (var blue = new SKPaint { Color = SKColors.Blue })
                {
                    canvas.DrawRect(0, 0, 8, 8, red);
                    canvas.DrawRect(8, 0, 8, 8, blue);
                }
                using (SKImage image = SKImage.FromBitmap(bitmap))
                using (SKData data = image.Encode(SKEncodedImageFormat.Jpeg, 100))
                {
                    jpeg = data.ToArray();
                }
            }
            byte[] exif = { 0xFF, 0xE1, 0x00, 0x22, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'M', (byte)'M', 0x00, 0x2A, 0, 0, 0, 8, 0x00, 0x01, 0x01, 0x12, 0x00, 0x03, 0, 0, 0, 1, 0x00, 0x06, 0, 0, 0, 0, 0, 0 };
            var tagged = new MemoryStream();
            tagged.Write(jpeg, 0, 2);
            tagged.Write(exif, 0, exif.Length);
            tagged.Write(jpeg, 2, jpeg.Length - 2);

            using (KYu photo = KYu.FromByteArray(tagged.ToArray(), "photo.jpg"))
            {
                Assert.Equal(8, photo.Width);
                Assert.Equal(16, photo.Height);
                SKColor top = photo.WYJ.GetPixel(4, 3);
                SKColor bottom = photo.WYJ.GetPixel(4, 12);
                Assert.True(top.Red > 200 && top.Blue < 60, "top " + top);
                Assert.True(bottom.Blue > 200 && bottom.Red < 60, "bottom " + bottom);
            }
        }

        [Fact]
        public void Targa24Bit_WidthNotAMultipleOfFour_KeepsEachRowsPixels()
        {
            // An uncompressed 24-bit TGA, 3x2, stored top row first: red, green, blue / white,
            // black, red. Each pixel is stored blue, green, red.
            byte[] tga =
            {
                0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 0, 2, 0, 24, 0x20,
                0, 0, 255, 0, 255, 0, 255, 0, 0,
                255, 255, 255, 0, 0, 0, 0, 0, 255,
            };

            // The loader picks the TGA decoder by the file's extension, a hidden string: the
            // name ends with the same placeholder that the loader asks for.
            using (KYu picture = KYu.FromByteArray(tga, "picture" + InH5.AnHh.KnQX(-400747418)))
            {
                Assert.Equal(3, picture.Width);
                Assert.Equal(2, picture.Height);
                Assert.Equal(new SKColor(0, 0, 255), picture.WYJ.GetPixel(2, 0));
                Assert.Equal(new SKColor(255, 255, 255), picture.WYJ.GetPixel(0, 1));
                Assert.Equal(new SKColor(255, 0, 0), picture.WYJ.GetPixel(2, 1));
            }
        }
    }
}
