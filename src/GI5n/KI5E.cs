using System.Drawing;

namespace GI5n
{
    /// <summary>
    /// The GDI bitmap handle the layered windows draw with: Bitmaps.BitmapHandle under the name
    /// its callers use, the handle as CI5c.
    /// </summary>
    public partial class KI5E : Bitmaps.BitmapHandle
    {
        public KI5E(string FName, bool Required, Bitmap newBitmap, Color Background)
            : base(FName, Required, newBitmap, Background)
        {
        }

        /// <summary>The GDI bitmap handle (HBITMAP).</summary>
        public System.IntPtr CI5c => Handle;
    }
}
