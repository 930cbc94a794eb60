/*
 * Rotates GDI+ bitmaps in place from a numeric property item read out of the image, rebuilds
 * 32-bit bitmaps into a fresh ARGB copy with optional un-premultiplying of the colour channels,
 * and draws bitmaps onto a Graphics. The public drawing methods fill in defaults such as
 * full-image rectangles, an opacity matrix or a single colour map, then hand off to
 * DrawImageEdgeFixWorker. That worker chooses between a plain DrawImage and one using
 * ImageAttributes and an optional rotation transform. Failures are mostly passed to dITI.wITl.VITc
 * and turned into false, null or a placeholder bitmap instead of being thrown. The class is static
 * and this part keeps no fields.
 */
namespace QIES
{
    using ElvoRio;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using BFImageColourModeEnum = ElvoRio.BFPublicEnums.BFImageColourModeEnum;
    using BFLogLevelEnum = ElvoRio.BFPublicEnums.BFLogLevelEnum;
    using BFLogModeEnum = ElvoRio.BFPublicEnums.BFLogModeEnum;
    using BFBitmap = mIj5.gIjh;

    /// <summary>
    /// Provides utilities for rotating images using EXIF metadata, correcting bitmap alpha and drawing images.
    /// </summary>
    public static partial class RIEU
    {
        /// <summary>
        /// Rotates the given bitmap in place and returns true as soon as the first property item
        /// with Id 274, Type 3 and a non-empty value is reached, whatever that value is. It returns
        /// false when no such item exists or the property list itself cannot be read.
        /// </summary>
        private static bool ProcessImageRotationWORKER(System.Drawing.Bitmap image, string filenameLogOnly)
        {
            // Holds the property id being read, so the per-item catch can include it in its log
            // text.
            int num = 0;
            try
            {
                int[] propertyIdList = image.PropertyIdList;
                for (int i = 0; i < (int)propertyIdList.Length; i++)
                {
                    num = propertyIdList[i];
                    // A failure on one property item is logged inside this inner try and the loop
                    // moves on to the next id, so one unreadable item does not stop the search.
                    try
                    {
                        System.Drawing.Imaging.PropertyItem propertyItem = image.GetPropertyItem(num);
                        if (propertyItem == null)
                        {
                            continue;
                        }
                        if (propertyItem.Id != 274 || propertyItem.Type != 3 || propertyItem.Value == null || propertyItem.Value.Length == 0)
                        {
                            continue;
                        }
                        // Only the first byte of the value is tested. For example, a first byte of
                        // 6 rotates the bitmap by 90 degrees through RotateFlip and returns true.
                        if (propertyItem.Value[0] == 8)
                        {
                            dITI.wITl.VITc("Image rotated 270deg / 8 Filename: " + filenameLogOnly, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 229);
                            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            return true;
                        }
                        if (propertyItem.Value[0] == 3)
                        {
                            dITI.wITl.VITc("Image rotated 180deg / 3 Filename: " + filenameLogOnly, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 236);
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            return true;
                        }
                        if (propertyItem.Value[0] == 6)
                        {
                            dITI.wITl.VITc("Image rotated 90deg / 6 Filename: " + filenameLogOnly, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 243);
                            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            return true;
                        }
                        // A matching item with any other first byte, e.g. 1, is logged and still
                        // returns true without rotating. Callers therefore cannot use the result
                        // to tell whether the bitmap changed.
                        dITI.wITl.VITc("EXIF Rotation failed to detect code: " + propertyItem.Value[0].ToString() + " Filename: " + filenameLogOnly, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 248);
                        return true;
                    }
                    catch (System.Exception exception)
                    {
                        dITI.wITl.VITc("RotateIfEXIFFlagSet: CAUGHT EXCEPTION @ " + num, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 256);
                    }
                }
                // Reached only after every property id was examined without a match, so this is
                // logged at the more detailed level.
                dITI.wITl.VITc("No EXIF rotation flag found: Filename: " + filenameLogOnly, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 260);
                return false;
            }
            catch (System.Exception exception1)
            {
                dITI.wITl.VITc("ProcessImageRotation Failed: " + filenameLogOnly, exception1, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "ProcessImageRotation", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 265);
            }
            return false;
        }

