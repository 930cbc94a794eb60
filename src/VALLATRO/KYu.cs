/*
 * Decodes images from raw bytes (via Pfim), SVG files, GDI bitmaps, bitmap and icon handles and
 * icons into a wrapper around a SkiaSharp SKBitmap held in WYJ, and exports that bitmap back out
 * as encoded bytes, an MD5 hash or a GDI bitmap. Most loaders catch every exception, log it
 * through dITI.wITl.VITc and return an empty instance, so callers must test the result with NYp or
 * uYa instead of relying on exceptions. Methods ending in THROWS log and then rethrow a wrapped
 * exception. GDI-based loaders all funnel into FromBitmap, which allocates a new SKBitmap and
 * copies pixels into it, so sources can be disposed afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace VALLATRO
{
    public partial class KYu : tImq.FIma, IDisposable
    {
        /// <summary>
        /// Decodes bytes with Pfim and maps Pfim's pixel format to a Skia color type. It wraps the
        /// pixel buffer in SKData without copying, then clones into an owned Bgra8888 bitmap. Empty
        /// input, an unsupported format or any decode failure is logged with the filename and
        /// yields dYC(true) rather than an exception.
        /// </summary>
        [zcq.Gca]
        private static KYu FromByteArrayUsingPfim(byte[] data, string filenameForLoading, bool allowDispose = true)
        {
            try
            {
                if (data == null || data.Length == 0)
                {
                    throw new Exception("Failed to load bitmap from empty byte data");
                }

                // Both the stream and the Pfim image are disposed when the method returns, after
                // the clone below has already copied the pixels out.
                using var pfimStream = new MemoryStream(data);
                using var pfimImage = Pfim.Pfim.FromStream(pfimStream);
                var colorType = SkiaSharp.SKColorType.Unknown;
                byte[]? pixelDataToUse = pfimImage.Data;
                int pixelDataLen = pfimImage.DataLen;
                int pixelDataStride = pfimImage.Stride;

                // Only five formats are mapped; R5g5b5a1, R5g5b5 and any other format throw and
                // land in the catch below.
                switch (pfimImage.Format)
                {
                    case Pfim.ImageFormat.Rgba32:
                        colorType = SkiaSharp.SKColorType.Bgra8888;
                        break;

                    case Pfim.ImageFormat.Rgb24:
                        {
                            colorType = SkiaSharp.SKColorType.Bgra8888;
                            // Expands 3-byte pixels to 4 bytes with opaque alpha, because Bgra8888
                            // has no 24-bit counterpart. Example: 10 pixels give 40 output bytes;
                            // source row padding is skipped.
                            var newNumOfPixels = pfimImage.Width * pfimImage.Height;
                            pixelDataLen = newNumOfPixels * 4;
                            pixelDataToUse = new byte[pixelDataLen];
                            for (var y = 0; y < pfimImage.Height; y++)
                            {
                                for (var x = 0; x < pfimImage.Width; x++)
                                {
                                    // The source offset steps by Stride because Pfim rows may be
                                    // padded, while the destination is tightly packed. Example:
                                    // Width 10, Stride 32, pixel (2,1) reads from 32+6=38 and
                                    // writes to (10+2)*4=48.
                                    var src = y * pfimImage.Stride + x * 3;
                                    var dst = (y * pfimImage.Width + x) * 4;
                                    pixelDataToUse[dst + 0] = pfimImage.Data[src + 0];
                                    pixelDataToUse[dst + 1] = pfimImage.Data[src + 1];
                                    pixelDataToUse[dst + 2] = pfimImage.Data[src + 2];
                                    pixelDataToUse[dst + 3] = 255;
                                }
                            }

                            // Output rows have no padding, so the stride handed to Skia must be
                            // Width*4 and not Pfim's original stride.
                            pixelDataStride = pfimImage.Width * 4;
                        }

                        break;

                    // Rgb8 is treated as a single 8-bit gray channel.
                    case Pfim.ImageFormat.Rgb8:
                        colorType = SkiaSharp.SKColorType.Gray8;
                        break;

                    case Pfim.ImageFormat.R5g6b5:
                        colorType = SkiaSharp.SKColorType.Rgb565;
                        break;

                    case Pfim.ImageFormat.Rgba16:
                        colorType = SkiaSharp.SKColorType.Argb4444;
                        break;

                    case Pfim.ImageFormat.R5g5b5a1:
                    case Pfim.ImageFormat.R5g5b5:
                    default:
                        throw new ArgumentException("Unable to convert from provided image format: " + pfimImage.Format.ToString());
                }

                // Pinning keeps the managed array at a fixed address while Skia reads it through a
                // raw pointer; without it the garbage collector could move the array under Skia.
                var pinnedArray = GCHandle.Alloc(pixelDataToUse, GCHandleType.Pinned);
                var pointer = Marshal.UnsafeAddrOfPinnedArrayElement(pixelDataToUse, 0);
                // The release callback frees the pin only when Skia releases this memory, so the
                // handle lives exactly as long as the SKData that references it.
                using var data2 = SkiaSharp.SKData.Create(pointer, pixelDataLen, (_, _) => pinnedArray.Free());
                using var image = SkiaSharp.SKImage.FromPixels(new SkiaSharp.SKImageInfo(pfimImage.Width, pfimImage.Height, colorType), data2, pixelDataStride);
                using var bitmap = SkiaSharp.SKBitmap.FromImage(image);
                // CloneTHROWS copies into a new Bgra8888 bitmap, so the returned image owns its
                // pixels and no longer depends on the pinned buffer or on the disposables above.
                return FromSKBitmap(bitmap, true).CloneTHROWS(allowDispose);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Failed to load bitmap via Pfim, filename: " + filenameForLoading, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return dYC(true);
            }
        }

        /// <summary>
        /// Renders an SVG file to a bitmap of the requested size. It checks the file, requires an
        /// SVG extension, reads the file as UTF-8 text and renders it through TIkc.AIkn. On any
        /// failure it logs and returns new KYu(allowDispose), so it keeps the caller's flag, where
        /// the other loaders pass true.
        /// </summary>
        [zcq.Gca]
        public static KYu FromFileSvg(string filename, ElvoRio.BFSize targetSize, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourMode = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, List<(System.Drawing.Color colorToReplace, System.Drawing.Color replacementColor)>? coloursToReplace = null, bool allowDispose = true)
        {
            try
            {
                bIcc.lIcn.sIcU(filename, true);

                if (!filename.EndsWithOrdinalIgnoreCase(BFMediaFile.Extensions.SvgSupportedNonResizable))
                {
                    throw new Exception("The filename is not an SVG file, filename=" + filename);
                }

                // A non-positive dimension does not abort: it logs a failure and continues at
                // 1920x1080. For example, a size of 0x500 renders at 1920x1080.
                if (targetSize.Width <= 0 || targetSize.Height <= 0)
                {
                    targetSize = new ElvoRio.BFSize(1920, 1080);
                    dITI.wITl.VITc("Invalid target size! Using defaults instead! Filename=" + filename, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }

                if (!bIcc.lIcn.ReadAllText(filename, Encoding.UTF8, out var svgData))
                {
                    throw new Exception("Loading of SVG bitmap raw file data failed.");
                }

                var bitmap = TIkc.AIkn.RenderRawSvgDataToBitmapSkia(svgData, targetSize, false, svgColourMode, coloursToReplace);
                // On success the new wrapper takes the rendered wrapper's WYJ reference without
                // copying, and the rendered wrapper is not disposed on this path, so the SKBitmap
                // stays alive.
                if (bitmap.NYp())
                {
                    return new KYu(allowDispose) { WYJ = bitmap.WYJ };
                }

                // An unusable render is disposed before throwing, so its native memory is
                // released.
                bitmap.Dispose();
                throw new Exception("Loading of SVG bitmap via SVG library got invalid null result");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("Unable to load " + filename, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(allowDispose);
            }
        }

        [System.Obsolete("WARNING: this will duplicate the given bitmap and might be a performance issue.")]
        [zcq.Gca]
        public static KYu FromBFBitmap(mIj5.gIjh? bitmap)
        {
            try
            {
                return FromBitmap(bitmap.aIji());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        [zcq.Gca]
        [System.Obsolete("WARNING: this will duplicate the given bitmap and might be a performance issue.")]
        public static KYu FromBFBitmapAndDisposeGivenSource(mIj5.gIjh? bitmap)
        {
            try
            {
                // FromBitmap catches its own exceptions, so the source is disposed here even when
                // the copy produced an empty image.
                var img = FromBitmap(bitmap.aIji());
                bitmap?.Dispose();
                return img;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        /// <summary>
        /// Copies a GDI bitmap into a newly allocated SKBitmap; a null input gives an empty image.
        /// </summary>
        [System.Obsolete("WARNING: this will duplicate the given bitmap and might be a performance issue.")]
        [zcq.Gca]
        public static KYu FromBitmap(System.Drawing.Bitmap? bitmap)
        {
            try
            {
                if (bitmap is null)
                {
                    return new KYu(true);
                }

                var img = new KYu(true);
                // The SKImageInfo gets only width and height, so SkiaSharp's default 32-bit
                // platform color type with premultiplied alpha is used.
                img.WYJ = new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(bitmap.Width, bitmap.Height));
                // PeekPixels exposes the new bitmap's own memory, so a6U writes straight into
                // img.WYJ with no extra buffer; the pixmap is disposed once the copy is done.
                using var destination = img.WYJ.PeekPixels();
                U6d.d66.a6U(bitmap, destination);
                return img;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        [zcq.Gca]
        [System.Obsolete("WARNING: this will duplicate the given bitmap and might be a performance issue.")]
        public static KYu FromBitmapAndDisposeGivenSource(System.Drawing.Bitmap? bitmap)
        {
            try
            {
                var img = FromBitmap(bitmap);
                bitmap?.Dispose();
                return img;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        /// <summary>
        /// A zero handle gives an empty image. Otherwise the handle is turned into a temporary GDI
        /// bitmap that is disposed after its pixels are copied.
        /// </summary>
        [zcq.Gca]
        public static KYu FromHBitmap(nint hBitmap)
        {
            try
            {
                if (hBitmap == IntPtr.Zero)
                {
                    return new KYu(true);
                }

                using var bitmap = QIES.RIEU.BitmapFromHbitmap(hBitmap); // recreate .net Bitmap from handle
                return FromBitmap(bitmap); // create the resulting image by making a full copy of the "internal GDI Bitmap"
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        /// <summary>
        /// With a positive targetSize the icon is rendered at that size through
        /// GetBitmapFromIconNullable; with zero or less, icon.ToBitmap gives it at its native size.
        /// Either temporary bitmap is disposed after copying.
        /// </summary>
        [zcq.Gca]
        public static KYu FromIcon(System.Drawing.Icon icon, int targetSize = 0)
        {
            try
            {
                if (icon is null)
                {
                    return new KYu(true);
                }

                if (targetSize > 0)
                {
                    using var tempIconBitmap = QIES.RIEU.GetBitmapFromIconNullable(icon, targetSize, HHhB.hHlC.GetImageInfoForFormat);
                    return FromBFBitmap(tempIconBitmap); // create the resulting image by making a full copy of the "internal GDI Bitmap"
                }

                using var bitmap = icon.ToBitmap();
                return FromBitmap(bitmap);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        /// <summary>
        /// A zero handle or a failed conversion from zIEK returns an empty image rather than
        /// throwing.
        /// </summary>
        [zcq.Gca]
        public static KYu FromHIcon(nint hIcon, bool checkForValidHIconHandle = true)
        {
            try
            {
                if (hIcon == IntPtr.Zero)
                {
                    return new KYu(true);
                }

                using var bitmap = QIES.RIEU.zIEK(hIcon, checkForValidHIconHandle);
                if (bitmap is null)
                {
                    return new KYu(true);
                }

                return FromBitmap(bitmap); // create the resulting image by making a full copy of the "internal GDI Bitmap"
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new KYu(true);
            }
        }

        /// <summary>
        /// Backed by _bitmap; only this class can replace it.
        /// </summary>
        public SkiaSharp.SKBitmap? WYJ
        {
            get => _bitmap;
            private set => _bitmap = value;
        }

        /// <summary>
        /// Throwing accessor, used after the uYa guards so a missing bitmap becomes an exception
        /// instead of a null dereference.
        /// </summary>
        public SkiaSharp.SKBitmap HYh()
        {
            return WYJ ?? throw new Exception("SK image not allocated");
        }

        public bool xY3()
        {
            return f6c;
        }

        public void YYi(bool a)
        {
            f6c = a;
        }

        public bool BYZ()
        {
            return WYJ == null;
        }

        /// <summary>
        /// Also counts a bitmap whose native handle is zero as unusable, which BYZ would miss.
        /// </summary>
        public bool PYm()
        {
            return WYJ == null || WYJ.Handle == IntPtr.Zero;
        }

        public bool vY1()
        {
            return WYJ != null;
        }

        /// <summary>
        /// True only for a non-null bitmap with a live native handle; loaders such as FromFileSvg
        /// use it as the success test.
        /// </summary>
        public bool NYp()
        {
            return vY1() && !PYm();
        }

        /// <summary>
        /// Since PYm already returns true for null, this gives the same result as PYm and is the
        /// exact negation of NYp.
        /// </summary>
        public bool uYa()
        {
            return BYZ() || PYm();
        }

        /// <summary>
        /// Returns 0 for a missing bitmap, while yYt throws in that case.
        /// </summary>
        public int Width => WYJ?.Width ?? 0;

        public int yYt()
        {
            return (WYJ ?? throw new Exception("Bitmap was not initialized")).Width;
        }

        /// <summary>
        /// Halves the width in decimal and rounds with Math.Round's default to-even rule. Example:
        /// width 5 gives 2.5 and rounds to 2, width 7 gives 3.5 and rounds to 4, and a null bitmap
        /// gives 0.
        /// </summary>
        public int FYx()
        {
            return (int)Math.Round(((decimal?)((WYJ?.Width)) ?? 0) / 2, 0);
        }

        public int Height => WYJ?.Height ?? 0;

        public int JYP()
        {
            return (WYJ ?? throw new Exception("Bitmap was not initialized")).Height;
        }

        /// <summary>
        /// Same halving and to-even rounding as FYx, applied to the height.
        /// </summary>
        public int bYz()
        {
            return (int)Math.Round(((decimal?)((WYJ?.Height)) ?? 0) / 2, 0);
        }

        /// <summary>
        /// Returns BFSize.Empty for a missing bitmap, whereas b6j throws.
        /// </summary>
        public ElvoRio.BFSize Size =>
            WYJ == null
                ? ElvoRio.BFSize.Empty
                : new ElvoRio.BFSize(WYJ.Width, WYJ.Height);

        public ElvoRio.BFSize b6j()
        {
            if (WYJ == null)
                throw new Exception("Bitmap was not initialized");
            return new ElvoRio.BFSize(WYJ.Width, WYJ.Height);
        }

        /// <summary>
        /// Creates a copy of the current image.
        /// </summary>
        [zcq.Gca]
        public KYu Clone(bool allowDispose = true)
        {
            try
            {
                return CloneTHROWS(allowDispose);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return dYC(true);
            }
        }

        /// <summary>
        /// Creates a copy of the current image.
        /// </summary>
        [zcq.Gca]
        public KYu CloneTHROWS(bool allowDispose = true)
        {
            try
            {
                if (uYa())
                {
                    return dYC(true);
                }

                return FromSKBitmap(HYh().Copy(SkiaSharp.SKColorType.Bgra8888), allowDispose);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("Unable to clone image into new copy.", ex);
            }
        }

        /// <returns>empty string on error</returns>
        [zcq.Gca]
        public string GetHashMd5()
        {
            try
            {
                if (uYa())
                {
                    throw new Exception("Image not set");
                }

                return rIjc.XIjn.GetHashMD5(HYh().Bytes);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        [zcq.Gca]
        public byte[] ToByteArrayAsPngTHROWS()
        {
            try
            {
                return ToByteArrayTHROWS(SkiaSharp.SKEncodedImageFormat.Png, 100);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("ToByteArrayAsPngTHROWS failed", ex);
            }
        }

        [zcq.Gca]
        public byte[] ToByteArrayAsWebpTHROWS()
        {
            try
            {
                return ToByteArrayTHROWS(SkiaSharp.SKEncodedImageFormat.Webp, 100);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("ToByteArrayAsWebpTHROWS failed", ex);
            }
        }

        [zcq.Gca]
        public byte[] ToByteArrayTHROWS(SkiaSharp.SKEncodedImageFormat imageFormat, int quality)
        {
            try
            {
                if (uYa())
                {
                    throw new Exception("Image has not been initialized.");
                }

                using var data = HYh().Encode(imageFormat, quality);
                return data?.ToArray() ?? throw new Exception("Conversion resulted in null.");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("ToByteArrayTHROWS failed", ex);
            }
        }

        [zcq.Gca]
        public System.Drawing.Bitmap ToGdiBitmapTHROWS()
        {
            try
            {
                if (uYa())
                {
                    throw new Exception("Input bitmap NULL");
                }

                using var peekPixmap = HYh().PeekPixels(); // this instead of .Pixels() doesn't copy memeory and its safe since it disposes the pixmap
                // The image wraps the peeked pixels without copying, so it must not outlive
                // peekPixmap.
                using var skiaImage = SkiaSharp.SKImage.FromPixels(peekPixmap);
                return U6d.d66.q6g(skiaImage);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("ToGdiBitmapTHROWS failed", ex);
            }
        }
    }
}
