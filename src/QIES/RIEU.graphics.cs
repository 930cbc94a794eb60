namespace QIES
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using BFImageColourModeEnum = ElvoRio.BFPublicEnums.BFImageColourModeEnum;
    using BFImageResizeModeEnum = ElvoRio.BFPublicEnums.BFImageResizeModeEnum;

    /// <summary>
    /// The image draws GIle.oIlp hands on (its ImageDrawing calls). They go through the edge-fix
    /// worker of DrawBitmap, DrawBFBitmap and DrawImageWithColourMap; GDI+ is the only renderer
    /// here, so allowFallbackToGdi has nothing to fall back from.
    /// </summary>
    public static partial class RIEU
    {
        /// <summary>The image drawn into destinationSize (scaled to it), rotated by rotationDegrees.</summary>
        public static bool DrawImage(bool useSleepThrottle, Graphics g, Bitmap image, Rectangle destinationSize, decimal horizontalScale, bool allowFallbackToGdi = true, decimal rotationDegrees = 0M)
        {
            // destinationSize is already scaled by the caller; horizontalScale only tells which
            // scale it was made for.
            return DrawBitmap(useSleepThrottle, g, image, destinationSize, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, rotationDegrees);
        }

        /// <summary>
        /// The part imageSource of the image (all of it when null) drawn into destinationSize (the
        /// image's own size at 0,0 when null), through the colour matrix when one is given.
        /// useGraphicsHighQualitySettingsOnBitmapRenderingOnly leaves the Graphics' modes as they
        /// are instead of setting the high-quality image mode first.
        /// </summary>
        public static bool DrawImageHighQualityFallbackToGdiOnly(bool useSleepThrottle, Graphics g, Bitmap image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0M)
        {
            return DrawBitmap(useSleepThrottle, g, image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, false, !useGraphicsHighQualitySettingsOnBitmapRenderingOnly, rotationDegrees);
        }

        /// <summary>The cached image's bitmap drawn as the Bitmap overload does; an empty wrapper draws nothing.</summary>
        public static bool DrawImageHighQualityFallbackToGdiOnly(bool useSleepThrottle, Graphics g, mIj5.gIjh image, Rectangle? destinationSize = null, Rectangle? imageSource = null, ColorMatrix? colorMatrix = null, ColorMatrixFlag colorMatrixFlags = ColorMatrixFlag.Default, ColorAdjustType colorAdjustType = ColorAdjustType.Default, bool useGraphicsHighQualitySettingsOnBitmapRenderingOnly = false, bool allowFallbackToGdi = true, decimal rotationDegrees = 0M)
        {
            if (image == null)
            {
                return false;
            }
            return DrawBFBitmap(useSleepThrottle, g, image, destinationSize, imageSource, colorMatrix, colorMatrixFlags, colorAdjustType, false, !useGraphicsHighQualitySettingsOnBitmapRenderingOnly, rotationDegrees);
        }

        /// <summary>The part sourceSize of the bitmap drawn into destinationSize with its colours remapped.</summary>
        public static bool DrawImageHighQualityFallbackToGdiOnly(bool useSleepThrottle, Graphics g, Bitmap bmpSource, Rectangle destinationSize, Rectangle sourceSize, ColorMap colorMap, bool allowFallbackToGdi = true, decimal rotationDegrees = 0M)
        {
            return DrawImageWithColourMap(useSleepThrottle, g, bmpSource, destinationSize, sourceSize, colorMap, true, rotationDegrees);
        }

        /// <summary>
        /// Where a bitmap of the given size lands in a target of targetSize for the resize mode:
        /// stretched, centred, fitted by width, height or best fit (keeping its proportions; Clip
        /// fills the target and lets the rest fall outside it). None and Tile keep the size at
        /// 0,0.
        /// </summary>
        public static Rectangle GetResizedImageBounds(Size imageSize, Size targetSize, BFImageResizeModeEnum resizeMode)
        {
            if (imageSize.Width <= 0 || imageSize.Height <= 0)
            {
                return Rectangle.Empty;
            }
            decimal scaleWidth = (decimal)targetSize.Width / imageSize.Width;
            decimal scaleHeight = (decimal)targetSize.Height / imageSize.Height;
            decimal scale;
            switch (resizeMode)
            {
                case BFImageResizeModeEnum.Stretch:
                    return new Rectangle(Point.Empty, targetSize);
                case BFImageResizeModeEnum.Centre:
                case BFImageResizeModeEnum.CenterNoResize:
                    return new Rectangle((targetSize.Width - imageSize.Width) / 2, (targetSize.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                case BFImageResizeModeEnum.FitWidthMaintain:
                    scale = scaleWidth;
                    break;
                case BFImageResizeModeEnum.FitHeightMaintain:
                    scale = scaleHeight;
                    break;
                case BFImageResizeModeEnum.FitBestMaintainNoClip:
                    scale = System.Math.Min(scaleWidth, scaleHeight);
                    break;
                case BFImageResizeModeEnum.FitBestMaintainClip:
                    scale = System.Math.Max(scaleWidth, scaleHeight);
                    break;
                default:
                    return new Rectangle(Point.Empty, imageSize);
            }
            int width = (int)System.Math.Round(imageSize.Width * scale, System.MidpointRounding.AwayFromZero);
            int height = (int)System.Math.Round(imageSize.Height * scale, System.MidpointRounding.AwayFromZero);
            return new Rectangle((targetSize.Width - width) / 2, (targetSize.Height - height) / 2, width, height);
        }

        /// <summary>
        /// Draws the bitmap resized into a target of the given size: the background cleared to
        /// colourClear (left as it is when clearBackground... is set and colourClear is
        /// transparent), the bitmap placed by the resize mode, recoloured by the colour mode and
        /// rotated. A circleCropScale above 0 keeps only the circle of that percentage of the
        /// target (invertCircle keeps everything but it). Tile repeats the bitmap over the
        /// target. Returns false when there is nothing to draw or drawing failed (logged).
        /// </summary>
        public static bool DrawResizedImage(bool useSleepThrottle, Graphics g, Bitmap bmp, Color colourClear, bool overrideAutoMode, Color colourBackgroundForAutoChange, decimal autoR, BFImageColourModeEnum colourSchemeModeResize, Size size, BFImageResizeModeEnum resizeMode, bool clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha, int extraPixelsRender, int extraPixelsRenderOffset, decimal circleCropScale, decimal stretchFinerCentreScale, decimal sharpnessPercentageTopLeftHorizontalOffset, decimal sharpnessPercentageBottomRightVerticalOffset, decimal rotationDegrees, bool invertCircle, bool isEXIFTakenJustNow, bool half_DesignedForMultiplesOf2_PixelsMissingBottomRightOnlyWhileScalingDown)
        {
            if (g == null || bmp == null || size.Width <= 0 || size.Height <= 0)
            {
                return false;
            }
            GraphicsState? state = null;
            try
            {
                state = g.Save();
                if (!(clearBackgroundWithColourClearTransparentIfThisEqualsColourBackgroundAndEmbedAlpha && colourClear.A == 0))
                {
                    XIlm.RIly.DrawFilledRectangle(g, colourClear, new Rectangle(Point.Empty, size), true);
                }
                if (circleCropScale > 0M)
                {
                    decimal fraction = System.Math.Min(circleCropScale, 100M) / 100M;
                    int width = (int)(size.Width * fraction);
                    int height = (int)(size.Height * fraction);
                    using (var circle = new GraphicsPath())
                    {
                        circle.AddEllipse((size.Width - width) / 2, (size.Height - height) / 2, width, height);
                        g.SetClip(circle, invertCircle ? CombineMode.Exclude : CombineMode.Intersect);
                    }
                }
                ColorMatrix colorMatrix = GetColorMatrix(colourSchemeModeResize);
                if (resizeMode == BFImageResizeModeEnum.Tile)
                {
                    bool drawn = true;
                    for (int y = 0; y < size.Height; y += bmp.Height)
                    {
                        for (int x = 0; x < size.Width; x += bmp.Width)
                        {
                            drawn &= DrawBitmap(useSleepThrottle, g, bmp, new Rectangle(x, y, bmp.Width, bmp.Height), null, colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, rotationDegrees);
                        }
                    }
                    return drawn;
                }
                Rectangle target = GetResizedImageBounds(bmp.Size, size, resizeMode);
                return DrawBitmap(useSleepThrottle, g, bmp, target, null, colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, rotationDegrees);
            }
            catch (System.Exception error)
            {
                dITI.wITl.VITc("", error, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
            finally
            {
                if (state != null)
                {
                    g.Restore(state);
                }
            }
        }
    }
}
