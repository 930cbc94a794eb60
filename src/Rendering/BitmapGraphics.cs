using System.Drawing;

namespace Rendering
{
    /// <summary>
    /// A drawing surface on a bitmap under the name its callers use; the surface is Rendering.xIIa
    /// (src/Rendering/GraphicsTarget.cs).
    /// </summary>
    public static class BitmapGraphics
    {
        /// <summary>A surface that draws into the bitmap (Rendering.xIIa.FromBitmap).</summary>
        public static Rendering.xIIa FromBitmap(Bitmap bmp, Color? colourBackground = null)
        {
            return Rendering.xIIa.FromBitmap(bmp, colourBackground);
        }
    }
}
