using System.Drawing;
using ElvoRio;

namespace DmL
{
    /// <summary>
    /// The app's default font for the Skia text drawing (TmU.Am2). The family and the pixel size
    /// are chosen as WmB.zms chooses them for a System.Drawing font: the font setting first, then
    /// the system menu font, then the fallbacks.
    /// </summary>
    public abstract partial class NmQ
    {
        public static TmU.Am2 BuildDefaultFont(hIgO.fIgK monitor, bool scaleFontSize, TmU.Am2.LEyd fontStyle, BFPublicEnums.BuildDefaultFontSizePercentEnum fontSizePercent, decimal fontSizeOverridePx = 0m)
        {
            using (Font font = WmB.zms.BuildDefaultFont(monitor, scaleFontSize, out string fontName, (FontStyle)fontStyle, fontSizePercent, fontSizeOverridePx))
            {
                return new TmU.Am2(fontName, SizePixels(font), fontStyle);
            }
        }

        public static TmU.Am2 BuildDefaultFontSpecificSizeDONOTUSE(hIgO.fIgK monitor, bool scaleFontSize, TmU.Am2.LEyd fontStyle, decimal fontSizePx, out string fontNameOut)
        {
            using (Font font = WmB.zms.BuildDefaultFontSpecificSizeDONOTUSE(monitor, scaleFontSize, (FontStyle)fontStyle, fontSizePx, out fontNameOut))
            {
                return new TmU.Am2(fontNameOut, SizePixels(font), fontStyle);
            }
        }

        // zms builds its fonts in pixels; only its last fallback (the system default font) is in points.
        private static decimal SizePixels(Font font)
        {
            return font.Unit == GraphicsUnit.Pixel ? (decimal)font.Size : (decimal)font.SizeInPoints * 96m / 72m;
        }
    }
}
