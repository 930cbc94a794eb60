/*
 * Renders the image at a requested size through GDI+, and can return a new bitmap that is
 * recoloured and/or has a smaller image drawn in one corner. oImV, KImx and aImG only rearrange
 * their arguments and call EImt. EImt renders through RenderSvgToBitmapWorkerCoreDONOTUSE, then
 * either hands that rendering back or draws it into a fresh 32-bit copy and releases it.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace tImq
{
    public abstract partial class FIma
    {
        /// <summary>A square GDI+ rendering; see EImt.</summary>
        public mIj5.gIjh oImV(int size, out Size sizeReturnedImage, bool bCreateSnapshot, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL)
        {
            // Both sides get the same value, so oImV(32, …) asks for 32×32.
            return EImt(new Size(size, size), out sizeReturnedImage, bCreateSnapshot, colourMode, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>A GDI+ rendering of the width and height; see EImt.</summary>
        public mIj5.gIjh KImx(int width, int height, out Size sizeReturnedImage, bool bCreateSnapshot, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL)
        {
            // KImx takes no overlay SVG colour mode, so its overlay is always rendered with NULL.
            return EImt(new Size(width, height), out sizeReturnedImage, bCreateSnapshot, colourMode, svgColourModeOverride, overlayImage, overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL);
        }

        /// <summary>The same as EImt, with the SVG colour mode given before the size's out value.</summary>
        public mIj5.gIjh aImG(Size size, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, out Size sizeReturnedImage, bool bCreateSnapshot, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL)
        {
            return EImt(size, out sizeReturnedImage, bCreateSnapshot, colourMode, svgColourModeOverride, overlayImage, overlayPosition, overlaySvgColourMode);
        }

        /// <summary>
        /// Renders the image at the size. A snapshot, another colour mode than Normal or an
        /// overlay each give a new bitmap that the wrapper owns (the shared rendering is never
        /// changed); otherwise the rendering comes back as it is. The overlay is drawn at half the
        /// size in the given corner.
        /// </summary>
        public mIj5.gIjh EImt(Size size, out Size sizeReturnedImage, bool bCreateSnapshot, ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, FIma overlayImage, FEer overlayPosition, ElvoRio.BFPublicEnums.BFSvgColourModeEnum overlaySvgColourMode = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL)
        {
            mIj5.gIjh rendered = RenderSvgToBitmapWorkerCoreDONOTUSE(size, out sizeReturnedImage, svgColourModeOverride, false);
            // When wIjp() is true, no copy is made even if a snapshot, colour mode or overlay was
            // asked for.
            if (rendered.wIjp() || (!bCreateSnapshot && colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal && overlayImage == null))
            {
                // This return is outside the try, so the rendering is not disposed here; the
                // caller gets it and must dispose it.
                return rendered;
            }
            try
            {
                Bitmap source = rendered.aIji();
                // The copy is always 32bpp ARGB, so transparency survives whatever pixel format
                // the source had.
                Bitmap copy = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(copy))
                {
                    Rectangle bounds = new Rectangle(0, 0, copy.Width, copy.Height);
                    if (colourMode == ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal)
                    {
                        // A Normal copy is reached only for a snapshot or an overlay, and is drawn
                        // at the same size unchanged.
                        g.DrawImage(source, bounds);
                    }
                    else
                    {
                        using (ImageAttributes attributes = new ImageAttributes())
                        {
                            // The matrix that QIES.RIEU gives for the mode changes each pixel's
                            // colour as it is drawn.
                            attributes.SetColorMatrix(QIES.RIEU.GetColorMatrix(colourMode));
                            g.DrawImage(source, bounds, 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
                        }
                    }
                    if (overlayImage != null)
                    {
                        // Integer halves with a floor of 1: a 32×32 copy gets a 16×16 overlay, a
                        // 33×33 copy gets 16×16, and a 1×1 copy gets 1×1.
                        Size overlaySize = new Size(Math.Max(1, copy.Width / 2), Math.Max(1, copy.Height / 2));
                        using (mIj5.gIjh overlay = overlayImage.RenderSvgToBitmapWorkerCoreDONOTUSE(overlaySize, out Size _, overlaySvgColourMode, false))
                        {
                            // When SIjV() is false the overlay is skipped, and the copy is still
                            // returned without it.
                            if (overlay.SIjV())
                            {
                                // Only TopLeft and BottomLeft put x at 0; any other position goes
                                // to the right edge. Example: width 32 with a 16 overlay at
                                // BottomRight gives x = 16 and y = 16.
                                int x = overlayPosition == FEer.TopLeft || overlayPosition == FEer.BottomLeft ? 0 : copy.Width - overlaySize.Width;
                                int y = overlayPosition == FEer.TopLeft || overlayPosition == FEer.TopRight ? 0 : copy.Height - overlaySize.Height;
                                g.DrawImage(overlay.aIji(), new Rectangle(x, y, overlaySize.Width, overlaySize.Height));
                            }
                        }
                    }
                }
                // The reported size becomes the copy's pixel size, replacing what the render gave.
                sizeReturnedImage = copy.Size;
                return new mIj5.gIjh(copy, true);
            }
            finally
            {
                // Runs on success and on an exception alike, because the rendering's pixels are
                // already in the copy or no longer needed; an exception still reaches the caller.
                rendered.Dispose();
            }
        }
    }
}
