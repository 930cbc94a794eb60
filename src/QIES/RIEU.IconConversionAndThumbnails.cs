using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Linq;
using ElvoRio;
using System.Runtime.InteropServices;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeInterfaces;
using static DirectNCore.L;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeStructs;
using BFServerClasses;

namespace QIES
{
    public static partial class RIEU
	{
        /// <summary>
        /// This will get the Bitmap for an HBITMAP and keep its alpha channel
        /// </summary>
        /// <param name="hBitmap"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Bitmap GetBitmapFromHBitmapWithAlpha(nint hBitmap)
        {
            using (Bitmap bitmap = GetBitmapFromHBitmap(hBitmap)!)
            {
                BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);

                // The new bitmap wraps the locked pixel memory of the outer bitmap without copying
                // it, and reads it as premultiplied ARGB so the alpha bytes are kept. It must be
                // converted before the outer bitmap is disposed at the end of the using block.
                using (Bitmap newBitmap = new(bitmapData.Width, bitmapData.Height, bitmapData.Stride, PixelFormat.Format32bppPArgb, bitmapData.Scan0))
                {
                    bitmap.UnlockBits(bitmapData);
                    // The converted result is the only object that outlives this method; both
                    // wrapping bitmaps are disposed on return.
                    return GetBitmapFromBitmapARGB32THROWS(false, newBitmap, BFImageColourModeEnum.Normal);
                }
            }
        }
        /// <summary>
        /// This will get the Bitmap for an HICON
        /// </summary>
        /// <param name="hIcon"></param>
        /// <param name="ignoreWhiteOutImages"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Bitmap? GetBitmapFromHIcon(nint hIcon, bool ignoreWhiteOutImages = true)
        {
            try
            {
                if (hIcon == IntPtr.Zero) { return null; }

                // Despite the parameter name, this only rejects the reserved handles listed in
                // IsHIconValid; no whiteness test runs here.
                if (ignoreWhiteOutImages && (IsHIconValid(hIcon) == false)) { return null; }

                Bitmap? bitmap = null;

                ICONINFO iconInfo = new();

                if (BFNativeMethods.GetIconInfo(hIcon, out iconInfo) == false) { return null; }

                Bitmap? mask = null;

                // GetIconInfo hands back new colour and mask bitmaps that the caller owns, so both
                // are wrapped here to be released on every exit path.
                using (GdiObjectHandle gdiObject1 = new GdiObjectHandle("GetBitmapFromHIcon() iconInfo.hbmColor", iconInfo.hbmColor, true))
                using (GdiObjectHandle gdiObject2 = new GdiObjectHandle("GetBitmapFromHIcon() iconInfo.hbmMask", iconInfo.hbmMask, true))
                {
                    BITMAP iconBitmap = new BITMAP();

                    // When GetObject fails, for example because hbmColor is zero, the result stays
                    // null and no FromHicon fallback is tried.
                    if (BFNativeMethods.GetObject(iconInfo.hbmColor, Marshal.SizeOf(iconBitmap), out iconBitmap) == 0)
                    {
                        bitmap = null;
                    }
                    else if (iconBitmap.bmBitsPixel == 32)
                    {
                        // There is alpha so whiteout processing is not required - we just need to respect the alpha
                        mask = GetBitmapFromHBitmapWithAlpha(iconInfo.hbmColor);
                        // Here the variable named mask holds the colour bitmap, not the icon mask.
                        // A 32bpp colour bitmap whose alpha is zero everywhere is replaced by
                        // FromHicon, which applies the real mask.
                        if (IsAllAlpha(mask!))
                        {
                            // Disposed before the reference is replaced so the discarded bitmap is
                            // not leaked.
                            DisposeHelper.Dispose(ref mask);

                            // This can happen for when it's completely white so I need to use the Mask
                            // This is quite common; for instance Paint3DDark NTDLL_#115.png is completely transparent but needs the mask image 
                            bitmap = Bitmap.FromHicon(hIcon);
                        }
                        else
                        {
                            bitmap = mask;
                        }
                    }
                    else
                    {
                        // Below 32bpp there is no alpha channel, so FromHicon combines the colour
                        // bitmap with the mask to get transparency.
                        bitmap = Bitmap.FromHicon(hIcon);
                    }
                }

                return bitmap;
            }
            catch
            {
                // Any failure, including one in the alpha conversion, yields null rather than an
                // exception.
                return null;
            }
        }
        /// <summary>
        /// Returns true only when every pixel has alpha 0. A zero-sized bitmap returns true, and an
        /// exception returns false so the caller keeps the colour bitmap.
        /// </summary>
        [LogExcMethod]
        static bool IsAllAlpha(Bitmap bmp)
        {
            try
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        Color getPixel = bmp.GetPixel(i,j);
                        if (getPixel.A > 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log("", e);
                return false;
            }
        }
        /// <summary>
        /// Writes the bitmap, resized to fit 255x255, as an .ico file holding a single PNG image
        /// </summary>
        /// <param name="bmpSource"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool SaveBitmapToIconFile(Bitmap bmpSource, string filename)
        {
            try
            {
                // A null source is logged and reported as false instead of throwing to the caller.
                if (bmpSource == null) { throw new Exception("Can't process null"); }

                // The ICO directory stores width and height in one byte each, so the image is kept
                // at 255 or less and the casts below do not wrap.
                Size newImageSize = BFMath2.CalculateResizedRenderSize(bmpSource.Size, Size.Empty, new Size(255, 255), 0, false);  //WAS 256, but some OS's seem to not do size calculations correctly

                using (Bitmap bmpTarget = GetBitmapFromBitmap(false, bmpSource, newImageSize.Width, newImageSize.Height, 0, 0, 0, 0, Color.Transparent, true, string.Empty))
                {
                    using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        // The 6-byte directory header is reserved 0, type 1 for an icon, and count
                        // 1. It is followed by one 16-byte entry, so the image data starts at
                        // offset 22.
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0); //reserved
                        fileStream.WriteByte(1);
                        fileStream.WriteByte(0); //1_ico_image
                        fileStream.WriteByte(1);
                        fileStream.WriteByte(0); //1 image
                        //Width
                        fileStream.WriteByte((byte)bmpTarget.Width);
                        //Hight
                        fileStream.WriteByte((byte)bmpTarget.Height);
                        fileStream.WriteByte(0);  //No palette
                        fileStream.WriteByte(0);  //reserved
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);  //colour planes
                        fileStream.WriteByte(32); // 32bpp
                        fileStream.WriteByte(0);

                        //Size of the image data, written once the image has been saved
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);

