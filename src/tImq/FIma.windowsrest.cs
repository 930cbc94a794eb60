namespace tImq
{
    public abstract partial class FIma
    {
        /// <summary>The image drawn as an icon of that size (oImV), with an overlay image at the anchor when one is given.</summary>
        public mIj5.gIjh RenderIcon(int size, out Size sizeReturnedImage, bool bCreateSnapshot, BFImageColourModeEnum colourMode, BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, BFSvgColourModeEnum overlaySvgColourMode)
        {
            return oImV(size, out sizeReturnedImage, bCreateSnapshot, colourMode, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }
    }
}
