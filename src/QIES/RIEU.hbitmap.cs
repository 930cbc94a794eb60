using System;
using System.Drawing;

namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// A Bitmap copied from an HBITMAP (Image.FromHbitmap); the HBITMAP stays the caller's.
        /// Null when it can't be read.
        /// </summary>
        public static Bitmap? GetBitmapFromHBitmap(nint hBitmap)
        {
            try
            {
                return Image.FromHbitmap(hBitmap);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("GetBitmapFromHBitmap", ex);
                return null;
            }
        }
    }
}
