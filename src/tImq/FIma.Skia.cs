using System.Drawing;
using System.Drawing.Imaging;

namespace tImq
{
    public abstract partial class FIma
    {
        /// <summary>Renders the image at the size as a Skia image the caller owns.</summary>
        public abstract VALLATRO.KYu RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(ElvoRio.BFSize size, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false);

        /// <summary>
        /// Renders the image at the size as a Skia image that the caller owns, in the colour mode,
        /// with the overlay drawn at half the size in the given corner.
        /// </summary>
        public VALLATRO.KYu JIm8(ElvoRio.BFSize size, bool bCreateSnapshot = false, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode = ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, FIma overlayImage = null, FEer overlayPosition = FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL)
        {
            // The rendering may be an image that a cache keeps, so the caller gets its own copy.
            VALLATRO.KYu image = RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(size, svgColourModeOverride, false).Clone(true);
            if (colourMode != ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal)
            {
                image = image.AdjustColourMode(colourMode, true);
            }
            if (overlayImage != null)
            {
                ElvoRio.BFSize overlaySize = new ElvoRio.BFSize(Math.Max(1, size.Width / 2), Math.Max(1, size.Height / 2));
                VALLATRO.KYu overlay = overlayImage.RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(overlaySize, overlaySvgColourMode, false);
                int x = overlayPosition == FEer.TopLeft || overlayPosition == FEer.BottomLeft ? 0 : size.Width - overlaySize.Width;
                int y = overlayPosition == FEer.TopLeft || overlayPosition == FEer.TopRight ? 0 : size.Height - overlaySize.Height;
                using (VALLATRO.KYu.rE3p canvas = image.zYN())
                {
                    canvas.DrawBitmap(overlay, new ElvoRio.BFRectangle(x, y, overlaySize.Width, overlaySize.Height));
                }
            }
            return image;
        }
    }
}
