using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace QIES
{
    // The resizing of RIEU.LoadFromDataAndTaskbarIcon.cs, apart from its icon lookups so that it can be built on its own.
    public static partial class RIEU
    {
        // Main function for resizing images with various options
        // Handles image resizing with color backgrounds, scaling modes, and transformation options
        // Supports blur effects, rotation, flipping, and gradient backgrounds
        [zcq.Gca]
        public static Bitmap ResizeImageTHROWS(bool useSleepThrottle, string filename, Bitmap bmpSource, Color colourBG, BFImageColourModeEnum colourMode,
            Size targetSize, BFImageResizeModeEnum sizeMode, bool sizeNoStretch, bool allowBlendWithBackgroundColour)
        {
            // These defaults mean no gradient, no offset, 100% scale and opacity, a centred focal
            // point, no rotation or flip, and no blur. colourBG fills both gradient colours.
            return ResizeImageTHROWS(useSleepThrottle, filename, bmpSource, colourBG, false, colourBG, 0, colourMode,
                targetSize, sizeMode, sizeNoStretch, 0, 0, 100, 100, 50, 50, 0, false, false, 0, allowBlendWithBackgroundColour);
        }

        //---------------- Primary resize implementation method
        [zcq.Gca]
        public static Bitmap ResizeImageTHROWS(bool useSleepThrottle, string filename, Bitmap bmpSource, Color colourBG1, bool useColourGradient, Color colourBG2, decimal colourBGGradientAngle, BFImageColourModeEnum colourMode,
            Size targetSize, BFImageResizeModeEnum sizeMode, bool sizeNoStretch, int moveX, int moveY, decimal percentScale, decimal percentAlpha, decimal percentFocalX, decimal percentFocalY,
            decimal rotateDegrees, bool flipX, bool flipY, int blurRadius, bool allowBlendWithBackgroundColour)
        {
            // A zero or negative target size makes the Bitmap constructor throw, and that error is
            // wrapped below.
            try
            {
                // Create output bitmap
                Bitmap bmp = new Bitmap(targetSize.Width, targetSize.Height, PixelFormat.Format32bppArgb);
                // The source DPI is copied so the output keeps its physical size. A null source,
                // or one without a resolution (an in-memory bitmap under libgdiplus reports 0,
                // which SetResolution refuses), leaves the default resolution.
                if (bmpSource != null && bmpSource.HorizontalResolution > 0 && bmpSource.VerticalResolution > 0)
                    bmp.SetResolution(bmpSource.HorizontalResolution, bmpSource.VerticalResolution);

                using (Graphics gTarget = XIlm.RIly.zIlk(bmp, XIlm.RIly.LEms.ImagesBlend, Color.Transparent))
                {
                    if (!DrawResizedImage(useSleepThrottle, gTarget, bmpSource, colourBG1, useColourGradient, colourBG2, colourBGGradientAngle, colourMode, targetSize, sizeMode, sizeNoStretch, moveX, moveY,
                        percentScale, percentAlpha, percentFocalX, percentFocalY, rotateDegrees, flipX, flipY, allowBlendWithBackgroundColour))
                    {
                        throw new Exception(InH5.AnHh.KnQX(282449369 ^ 1725312231 ^ BnLs.inLf.pn4Q.KnWT));
                    }

                    // Radius 0 or 1 means no blur.
                    if (blurRadius > 1)
                    {
                        // If blurring fails, the unblurred image is returned. Otherwise the
                        // unblurred image is disposed and the caller owns the blurred one.
                        Bitmap bmpBlurred = BlurImageNullable(useSleepThrottle, bmp, blurRadius, 3);
                        if (bmpBlurred == null)
                            return bmp;

                        bmp.Dispose();
                        return bmpBlurred;
                    }

                    return bmp;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // Every failure is rethrown as one wrapped exception that includes the filename.
                throw new Exception(InH5.AnHh.KnQX(-252404653 ^ -407024616 ^ BnLs.inLf.pn4Q.fn4x) + filename, ex);
            }
        }


        // Renders a source image onto a graphics context with various appearance modifications
        // Handles positioning, scaling, opacity, rotation, and flipping
        [zcq.Gca]
        public static bool DrawResizedImage(bool useSleepThrottle, Graphics gTarget, Bitmap bmpSource, Color colourBG, BFImageColourModeEnum colourMode, Size targetSize, BFImageResizeModeEnum sizeMode,
            bool sizeNoStretch, bool allowBlendWithBackgroundColour)
        {
            // The defaults match the short ResizeImageTHROWS overload, with no offset, rotation or
            // flip, and 100% scale and opacity.
            return DrawResizedImage(useSleepThrottle, gTarget, bmpSource, colourBG, false, colourBG, 0, colourMode, targetSize, sizeMode, sizeNoStretch,
                0, 0, 100, 100, 50, 50, 0, false, false, allowBlendWithBackgroundColour);
        }
    }
}