                        //Offset of the image data
                        fileStream.WriteByte(22);
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);
                        fileStream.WriteByte(0);

                        //Write Raw Data - Works with PNG not BMP
                        bmpTarget.Save(fileStream, ImageFormat.Png);

                        // For example, a file length of 4118 gives 4096, which is written
                        // little-endian as 00 10 00 00.
                        long sizeOfImageData = (long)(fileStream.Length - 22);//22

                        //Seek to position 14 to write the size of the image data
                        fileStream.Seek(14, SeekOrigin.Begin);

                        fileStream.WriteByte((byte)sizeOfImageData);

                        fileStream.WriteByte((byte)(sizeOfImageData >> 8));
                        fileStream.WriteByte((byte)(sizeOfImageData >> 16));
                        fileStream.WriteByte((byte)(sizeOfImageData >> 24));

                        fileStream.Close();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log(@"Saving icon for file: " + filename, e);
                return false;
            }
        }
        /// <summary>
        /// Gets the shell thumbnail for a file, falling back to its icon
        /// </summary>
        /// <param name="bfData"></param>
        /// <param name="path"></param>
        /// <param name="targetSize"></param>
        /// <param name="logExceptions"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Bitmap GetThumbnailFromFileAsBitmap(IBFCommonFunctioningData bfData, string path, Size targetSize, bool logExceptions, string reason)
        {
            try
            {
                object? pShellItemImageFactory;
                // The interface id requested must match IShellItemImageFactory, since the result
                // is wrapped as that type.
                int rtnHResult = BFNativeMethods.SHCreateItemFromParsingName(path, IntPtr.Zero, new Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b"), out pShellItemImageFactory);
                // Any nonzero HRESULT, including positive success codes, takes the icon fallback.
                if (rtnHResult != 0)
                {
                    //https://stackoverflow.com/questions/983597/error-87-from-shcreateitemfromparsingname
                    Bitmap bmpBitmap = GetIconFromFileAsBitmap(bfData, path, targetSize.Width, string.Empty, logExceptions, reason, out _).Bitmap;
                    return bmpBitmap;
                }
                using (ComObject<IShellItemImageFactory> shellItemImageFactory = new ComObject<IShellItemImageFactory>(true, "SHCreateItemFromParsingName()", pShellItemImageFactory!))
                using (GdiObjectHandle hBitmap = new GdiObjectHandle())
                {
                    // SIIGBF_BIGGERSIZEOK lets the shell return an image larger than targetSize,
                    // so callers must not assume the exact size. The HBITMAP is released when the
                    // using block ends, so the returned Bitmap must not depend on it.
                    HResultHelper.ThrowIfFailed(shellItemImageFactory.Value().GetImage(new SIZE(targetSize), IShellItemImageFactoryGetImageFlagsEnum.SIIGBF_BIGGERSIZEOK, out hBitmap.Handle), "shellItemImageFactory.Value().GetImage", string.Empty);
                    return GetBitmapFromHBitmap(hBitmap.Handle)!;
                }
            }
            catch (Exception e)
            {
                Log(@"Loading thumbnail for file: " + reason, e);
                // Failure returns a blank transparent bitmap instead of null. A zero width or
                // height makes this constructor throw out of the catch.
                return new Bitmap(targetSize.Width, targetSize.Height, PixelFormat.Format32bppPArgb);
            }
        }
        /// <summary>
        /// Gets the shell thumbnail for a file, falling back to its icon; null when it fails
        /// </summary>
        /// <param name="bfData"></param>
        /// <param name="path"></param>
        /// <param name="targetSize"></param>
        /// <param name="logExceptions"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Bitmap? GetThumbnailFromFileAsBitmapNullable(IBFCommonFunctioningData bfData, string path, Size targetSize, bool logExceptions, string reason)
        {
            try
            {
                object? pShellItemImageFactory;
                int rtnHResult = BFNativeMethods.SHCreateItemFromParsingName(path, IntPtr.Zero, new Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b"), out pShellItemImageFactory);
                if (rtnHResult != 0)
                {
                    //https://stackoverflow.com/questions/983597/error-87-from-shcreateitemfromparsingname
                    return GetIconFromFileAsBitmapNullable(bfData, path, targetSize.Width, string.Empty, logExceptions, reason, out _);
                }
                using (ComObject<IShellItemImageFactory> shellItemImageFactory = new ComObject<IShellItemImageFactory>(true, "SHCreateItemFromParsingName()", pShellItemImageFactory!))
                using (GdiObjectHandle hBitmap = new GdiObjectHandle())
                {
                    HResultHelper.ThrowIfFailed(shellItemImageFactory.Value().GetImage(new SIZE(targetSize), IShellItemImageFactoryGetImageFlagsEnum.SIIGBF_BIGGERSIZEOK, out hBitmap.Handle), "shellItemImageFactory.Value().GetImage", string.Empty);
                    return GetBitmapFromHBitmap(hBitmap.Handle)!;
                }
            }
            catch (Exception e)
            {
                Log(@"Loading thumbnail for file: " + reason, e);
                return null;
            }
        }
        #region Load Icon From File
        /// <summary>
        /// Loading .ico files that contain large serious (such as 256x256) messes up scaling because it uses the last one in the list as the default.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Icon? LoadIconNullable(string filename, string reason)
        {
            try
            {
                // A validation failure throws and is turned into a logged null.
                BFFileFolder.BFFileAndFolderValidation.ValidateFileAndEnsureAccess(filename, true);
                return new Icon(filename);
            }
            catch (Exception e)
            {
                Log(@"Loading icon for file: " + filename + @", this is to: " + reason, e);
                return null;
            }
        }
        /// <summary>
        /// Loading .ico files that contain large serious (such as 256x256) messes up scaling because it uses the last one in the list as the default.
        /// On a high DPI primary monitor the icon is used as loaded, otherwise it is resized to the system tray icon size.
        /// </summary>
        /// <param name="bfData"></param>
        /// <param name="filename"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        [LogExcMethod]
        public static Icon? LoadIconForSystemTrayIconNullable(IBFCommonFunctioningData bfData, string filename, string reason)
        {
            Icon? iconRtn = null;

            try
            {
                Icon? icon = LoadIconNullable(filename: filename, reason: reason);

                // Throwing sends this case through the same logging and null return as any other
                // failure.
                if (icon == null)
                {
                    // Throwing here will then return null
                    throw new Exception("icon failed to be loaded");
                }

                BFMonitor? getMonitorForPrimary = bfData.GetMonitorMethods().GetMonitorForPrimary(BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);
                // With no primary monitor the scale reads as 0, so the icon is resized. At 150%
                // scaling or more the icon is used as loaded.
                if ((getMonitorForPrimary?.GetScaleFactor() ?? 0) >= 1.5m)
                {
                    iconRtn = icon;
                }
                else
                {
                    int size = BFMath2.GetSystemTrayIconSize();

                    // The Icon constructor picks the image in the file closest to size by size.
                    iconRtn = new Icon(icon, size, size);
                }
            }
            catch (Exception e)
            {
                Log(@"Loading icon for file: " +filename + @", this is to: " + reason, e);
                return null;
            }
            return iconRtn;
        }
        #endregion
        [LogExcMethod]
        public static bool CheckIfFilenameHasAgiImageFileNameExtension(string filename, ImageFileExtensionFlagsEnum allowedExtensions)
        {
            foreach (var item in BFImageFileExtensions.GetAgiImageFileNameExtensions(allowedExtensions))
            {
                // This is an ordinal, case-insensitive suffix test on the whole name.
                if (filename.EndsWithOrdinalIgnoreCase(item.CaseCorrectValue)) { return true; }
            }
            return false;
        }
        /// <summary>
        /// Zero and each of the ReservedIconHandles values are treated as invalid. Any other value
        /// passes without being checked against the system.
        /// </summary>
        public static bool IsHIconValid(nint hIcon)
        {
            if (hIcon == IntPtr.Zero) { return false; }

            if (hIcon == ReservedIconHandles.Handle01) { return false; }

            if (hIcon == ReservedIconHandles.Handle02) { return false; }

            if (hIcon == ReservedIconHandles.Handle03) { return false; }

            if (hIcon == ReservedIconHandles.Handle04) { return false; }

            if (hIcon == ReservedIconHandles.Handle05) { return false; }

            if (hIcon == ReservedIconHandles.Handle06) { return false; }

            if (hIcon == ReservedIconHandles.Handle07) { return false; }

            if (hIcon == ReservedIconHandles.Handle08) { return false; }

            if (hIcon == ReservedIconHandles.Handle09) { return false; }

            if (hIcon == ReservedIconHandles.Handle10) { return false; }

            if (hIcon == ReservedIconHandles.Handle11) { return false; }

            return true;
        }
    }
}
