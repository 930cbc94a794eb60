namespace QIES
{
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// The image draws GIle.oIlp hands on (its ImageDrawing calls; DrawResizedImage is RIEU.DrawResizedAndSaveJpeg.cs'). They go through the edge-fix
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
        /// <summary>The icon drawn into the rectangle (scaled to it).</summary>
        public static void dIED(bool useSleepThrottle, Graphics g, Icon icon, Rectangle rect)
        {
            if (useSleepThrottle)
            {
                XI11.nI1k.Sleep(75U, false);
            }
            g.DrawIcon(icon, rect);
        }

        /// <summary>
        /// A bitmap copy of the icon behind the handle (the handle stays the caller's). A zero
        /// handle gives null; with checkForValidHIconHandle a handle that is not a usable icon
        /// gives null too, instead of the exception.
        /// </summary>
        public static Bitmap? zIEK(nint hIcon, bool checkForValidHIconHandle)
        {
            if (hIcon == System.IntPtr.Zero)
            {
                return null;
            }
            try
            {
                using (Icon icon = Icon.FromHandle(hIcon))
                {
                    return icon.ToBitmap();
                }
            }
            catch (System.Exception) when (checkForValidHIconHandle)
            {
                return null;
            }
        }
        /// <summary>The colour matrix for the colour mode and alpha (GetColorMatrix, under the name most callers use).</summary>
        public static ColorMatrix tIEg(ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, decimal percentAlpha = 100M, bool noiseIsWhiteNotColour = false)
            => GetColorMatrix(colourMode, percentAlpha, noiseIsWhiteNotColour);
    }
}