        /// <summary>
        /// Returns a new bitmap built from the source's pixels. 24bpp sources skip the copy and go
        /// straight to GetBitmapFromBitmapARGB32THROWS. Only the three 32-bit formats are copied.
        /// Any other format throws and ends up in the catch below, which returns null or rethrows a
        /// generic exception depending on throwOnError.
        /// </summary>
        public static System.Drawing.Bitmap FixBitmapAlpha(System.Drawing.Bitmap bmpSourceRaw, bool fixPreMultipliedAlpha, bool throwOnError, string reason)
        {
            System.Drawing.Color pixel;
            decimal fixfactor;
            decimal num;
            decimal num1;
            decimal num2;
            try
            {
                if (bmpSourceRaw.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
                {
                    return GetBitmapFromBitmapARGB32THROWS(false, bmpSourceRaw, BFImageColourModeEnum.Normal);
                }
                // The row copy below assumes exactly 4 bytes per pixel, which is why every format
                // other than the three 32-bit ones is refused here.
                if (bmpSourceRaw.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb && bmpSourceRaw.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb && bmpSourceRaw.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppRgb)
                {
                    throw new System.Exception("Image pixelformat cannot be converted to ARGB32" + bmpSourceRaw.PixelFormat.ToString());
                }
                // The source is locked read-only in its own pixel format, so the bytes are taken
                // unconverted: premultiplied values from PArgb and the fourth byte of Rgb land in
                // the ARGB copy as they are.
                System.Drawing.Imaging.BitmapData bitmapDatum = bmpSourceRaw.LockBits(new System.Drawing.Rectangle(0, 0, bmpSourceRaw.Width, bmpSourceRaw.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmpSourceRaw.PixelFormat);
                // The locked bytes are copied row by row into the working bitmap's own buffer: the
                // locked buffer is released at UnlockBits or is the source's own, which the loop
                // below must not write.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bitmapDatum.Width, bitmapDatum.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                System.Drawing.Imaging.BitmapData bitmapCopy = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // One row buffer of Width×4 bytes is reused for every row. Each copy uses the
                // stride of its own bitmap, so any padding at row ends is neither read nor
                // written.
                byte[] row = new byte[bitmapDatum.Width * 4];
                for (int i = 0; i < bitmapDatum.Height; i++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(bitmapDatum.Scan0 + i * bitmapDatum.Stride, row, 0, row.Length);
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, bitmapCopy.Scan0 + i * bitmapCopy.Stride, row.Length);
                }
                bitmap.UnlockBits(bitmapCopy);
                try
                {
                    // The source is unlocked before any early return, and the finally below
                    // disposes the working copy on every path out of this try. Callers only ever
                    // receive the bitmap returned by GetBitmapFromBitmapARGB32THROWS.
                    bmpSourceRaw.UnlockBits(bitmapDatum);
                    if (!fixPreMultipliedAlpha)
                    {
                        return GetBitmapFromBitmapARGB32THROWS(false, bitmap, BFImageColourModeEnum.Normal);
                    }
                    for (int i = 0; i < bitmap.Height; i++)
                    {
                        for (int j = 0; j < bitmap.Width; j++)
                        {
                            pixel = bitmap.GetPixel(j, i);
                            // The factor is alpha divided by 255.0, giving 0 to 1. Each colour
                            // channel is then divided by it to undo premultiplication. Example:
                            // A=128 gives about 0.502, so R=64 becomes 127.5, which the byte cast
                            // truncates to 127.
                            fixfactor = (decimal)pixel.A / new decimal(2550, 0, 0, false, 1);
                            // A fully transparent pixel would divide by zero. Using 0.01 instead
                            // multiplies each channel by 100, so any non-zero channel clamps to
                            // 255 and a zero channel stays 0.
                            if (fixfactor == 0M)
                            {
                                fixfactor = new decimal(1, 0, 0, false, 2);
                            }
                            num = (decimal)pixel.R / fixfactor;
                            if (num < 0M)
                            {
                                num = 0M;
                            }
                            // A channel larger than its alpha would exceed 255 after division,
                            // e.g. A=100, R=200 gives about 510. The value is clamped so the byte
                            // cast below cannot wrap.
                            if (num > 255M)
                            {
                                num = 255M;
                            }
                            num1 = (decimal)pixel.G / fixfactor;
                            if (num1 < 0M)
                            {
                                num1 = 0M;
                            }
                            if (num1 > 255M)
                            {
                                num1 = 255M;
                            }
                            num2 = (decimal)pixel.B / fixfactor;
                            if (num2 < 0M)
                            {
                                num2 = 0M;
                            }
                            if (num2 > 255M)
                            {
                                num2 = 255M;
                            }
                            // The original alpha is kept. Only R, G and B are replaced with the
                            // un-premultiplied values, through GetPixel/SetPixel one pixel at a
                            // time.
                            bitmap.SetPixel(j, i, System.Drawing.Color.FromArgb((int)pixel.A, (int)((byte)num), (int)((byte)num1), (int)((byte)num2)));
                        }
                    }
                    return GetBitmapFromBitmapARGB32THROWS(false, bitmap, BFImageColourModeEnum.Normal);
                }
                finally
                {
                    bitmap.Dispose();
                }
            }
            catch (System.Exception exception)
            {
                dITI.wITl.VITc("FixBitmapAlpha - COULD NOT FIX BITMAP: " + reason, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "FixBitmapAlpha", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 329);
                if (throwOnError)
                {
                    throw new System.Exception("FixBitmapAlpha - COULD NOT FIX BITMAP!");
                }
                return null;
            }
        }

        /// <summary>
        /// Passes the matrix straight through with default flag and adjust type and no colour map.
        /// A null bmpSource yields false from the worker.
        /// </summary>
        public static bool DrawImageWithColorMatrix(bool UseSleepThrottle, System.Drawing.Graphics g, System.Drawing.Bitmap bmpSource, System.Drawing.Rectangle rectTarget, System.Drawing.Rectangle rectSource, System.Drawing.Imaging.ColorMatrix colorMatrix, bool colorMatrixSetThreshold, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            return DrawImageEdgeFixWorker(UseSleepThrottle, g, bmpSource, rectTarget, rectSource, null, colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default, colorMatrixSetThreshold, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// Builds a default ColorMatrix, which is the identity, and sets only Matrix33, the alpha
        /// scale. For example, opacity 0.5 halves every pixel's alpha. Because a matrix is always
        /// supplied, the worker never takes its plain-draw path here.
        /// </summary>
        public static bool DrawImageWithOpacity(bool useSleepThrottle, System.Drawing.Graphics g, System.Drawing.Bitmap imgSource, System.Drawing.Rectangle rectTarget, decimal opacity, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            if (imgSource == null)
            {
                return false;
            }
            return DrawImageEdgeFixWorker(useSleepThrottle, g, imgSource, rectTarget, new System.Drawing.Rectangle(0, 0, imgSource.Width, imgSource.Height), null, new System.Drawing.Imaging.ColorMatrix()
            {
                Matrix33 = (float)opacity
            }, ColorMatrixFlag.Default, ColorAdjustType.Default, false, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// Returns false when bmpWrapper.wIjp() is true. Otherwise it uses the wrapper's Width and
        /// Height for any missing rectangle and draws the bitmap from GetBitmapARGB32THROWS. An
        /// exception from that call is not caught here.
        /// </summary>
        public static bool DrawBFBitmap(bool useSleepThrottle, System.Drawing.Graphics g, BFBitmap bmpWrapper, System.Drawing.Rectangle? rectTargetNullable = null, System.Drawing.Rectangle? rectSourceNullable = null, System.Drawing.Imaging.ColorMatrix colorMatrix = null, System.Drawing.Imaging.ColorMatrixFlag colorMatrixFlag = ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType colorMatrixType = ColorAdjustType.Default, bool colorMatrixSetThreshold = false, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            if (bmpWrapper.wIjp())
            {
                return false;
            }
            if (!rectTargetNullable.HasValue)
            {
                // With both rectangles defaulted to the full image and no matrix or rotation, the
                // sizes match and the worker can draw without ImageAttributes.
                rectTargetNullable = new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, bmpWrapper.Width, bmpWrapper.Height));
            }
            if (!rectSourceNullable.HasValue)
            {
                rectSourceNullable = new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, bmpWrapper.Width, bmpWrapper.Height));
            }
            return DrawImageEdgeFixWorker(useSleepThrottle, g, bmpWrapper.GetBitmapARGB32THROWS(), rectTargetNullable.Value, rectSourceNullable.Value, null, colorMatrix, colorMatrixFlag, colorMatrixType, colorMatrixSetThreshold, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// Does the same as DrawBFBitmap for a plain Bitmap. A null source returns false before the
        /// defaults are computed, since they read its Width and Height.
        /// </summary>
        public static bool DrawBitmap(bool useSleepThrottle, System.Drawing.Graphics g, System.Drawing.Bitmap bmpSource, System.Drawing.Rectangle? rectTargetNullable = null, System.Drawing.Rectangle? rectSourceNullable = null, System.Drawing.Imaging.ColorMatrix colorMatrix = null, System.Drawing.Imaging.ColorMatrixFlag colorMatrixFlag = ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType colorMatrixType = ColorAdjustType.Default, bool colorMatrixSetThreshold = false, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            if (bmpSource == null)
            {
                return false;
            }
            if (!rectTargetNullable.HasValue)
            {
                rectTargetNullable = new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, bmpSource.Width, bmpSource.Height));
            }
            if (!rectSourceNullable.HasValue)
            {
                rectSourceNullable = new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, bmpSource.Width, bmpSource.Height));
            }
            return DrawImageEdgeFixWorker(useSleepThrottle, g, bmpSource, rectTargetNullable.Value, rectSourceNullable.Value, null, colorMatrix, colorMatrixFlag, colorMatrixType, colorMatrixSetThreshold, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// Sends a single colour map and no matrix. Null handling of bmpSource is left to the
        /// worker.
        /// </summary>
        public static bool DrawImageWithColourMap(bool useSleepThrottle, System.Drawing.Graphics g, System.Drawing.Bitmap bmpSource, System.Drawing.Rectangle rectTarget, System.Drawing.Rectangle rectSource, System.Drawing.Imaging.ColorMap colourMap, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            return DrawImageEdgeFixWorker(useSleepThrottle, g, bmpSource, rectTarget, rectSource, colourMap, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// GetBitmapARGB32THROWS is called here, outside the worker's try block, so an exception
        /// from it or a null bmpWrapper reaches the caller instead of becoming false.
        /// </summary>
        public static bool DrawBFBitmapWithColourMap(bool useSleepThrottle, System.Drawing.Graphics g, BFBitmap bmpWrapper, System.Drawing.Rectangle rectTarget, System.Drawing.Rectangle rectSource, System.Drawing.Imaging.ColorMap colourMap, bool callSetupGraphics = true, decimal rotationDegrees = 0M)
        {
            return DrawImageEdgeFixWorker(useSleepThrottle, g, bmpWrapper.GetBitmapARGB32THROWS(), rectTarget, rectSource, colourMap, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, callSetupGraphics, rotationDegrees);
        }

        /// <summary>
        /// Returns true when a draw was issued and false for a null source or any exception, which
        /// is logged. The sleep throttle is applied only on the ImageAttributes path, because the
        /// plain path returns before it.
        /// </summary>
        private static bool DrawImageEdgeFixWorker(bool useSleepThrottle, System.Drawing.Graphics g, System.Drawing.Bitmap bmpSource, System.Drawing.Rectangle rectTarget, System.Drawing.Rectangle rectSource, System.Drawing.Imaging.ColorMap colourMap, System.Drawing.Imaging.ColorMatrix colorMatrix, System.Drawing.Imaging.ColorMatrixFlag colorMatrixFlag, System.Drawing.Imaging.ColorAdjustType colorMatrixType, bool colorMatrixSetThreshold, bool callSetupGraphics, decimal rotationDegrees)
        {
            bool flag;
            try
            {
                if (bmpSource == null)
                {
                    return false;
                }
                // The plain path applies only with no colour map, no matrix, no rotation and equal
                // source and target sizes. Any scaling therefore goes through ImageAttributes with
                // its wrap mode.
                if (colourMap == null && colorMatrix == null && rotationDegrees == 0M && rectSource.Size == rectTarget.Size)
                {
                    if (callSetupGraphics)
                    {
                        XIlm.RIly.SetupGraphics(g, XIlm.RIly.LEms.ImagesBlend);
                    }
                    g.DrawImage(bmpSource, rectTarget, rectSource.X, rectSource.Y, rectSource.Width, rectSource.Height, GraphicsUnit.Pixel);
                    return true;
                }
                using (System.Drawing.Imaging.ImageAttributes imageAttribute = new System.Drawing.Imaging.ImageAttributes())
                {
                    if (callSetupGraphics)
                    {
                        XIlm.RIly.SetupGraphics(g, XIlm.RIly.LEms.ImagesBlend);
                    }
                    // TileFlipXY makes GDI+ sample mirrored pixels beyond the source rectangle
                    // instead of transparent ones, so scaled images do not get faded or dark
                    // borders along their edges.
                    imageAttribute.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    if (colorMatrix != null)
                    {
                        imageAttribute.SetColorMatrix(colorMatrix, colorMatrixFlag, colorMatrixType);
                        // SetThreshold(0f) is applied only together with a colour matrix. The flag
                        // has no effect when colorMatrix is null.
                        if (colorMatrixSetThreshold)
                        {
                            imageAttribute.SetThreshold(0f);
                        }
                    }
                    if (colourMap != null)
                    {
                        // The remap table holds just this one map, so only its OldColor is
                        // replaced by its NewColor.
                        imageAttribute.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { colourMap });
                    }
                    if (rotationDegrees != 0M)
                    {
                        using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
                        {
                            // Rotation is about the centre of the target rectangle. Example: a
                            // target of (10, 20, 100, 50) turns about (60, 45).
                            matrix.RotateAt((float)rotationDegrees, new System.Drawing.PointF(rectTarget.X + rectTarget.Width / 2f, rectTarget.Y + rectTarget.Height / 2f), System.Drawing.Drawing2D.MatrixOrder.Prepend);
                            // Assigning Transform replaces whatever transform g already had, and
                            // ResetTransform afterwards sets the identity rather than the earlier
                            // transform.
                            g.Transform = matrix;
                            g.DrawImage(bmpSource, rectTarget, rectSource.X, rectSource.Y, rectSource.Width, rectSource.Height, GraphicsUnit.Pixel, imageAttribute);
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        g.DrawImage(bmpSource, rectTarget, rectSource.X, rectSource.Y, rectSource.Width, rectSource.Height, GraphicsUnit.Pixel, imageAttribute);
                    }
                }
                if (useSleepThrottle)
                {
                    XI11.nI1k.Sleep(75u, false);
                }
                flag = true;
            }
            catch (System.Exception exception)
            {
                dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "DrawImageEdgeFixWorker", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 508);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns silently for a null icon. Unlike the bitmap paths, it has no try/catch, so a
        /// drawing exception reaches the caller.
        /// </summary>
        private static void DrawIcon(bool UseSleepThrottle, System.Drawing.Graphics g, System.Drawing.Icon Icon, System.Drawing.Rectangle rectTarget)
        {
            if (Icon == null)
            {
                return;
            }
            g.DrawIcon(Icon, rectTarget);
            if (UseSleepThrottle)
            {
                // Uses the same 75 value as the bitmap worker, applied after each icon draw when
                // throttling is requested.
                XI11.nI1k.Sleep(75u, false);
            }
        }

        /// <summary>
        /// Prefers the result of BlendImageWithColourNullable. When that returns null, the source
        /// is passed to GetBitmapFromBitmapARGB32THROWS without blending the colour.
        /// </summary>
        public static System.Drawing.Bitmap BlendImageWithColour(bool useSleepThrottle, System.Drawing.Bitmap bmpSource, System.Drawing.Color colour)
        {
            try
            {
                System.Drawing.Bitmap bitmap1 = BlendImageWithColourNullable(useSleepThrottle, bmpSource, colour);
                if (bitmap1 != null)
                {
                    return bitmap1;
                }
                return GetBitmapFromBitmapARGB32THROWS(useSleepThrottle, bmpSource, BFImageColourModeEnum.Normal);
            }
            catch (System.Exception exception)
            {
                dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "BlendImageWithColour", "C:\\Users\\VSSADMIN\\Desktop\\FullSource\\BFClientToolsTests\\BFTesting.cs", 541);
            }
            // Reached only after an exception has been logged. A new 1×1 32bpp ARGB bitmap is
            // returned instead of null.
            return new System.Drawing.Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
    }
}
