using System.Drawing;

namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// Whether the bitmap can no longer be drawn (disposed), under the name its callers use
        /// (GarneNix.Imaging.BitmapExtensions.IsDisposedBF, which logs a failed check and reports it as disposed).
        /// </summary>
        public static bool nIE0(this Bitmap bitmap, bool logErrors)
        {
            return GarneNix.Imaging.BitmapExtensions.IsDisposedBF(bitmap);
        }
    }
}
