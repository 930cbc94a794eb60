using System.Drawing;

namespace Rendering
{
    /// <summary>
    /// A drawing surface on a bitmap under the name its callers use; the surface is WIIq.xIIa
    /// (src/Rendering/GraphicsTarget.cs).
    /// </summary>
    public static class BitmapGraphics
    {
        /// <summary>A surface that draws into the bitmap (WIIq.xIIa.FromBitmap).</summary>
        public static WIIq.xIIa FromBitmap(Bitmap bmp, Color? colourBackground = null)
        {
            return WIIq.xIIa.FromBitmap(bmp, colourBackground);
        }
    }
}
