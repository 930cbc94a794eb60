using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using QIES;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    // RIEU.ValidateAndLoadImages/RIEU.LoadFromDataAndTaskbarIcon: an image file is read into a bitmap of its own size; an empty file ends in an
    // exception (after the WIC fallback, which is Windows-only, fails too).
    public class ImageLoadTests
    {
        [Fact]
        public void PngFile_LoadsAtItsSize_EmptyFile_Throws()
        {
            string png = Path.Combine(Path.GetTempPath(), "imgload-" + System.Guid.NewGuid().ToString("N") + ".png");
            string empty = Path.ChangeExtension(png, ".empty.png");
            try
            {
                using (var source = new Bitmap(5, 3, PixelFormat.Format32bppArgb))
                {
                    source.SetPixel(1, 1, Color.Red);
                    source.Save(png, ImageFormat.Png);
                }
                File.WriteAllBytes(empty, new byte[0]);

                using (Bitmap loaded = RIEU.LoadBitmapFromFileTHROWS(png))
                {
                    Assert.Equal(new Size(5, 3), loaded.Size);
                    Assert.Equal(Color.Red.ToArgb(), loaded.GetPixel(1, 1).ToArgb());
                }
                Assert.ThrowsAny<System.Exception>(() => RIEU.LoadBitmapFromFileTHROWS(empty));
            }
            finally
            {
                File.Delete(png);
                File.Delete(empty);
            }
        }
    }
}
