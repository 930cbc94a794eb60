/*
 * Checks whether image bytes or files decode, and turns raw device-independent bitmap data or
 * files into GDI+ bitmaps. IsValidImageFileDONOTUSE reads a file into memory and hands it to
 * IsValidImageDataDONOTUSE. That method rejects null, tiny and SVG input, then tries a full decode
 * through LoadBitmapFromDataTHROWS, then extension checks, and finally WIC.
 * LoadBitmapFromDibTHROWS parses a BITMAPINFOHEADER from a pinned array and copies or decodes the
 * pixel data according to its compression. LoadBitmapFromFileTHROWS reads a file and decodes it,
 * retrying with WIC on failure. Every bitmap these methods hand back belongs to the caller, who
 * must dispose it.
 */
using ElvoRio;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using GarneNix.Extensions;
using Melvorix;
using qMW;
using SkiaSharp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using static ElvoRio.BFClientMethods;
using static ElvoRio.BFHelperMethods;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFProcessMethods;

namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// Decides validity by fully decoding the bytes. Every exit assigns all four out values,
        /// and each error exit sets an empty size, Error mode and a null bitmap. A true result can
        /// still come with a null bitmap, as the WBMP exit shows. Any non-null bitmap returned must
        /// be disposed by the caller.
        /// </summary>
        [Obsolete("Use BFImage.GetImageSize instead, it's way faster.")]
        [ImagingMethod]
        public static bool IsValidImageDataDONOTUSE(string filenameForMimeType, byte[] data, bool checkBelowMinimumSize, out ElvoRio.BFSize size, out ElvoRio.BFPublicEnums.GetImageSizeModeUsedEnum modeUsed, out string reason, bool autoRotateForLoadedImageIfNeeded, out System.Drawing.Bitmap bmpCanBeNullEvenWhenValidNEEDSDISPOSE)
        {
            try
            {
                if (data == null)
                {
                    size = BFSize.Empty;
                    modeUsed = GetImageSizeModeUsedEnum.Error;
                    {
                        reason = "Data was null: " + filenameForMimeType;
                        bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                        return false; //ERROR
                    }
                }

                // The 200-byte floor applies only when requested. The file wrapper below always
                // requests it.
                if (checkBelowMinimumSize)
                {
                    if (data.Length < 200)
                    {
                        size = BFSize.Empty;
                        modeUsed = GetImageSizeModeUsedEnum.Error;
                        {
                            reason = "Not an image, too small to be valid: " + filenameForMimeType;
                            bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                            return false; //ERROR
                        }
                    }
                }

                //SVG content cannot be handled here, so fail it with a preview of the content.
                try
                {
                    // Encoding.GetString with a count of 50 throws when the array holds fewer than
                    // 50 bytes, which can happen when the size check is off. The catch below logs
                    // that and lets validation go on to the full decode.
                    string first50ValidChars = System.Text.Encoding.UTF8.GetString(data, 0, 50); //Must be exactly 50 bytes!
                    // Trim lets leading whitespace before "<svg" still match. Content that starts
                    // with anything else is left to the decoders.
                    if (first50ValidChars.Trim().StartsWithOrdinalIgnoreCase(new string[] { "<svg" }))
                    {
                        size = BFSize.Empty;
                        modeUsed = GetImageSizeModeUsedEnum.Error;
                        {
                            // Replaces NUL characters and newlines in the preview with markers and
                            // drops tabs and carriage returns, so the reason stays on one readable
                            // line.
                            reason = "image/svg+xml: " + first50ValidChars.Replace("\0", "[NULLCHAR]").Replace("\r", "").Replace("\n", "[NEWLINE]").Replace("\t", "");
                            bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                            return false; //ERROR
                        }
                    }
                }
                catch (Exception inner)
                {
                    BFLog.Write("Failed to get mime type preview for debug exception: '" + filenameForMimeType, inner, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                }

                // Logged at Warn on every call that gets this far, because the full decode below
                // is the slow path.
                BFLog.Write("Loading full image data to validate '" + filenameForMimeType, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);

                //Load full image which can be slow for modern camera formatted files.
                try
                {
                    // Passes no filename and no SVG target size; only the rotation flag and
                    // embedded colour loading are set.
                    bmpCanBeNullEvenWhenValidNEEDSDISPOSE = LoadBitmapFromDataTHROWS(data, autoRotateForLoadedImageIfNeeded, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
                    // A bitmap with zero width or height does not return here. Control falls
                    // through to the extension checks and WIC, as it does when the load throws.
                    if (bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Width > 0 && bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Height > 0)
                    {
                        size = bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Size.ToBFSize();
                        modeUsed = GetImageSizeModeUsedEnum.SlowFullFileLoad;
                        reason = "";
                        return true;
                    }
                }
                catch
                {
                    //Continue and try to load with WIC.
                }

                // The extension checks run only for a non-empty name that also passes tMB(""). Any
                // other name goes straight to WIC.
                if (filenameForMimeType.Length > 0 && filenameForMimeType.tMB(""))
                {
                    // Rejects names whose extension is not an image extension, including those
                    // needing extra codecs. This runs only after the full decode has already
                    // failed.
                    if (!IsImageFileExtension(filenameForMimeType, ImageFileExtensionFlagsEnum.IncludeExtraExtensionsThatRequireCodecs))
                    {
                        size = BFSize.Empty;
                        modeUsed = GetImageSizeModeUsedEnum.Error;
                        {
                            reason = "Not an image, not valid";
                            bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                            return false; //ERROR
                        }
                    }

                    // A WBMP name returns true with an empty size, Error mode and a null bitmap.
                    // The file counts as an image, but no size is given for it.
                    if (filenameForMimeType.EndsWithOrdinalIgnoreCase(new string[] { FileTypesEIANotNeedUni.WbmpFilenameExtension }))
                    {
                        size = BFSize.Empty;
                        modeUsed = GetImageSizeModeUsedEnum.Error;
                        {
                            reason = "Image size is not available for this file type";
                            bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                            return true;
                        }
                    }
                }

                //Fallback to WIC for anything else.
                bmpCanBeNullEvenWhenValidNEEDSDISPOSE = Sfy.WicImageLoader.LoadImageWithWicTHROWS(data);
                // If the WIC load throws, the outer catch reports the failure. Otherwise the
                // result is true only when both dimensions are positive, yet the bitmap is handed
                // out either way.
                size = bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Size.ToBFSize();
                modeUsed = GetImageSizeModeUsedEnum.DFLoadImageFallback;
                reason = "";
                return size.Width > 0 && size.Height > 0;
            }
            catch (Exception e)
            {
                // Catches anything thrown outside the guarded inner steps, including the WIC
                // fallback. The exception text, formatted by Es9, is appended to the reason.
                BFLog.Write("IsValidImageDataTHROWS failed on '" + filenameForMimeType, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                size = BFSize.Empty;
                modeUsed = GetImageSizeModeUsedEnum.Error;
                {
                    reason = "IsValidImageDataTHROWS failed: " + e.Es9(false, true, true, 0);
                    bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                    return false; //ERROR
                }
            }
        }

        /// <summary>
        /// File front end with the same out contract as the data method. It fails with "Not found"
        /// when BFIo.sIcU returns false, and read failures land in its own catch.
        /// </summary>
        [Obsolete("Use BFImage.GetImageSize instead, it's way faster.")]
        [ImagingMethod]
        public static bool IsValidImageFileDONOTUSE(string filename, out ElvoRio.BFSize size, out ElvoRio.BFPublicEnums.GetImageSizeModeUsedEnum modeUsed, out string reason, bool autoRotateForLoadedImageIfNeeded, out System.Drawing.Bitmap bmpCanBeNullEvenWhenValidNEEDSDISPOSE)
        {
            try
            {
                if (!BFIo.sIcU(filename, false))
                {
                    size = BFSize.Empty;
                    modeUsed = GetImageSizeModeUsedEnum.Error;
                    {
                        reason = "Not found: " + filename;
                        bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                        return false;
                    }
                }
                // The whole file is read into memory, and validation then always runs with the
                // 200-byte minimum enabled.
                byte[] data = BFIo.ReadAllBytesTHROWS(filename);
                return IsValidImageDataDONOTUSE(filename, data, true, out size, out modeUsed, out reason, autoRotateForLoadedImageIfNeeded, out bmpCanBeNullEvenWhenValidNEEDSDISPOSE);
            }
            catch (Exception e)
            {
                BFLog.Write("IsValidImageTHROWS failed on '" + filename, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                size = BFSize.Empty;
                modeUsed = GetImageSizeModeUsedEnum.Error;
                {
                    reason = "IsValidImageTHROWS failed: " + e.Es9(false, true, true, 0);
                    bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds a bitmap from a DIB: a BITMAPINFOHEADER followed by pixel data. The array is
        /// pinned so native calls can read from it. Failures are logged and come back as null
        /// rather than as exceptions. On success the caller owns the returned bitmap.
        /// </summary>
        public static Bitmap LoadBitmapFromDibTHROWS(byte[] dibData)
        {
            Bitmap result = null;
            // Starts as default so the catch can test IsAllocated even when Alloc never ran.
            GCHandle PinnedData = default(GCHandle);
            try
            {
                // Pinning keeps the header and pixel addresses fixed while PtrToStructure,
                // CreateDIBSection and RtlCopyMemory read through raw pointers.
                PinnedData = GCHandle.Alloc(dibData, GCHandleType.Pinned);

                //'Get the header
                if (dibData.Length < Marshal.SizeOf<BITMAPINFOHEADER>())
                {
                    // Each early throw frees the handle first. Free clears the handle, so
                    // IsAllocated in the catch is then false and no second Free happens.
                    PinnedData.Free();
                    throw new Exception("Data is too small to contain a bitmap header");
                }
                BITMAPINFOHEADER bInfoHeader = Marshal.PtrToStructure<BITMAPINFOHEADER>(PinnedData.AddrOfPinnedObject());
                // Offset of the last biSizeImage bytes in the array; only the RLE and bitfields
                // branch uses it. For example, a 1240-byte array with biSizeImage 1200 gives 40.
                long dataOffset = dibData.Length - bInfoHeader.biSizeImage;

                //'The header and the image data must both lie within the supplied data
                long headerSize = bInfoHeader.biSize;
                long imageSize = bInfoHeader.biSizeImage;
                // Both regions must fit in the array. With biSize 40 and biSizeImage 1200, a
                // 1240-byte array passes (40 + 1200 = 1240), while a 1239-byte array throws.
                if (headerSize < 0 || imageSize < 0 || headerSize + imageSize > dibData.Length)
                {
                    PinnedData.Free();
                    throw new Exception("Bitmap header sizes do not match the data length");
                }

                //'We support only one color plane
                if (bInfoHeader.biPlanes != 1)
                {
                    PinnedData.Free();
                    throw new Exception("Only support one color plane");
                }

                //'In order to be able to write on the bitmap, we must first obtain a graphics object
                using (Bitmap ResultantBitmap = new Bitmap(bInfoHeader.biWidth, bInfoHeader.biHeight))
                using (Graphics BitmapGraphics = Graphics.FromImage(ResultantBitmap))
                using (Gdi ResultantBitmapGraphics = new Gdi("", BitmapGraphics))
                {
                    //'Create a DIB section for it
                    IntPtr gdiSection = CreateDIBSection(ResultantBitmapGraphics.memDC, PinnedData.AddrOfPinnedObject(),
                    DibColorTableIdentifierEnum.DIB_RGB_COLORS,
                    new IntPtr(PinnedData.AddrOfPinnedObject().ToInt64() + bInfoHeader.biSize), IntPtr.Zero, 0);

                    // A zero handle means GDI could not create the section, so the method stops
                    // before any pixel copying.
                    if (gdiSection == IntPtr.Zero)
                    {
                        PinnedData.Free();
                        throw new Exception("Error obtaining Device Independant Bitmap section");
                    }

                    Bitmap DecodedBitmap = null;
                    switch (bInfoHeader.biCompression)
                    {
                        // Uncompressed data: rows are copied byte for byte into a bitmap whose
                        // pixel format matches the bit count.
                        case BiCompressionEnum.BI_RGB:
                            {
                                //'Pick the pixel format from the number of bits per pixel
                                ushort bitsPerPixel = bInfoHeader.biBitCount;
                                // 24 bits per pixel, and any bit count not listed below, keep this
                                // default.
                                PixelFormat ColourRgbPixelFormat = PixelFormat.Format24bppRgb;
                                if (bitsPerPixel == 1)
                                {
                                    ColourRgbPixelFormat = PixelFormat.Format1bppIndexed;
                                }
                                else if (bitsPerPixel == 4)
                                {
                                    ColourRgbPixelFormat = PixelFormat.Format4bppIndexed;
                                }
                                else if (bitsPerPixel == 8)
                                {
                                    ColourRgbPixelFormat = PixelFormat.Format8bppIndexed;
                                }
                                else if (bitsPerPixel == 16)
                                {
                                    // 16-bit uncompressed data is read with the 5-5-5 layout.
                                    ColourRgbPixelFormat = PixelFormat.Format16bppRgb555;
                                }
                                else if (bitsPerPixel == 32)
                                {
                                    ColourRgbPixelFormat = PixelFormat.Format32bppRgb;
                                }

                                //'Since the biCompression member is set to BI_RGB, we can just copy the pixel data from the pinned object
                                DecodedBitmap = new Bitmap(bInfoHeader.biWidth, bInfoHeader.biHeight, ColourRgbPixelFormat);

                                // Locking in the same format as the source lets the raw rows be
                                // copied unchanged.
                                BitmapData finalBmpData = DecodedBitmap.LockBits(new Rectangle(0, 0, DecodedBitmap.Width, DecodedBitmap.Height),
                                    ImageLockMode.WriteOnly, ColourRgbPixelFormat);

                                // Keeps the copy inside the locked buffer. For example, a 20x20
                                // 24bpp bitmap has a stride of 60 and a height of 20, so at most
                                // 1200 bytes are allowed.
                                if (imageSize > (long)Math.Abs(finalBmpData.Stride) * finalBmpData.Height)
                                {
                                    DecodedBitmap.UnlockBits(finalBmpData);
                                    DecodedBitmap.Dispose();
                                    DeleteObject(gdiSection);
                                    PinnedData.Free();
                                    throw new Exception("Bitmap image size is larger than the bitmap dimensions allow");
                                }

                                // Copies biSizeImage bytes starting right after the header, at
                                // offset biSize.
                                RtlCopyMemory(finalBmpData.Scan0, new IntPtr(PinnedData.AddrOfPinnedObject().ToInt64() + bInfoHeader.biSize),
                                    bInfoHeader.biSizeImage);

                                DecodedBitmap.UnlockBits(finalBmpData);
                                break;
                            }

                        // These compressions share one branch. It uses the pixel format of the
                        // plain Bitmap created above and copies the trailing biSizeImage bytes
                        // found at dataOffset.
                        case BiCompressionEnum.BI_RLE8:
                        case BiCompressionEnum.BI_RLE4:
                        case BiCompressionEnum.BI_BITFIELDS:
                            {
                                //'Copy the pixel data from the end of the array into a new bitmap
                                DecodedBitmap = new Bitmap(bInfoHeader.biWidth, bInfoHeader.biHeight, ResultantBitmap.PixelFormat);

                                BitmapData dataForDrawingOnBitmapGraphicsObject = DecodedBitmap.LockBits(new Rectangle(0, 0, DecodedBitmap.Width, DecodedBitmap.Height),
                                    ImageLockMode.WriteOnly, ResultantBitmap.PixelFormat);

                                if (imageSize > (long)Math.Abs(dataForDrawingOnBitmapGraphicsObject.Stride) * dataForDrawingOnBitmapGraphicsObject.Height)
                                {
                                    DecodedBitmap.UnlockBits(dataForDrawingOnBitmapGraphicsObject);
                                    DecodedBitmap.Dispose();
                                    DeleteObject(gdiSection);
                                    PinnedData.Free();
                                    throw new Exception("Bitmap image size is larger than the bitmap dimensions allow");
                                }

                                RtlCopyMemory(dataForDrawingOnBitmapGraphicsObject.Scan0, new IntPtr(PinnedData.AddrOfPinnedObject().ToInt64() + dataOffset),
                                    bInfoHeader.biSizeImage);
                                DecodedBitmap.UnlockBits(dataForDrawingOnBitmapGraphicsObject);
                                break;
                            }

                        // Here the bytes after the header are a complete compressed JPEG or PNG
                        // stream of biSizeImage bytes. They are decoded through
                        // LoadBitmapFromDataTHROWS with auto-rotation on.
                        case BiCompressionEnum.BI_JPEG:
                        case BiCompressionEnum.BI_PNG:
                            //'Since the bitmap is encoded as either a PNG or JPEG image, we must convert the data once again
                            using (MemoryStream ImageStream = new MemoryStream()) //'The stream that the image will be written to
                            {
                                //'Write the data into the stream
                                ImageStream.Write(dibData, (int)bInfoHeader.biSize, (int)bInfoHeader.biSizeImage);

                                //'Set the result bitmap
                                DecodedBitmap = LoadBitmapFromDataTHROWS(ImageStream.ReadToEndOfStreamTHROWS(ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 0), true, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
                            }
                            break;

                        // Any other compression value releases the section and the handle before
                        // throwing.
                        default:
                            DeleteObject(gdiSection);
                            PinnedData.Free();
                            throw new Exception("The file format is not supported");
                    }

                    //'Bottom-up bitmaps are stored upside down
                    if (bInfoHeader.biHeight > 0 &&
                        bInfoHeader.biCompression != BiCompressionEnum.BI_JPEG &&
                        bInfoHeader.biCompression != BiCompressionEnum.BI_PNG)
                    {
                        // A positive biHeight marks a bottom-up DIB whose first row is the bottom
                        // of the image, so a vertical flip restores the orientation. JPEG and PNG
                        // data is skipped because its decoder already orients it.
                        DecodedBitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
                    }

                    // The DIB section is released on the success path here. The temporary bitmap,
                    // graphics and Gdi objects are disposed by the using blocks.
                    DeleteObject(gdiSection);

                    PinnedData.Free();//'Free the object in memory since we no longer need it
                    // Only the decoded bitmap leaves the method; the caller takes ownership of it.
                    result = DecodedBitmap;
                }
            }
            catch (Exception eq)
            {
                // Frees only if no earlier branch did. The method then logs the exception and
                // returns null.
                if (PinnedData.IsAllocated)
                {
                    PinnedData.Free();
                }
                BFLog.Write("", eq, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Loads a bitmap from a file, falling back to WIC when the regular load fails.
        /// targetSizeForSvgs sets the size at which images that are not raster images are loaded.
        /// </summary>
        /// <param name="filenameToLoad"></param>
        /// <param name="autoRotate"></param>
        /// <param name="embeddedColourDataMode"></param>
        /// <param name="targetSizeForSvgs"></param>
        /// <returns></returns>
        [ImagingMethod]
        public static System.Drawing.Bitmap LoadBitmapFromFileTHROWS(string filenameToLoad, bool autoRotate = true, BFImageEmbeddedColourDataModeEnum embeddedColourDataMode = BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, System.Nullable<System.Drawing.Size> targetSizeForSvgs = default(System.Nullable<System.Drawing.Size>))
        {
#nullable disable
            try
            {
                // A null or whitespace name throws here, and that exception goes through the same
                // catch and fallback as read or decode errors.
                if (string.IsNullOrWhiteSpace(filenameToLoad)) throw new Exception("Empty filename is not valid");
                // Passes the filename, rotation flag, colour mode and SVG target size through to
                // the data loader.
                return LoadBitmapFromDataTHROWS(BFIo.ReadAllBytesTHROWS(filenameToLoad), autoRotate, filenameToLoad, embeddedColourDataMode, targetSizeForSvgs);
            }
            catch (Exception losedw)
            {
                BFLog.Write("", losedw, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                if (filenameToLoad != null)
                {
                    byte[] data;
                    // Re-reads the file with the non-throwing reader. The WIC retry is attempted
                    // only when that read reports success.
                    if (BFIo.ReadAllBytes(filenameToLoad, out data))
                    {
                        // The WIC retry ignores autoRotate, the colour mode and the SVG target
                        // size. If WIC throws, that exception propagates instead of the original
                        // one.
                        return Sfy.WicImageLoader.LoadImageWithWicTHROWS(data);
                    }
                }
                // A bare throw rethrows the original exception with its stack trace when the
                // re-read fails or the filename is null.
                throw; //Don't mask original exception.                
            }
#nullable restore
        }
    }
}
