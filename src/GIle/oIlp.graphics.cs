/*
 * Gives oIlp's drawing, measuring and overlay members the short names its callers use. Most
 * members forward their arguments unchanged to a longer-named member of this partial class and
 * return its result, so the two names behave alike. DrawImageFade instead hands the class's
 * Graphics to QIES.RIEU.DrawImageWithOpacity. None of the members keep any state of their own.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace GIle
{
    // The names most callers use for oIlp's members (src/GIle/Graphics.cs).
    public abstract partial class oIlp
    {
        /// <summary>Records which factory made this target (SetTargetType).</summary>
        protected void BIIc(ElvoRio.BFPublicEnums.GraphicsTargetEnum graphicsTargetType) => SetTargetType(graphicsTargetType);

        /// <summary>
        /// xIl8 and eIlx take the same arguments and call the same method, so either name draws
        /// alike. By default no destination, source rectangle or colour matrix is given, GDI
        /// fallback is allowed and there is no rotation.
        /// </summary>
        public bool xIl8(Bitmap image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
            => DrawImageHighQualityFallbackToGdiOnly(image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, useGraphicsHighQualitySettingsOnBitmapRenderingOnly, allowFallbackToGdi, rotationDegrees);

        public bool eIlx(Bitmap image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
            => DrawImageHighQualityFallbackToGdiOnly(image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, useGraphicsHighQualitySettingsOnBitmapRenderingOnly, allowFallbackToGdi, rotationDegrees);

        /// <summary>
        /// The overload is chosen by the image's type: an mIj5.gIjh goes to the matching overload
        /// of DrawImageHighQualityFallbackToGdiOnly.
        /// </summary>
        public bool xIl8(mIj5.gIjh image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0)
            => DrawImageHighQualityFallbackToGdiOnly(image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, useGraphicsHighQualitySettingsOnBitmapRenderingOnly, allowFallbackToGdi, rotationDegrees);

        /// <summary>Draws the image into the rectangle at that opacity, 0 (invisible) to 1 (solid) (RIEU.DrawImageWithOpacity).</summary>
        public bool DrawImageFade(Bitmap image, Rectangle destination, decimal opacity, bool callSetupGraphics = true, decimal rotationDegrees = 0)
            => QIES.RIEU.DrawImageWithOpacity(false, GetGraphics(), image, destination, opacity, callSetupGraphics, rotationDegrees);

        /// <summary>
        /// Measures the text with no bounding size; every default is passed through unchanged.
        /// </summary>
        public Size pIIl(string text, Font font, TIIC.xIID textFormat, XIlm.RIly.NEmB forceTextMode = XIlm.RIly.NEmB.Default, bool inflateMeasuredSizeSmallAmount = true, bool callSetupGraphics = true)
            => MeasureString(text, font, textFormat, forceTextMode, inflateMeasuredSizeSmallAmount, callSetupGraphics);

        /// <summary>Darkens the target with the black overlay (FillWithTransparentBlackOverlay), as a disabled monitor box is drawn.</summary>
        public void QIlq(Rectangle screenSize) => FillWithTransparentBlackOverlay(screenSize);

        /// <summary>
        /// The same measurement as pIIl, with size passed on as the bound for the layout.
        /// </summary>
        public Size cIIj(string text, Font font, Size size, TIIC.xIID textFormat, XIlm.RIly.NEmB forceTextMode = XIlm.RIly.NEmB.Default, bool inflateMeasuredSizeSmallAmount = true, bool callSetupGraphics = true)
            => MeasureString(text, font, size, textFormat, forceTextMode, inflateMeasuredSizeSmallAmount, callSetupGraphics);
    }
}
