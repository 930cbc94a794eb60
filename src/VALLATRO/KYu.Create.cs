/*
 * Builds KYu images, each wrapping a SkiaSharp bitmap, from blank dimensions, an existing
 * SKBitmap, a file, base64 text or raw bytes. FromFile and FromBase64String only produce bytes and
 * hand them to FromByteArray, which tries the loaders in a fixed order: SVG rendering, the ICO,
 * Pfim and TIFF branches chosen by the file name's ending, then a general SkiaSharp decode that
 * also corrects orientation. The factory methods catch their own exceptions, log them and return a
 * fresh KYu, or an empty array for TIFF, in place of an image. The two render overrides at the top
 * only resize an already loaded image.
 */
using ElvoRio;
using dITI;
using tImq;
using Pfim;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static ElvoRio.BFPublicEnums;
using VALLATRO;
using System.Collections.Generic;
using System.Linq;
using Topten.RichTextKit;
using GarneNix.Extensions;
namespace VALLATRO
{
    public partial class KYu : FIma, IDisposable
    {
        public override string GnWe() { return AnHh.KnQX(-1342480444); }
        /// <summary>
        /// Combines a decoded constant with the GetHashMd5() result, so the returned string changes
        /// whenever that hash does.
        /// </summary>
        public override string CnWa() { return AnHh.KnQX(-386468034) + GetHashMd5(); }
        [VisibleForTesting]
        public override mIj5.gIjh RenderSvgToBitmapWorkerCoreDONOTUSE(System.Drawing.Size size, out System.Drawing.Size sizeReturnedImage, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
        {
            // The resized copy is a temporary KYu released by the using once its GDI bitmap
            // exists; the reported size is read from that copy, so it reflects whatever Resize
            // produced rather than the requested size.
            try
            {
                using KYu _toptenBitmap = this.Resize(size.ToBFClientToolsBFSize(), ElvoRio.BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip, default, true);
                {
                    sizeReturnedImage = _toptenBitmap.Size.ToSystemDrawingSize();
                    return new mIj5.gIjh(_toptenBitmap.ToGdiBitmapTHROWS(), true);
                }
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(1213164730), AnHh.KnQX(1562776231), 30);
                // On any failure the out size is 0x0 and a gIjh built with no arguments is
                // returned.
                sizeReturnedImage = default;
                return new mIj5.gIjh();
            }
        }
        [VisibleForTesting]
        public override KYu RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(ElvoRio.BFSize size, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
        {
            try
            {
                // Unlike the GDI variant, the resized KYu is returned directly, so the caller owns
                // it and must dispose it.
                return this.Resize(size, ElvoRio.BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip, default, true);
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-1055492775), AnHh.KnQX(10299230), 52);
                // Falls back to a new KYu from dYC() with its default argument.
                return dYC();
            }
        }
        #region CREATE
        private SkiaSharp.SKBitmap _bitmap;
        private bool _isActive;
        public readonly ThreadLocal<bool> B6Y;
        private static KYu _sharedInstance;
        #region Private
        private KYu(bool a)
        {
            this._isActive = true;
            // ThreadLocal values are per thread, so the initializer sets true only for the
            // constructing thread; any other thread reading B6Y sees false until it sets its own
            // value.
            this.B6Y = new ThreadLocal<bool>
            {
                Value = true
            };
            // The flag passed in is the allowDispose value every factory in this file forwards.
            this.YYi(a);
        }

        #region PUBLIC METHODS
        [VisibleForTesting]
        public static KYu dYC(bool a = true) { return new KYu(a); }
        [VisibleForTesting]
        public static KYu FromNewBlankImage(int width, int height, bool allowDispose = true)
        {
            try
            {
                // Sizes below 1 are clamped, so a request for 0 x 50 yields a 1 x 50 bitmap
                // instead of an SKBitmap exception.
                if (width < 1) width = 1;
                if (height < 1) height = 1;
                // New pixels use 32-bit BGRA with premultiplied alpha.
                return new KYu(allowDispose)
                {
                    WYJ = new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(width, height)
                    {
                        ColorType = SkiaSharp.SKColorType.Bgra8888,
                        AlphaType = SkiaSharp.SKAlphaType.Premul,
                    })
                };
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-682972143), AnHh.KnQX(-499668201), 52);
                return new KYu(allowDispose);
            }
        }
        [VisibleForTesting]
        public static KYu FromBase64String(string base64Image, string filenameForLoading, bool autoRotate = true, BFSize? targetSizeForSvgs = null, bool allowDispose = true)
        {
            try
            {
                // A malformed base64 string throws inside the conversion and ends in the catch
                // below, which returns an image-less KYu.
                return FromByteArray(G9H.L9r.ConvertFromBase64StringToByteArrayTHROWS(base64Image), filenameForLoading, autoRotate, targetSizeForSvgs, allowDispose);
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-1187161731), AnHh.KnQX(349889295), 80);
                return new KYu(allowDispose);
            }
        }

        [VisibleForTesting]
        public static KYu FromSKBitmap(SkiaSharp.SKBitmap bitmap, bool allowDispose = true)
        {
            try
            {
                // The caller's SKBitmap reference is handed to WYJ as it is; no new bitmap is made
                // here.
                return new KYu(allowDispose)
                {
                    WYJ = bitmap
                };
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-313058399), AnHh.KnQX(-901094378), 100);
                return new KYu(allowDispose);
            }
        }
        [VisibleForTesting]
        public static KYu FromFile(string filename, bool autoRotate = true, BFSize? targetSizeForSvgs = null, bool allowDispose = true)
        {
            try
            {
                // The same filename drives the format choice inside FromByteArray and is appended
                // to the failure log.
                return FromByteArray(bIcc.lIcn.ReadAllBytesTHROWS(filename), filename, autoRotate, targetSizeForSvgs, allowDispose);
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-826091842) + filename, AnHh.KnQX(619069610), 122);
                return new KYu(allowDispose);
            }
        }
        [VisibleForTesting]
        public static KYu FromByteArray(byte[] data, string filenameForLoading, bool autoRotate = true, BFSize? targetSizeForSvgs = null, bool allowDispose = true)
        {
            try
            {
                // Null or empty input goes straight to the outer catch and returns an image-less
                // KYu.
                if (data == null || data.Length == 0) throw new Exception(AnHh.KnQX(1116110123));
                // An SVG failure is kept here instead of stopping the load, so the other decoders
                // still get a chance; it is rethrown only if they all fail too.
                Exception exForThrowLater = null;
                try
                {
                    bool isSvg = filenameForLoading.EndsWithOrdinalIgnoreCase(AnHh.KnQX(-690984881));
                    // The whole buffer is read as UTF-8 text so that content containing both
                    // markers is treated as SVG even when the file name has another extension.
                    string str = System.Text.Encoding.UTF8.GetString(data);
                    if (qMW.QM4.Contains(str, AnHh.KnQX(-120480108), StringComparison.OrdinalIgnoreCase) && qMW.QM4.Contains(str, AnHh.KnQX(1688795486), StringComparison.OrdinalIgnoreCase)) isSvg = true;
                    if (isSvg)
                    {
                        // Missing or non-positive targets fall back to 1920 x 1080; for example, a
                        // target of 0 x 500 renders at 1920 x 1080 and logs the file name.
                        if (targetSizeForSvgs == null || targetSizeForSvgs.Value.Width <= 0 || targetSizeForSvgs.Value.Height <= 0)
                        {
                            targetSizeForSvgs = new BFSize(1920, 1080);
                            (AnHh.KnQX(-1094984013) + filenameForLoading).Log(BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1358323734), AnHh.KnQX(-1919784019), 162);
                        }
                        var bitmap = TIkc.AIkn.RenderRawSvgDataToBitmapSkia(str, targetSizeForSvgs.Value);
                        // Only the bitmap in WYJ goes into the new KYu; when the NYp() check
                        // fails, the render result is disposed and loading continues with the
                        // other formats.
                        if (bitmap.NYp()) return new KYu(allowDispose) { WYJ = bitmap.WYJ };
                        bitmap.Dispose();
                    }
                }
                catch (Exception ex) { exForThrowLater = ex; }
                if (filenameForLoading.EndsWithOrdinalIgnoreCase(AnHh.KnQX(-1885984053)))
                {
                    // A missing target becomes BFSize.Empty, which FromByteArrayIco replaces with
                    // 64 x 64.
                    var icoRet = FromByteArrayIco(data, filenameForLoading, targetSizeForSvgs ?? BFSize.Empty, allowDispose);
                    if (icoRet.NYp()) return icoRet;
                }
                if (filenameForLoading.EndsWithOrdinalIgnoreCase(AnHh.KnQX(-400747418), AnHh.KnQX(153513472)))
                {
                    var pfimRet = FromByteArrayUsingPfim(data, filenameForLoading, allowDispose);
                    if (pfimRet.NYp()) return pfimRet;
                }
                if (filenameForLoading.EndsWithOrdinalIgnoreCase(AnHh.KnQX(102268257), AnHh.KnQX(-2002755378)))
                {
                    // Only one page is requested; a failed TIFF load returns an empty array, so
                    // control falls through to the SkiaSharp decode.
                    var tiffRet = FromByteArrayTiff(data, filenameForLoading, 1, allowDispose);
                    if (tiffRet.Length > 0) return tiffRet[0];
                }
                try
                {
                    using var imageStream = new System.IO.MemoryStream(data);
                    using var target = new SkiaSharp.SKManagedStream(imageStream);
                    using var codec = SkiaSharp.SKCodec.Create(target);
                    // Tracks whether the decoded bitmap must be disposed here or has been passed
                    // to the returned KYu.
                    bool ownBitmap = true;
                    var bitmap = SkiaSharp.SKBitmap.Decode(codec) ?? throw new Exception(AnHh.KnQX(406445484));
                    try
                    {
                        if (bitmap.Width <= 0 || bitmap.Height <= 0) throw new Exception(AnHh.KnQX(1568974445));
                        // With no rotation wanted, or an upright origin, the decoded bitmap is
                        // returned unchanged and ownership moves to the KYu.
                        if (!autoRotate || codec.EncodedOrigin == SkiaSharp.SKEncodedOrigin.TopLeft)
                        {
                            ownBitmap = false;
                            return new KYu(allowDispose) { WYJ = bitmap };
                        }
                        // Output dimensions start as the source's; the four origins that turn the
                        // image by 90 degrees swap them below.
                        int useWidth = bitmap.Width;
                        int useHeight = bitmap.Height;
                        var encodedOrigin = codec.EncodedOrigin;
                        // The no-op default leaves any origin not listed drawn as decoded.
                        Action<SkiaSharp.SKCanvas> action = (canvas) => { };
                        switch (encodedOrigin)
                        {
                            case SkiaSharp.SKEncodedOrigin.TopRight:
                                action = (canvas) =>
                                {
                                    canvas.Translate(useWidth, 0);
                                    canvas.Scale(-1, 1);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.BottomRight:
                                action = (canvas) =>
                                {
                                    canvas.Translate(useWidth, useHeight);
                                    canvas.RotateDegrees(180);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.BottomLeft:
                                action = (canvas) =>
                                {
                                    canvas.Translate(0, useHeight);
                                    canvas.Scale(1, -1);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.LeftTop:
                                useWidth = bitmap.Height;
                                useHeight = bitmap.Width;
                                action = (canvas) =>
                                {
                                    canvas.Translate(0, useHeight);
                                    canvas.RotateDegrees(-90);
                                    canvas.Translate(useHeight, 0);
                                    canvas.Scale(-1, 1);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.RightTop:
                                useWidth = bitmap.Height;
                                useHeight = bitmap.Width;
                                // Example for a 4000 x 3000 source: the output is 3000 x 4000, the
                                // canvas shifts right by 3000 and turns 90 degrees clockwise, so
                                // source (0,0) lands at (3000,0) and source (4000,3000) at
                                // (0,4000).
                                action = (canvas) =>
                                {
                                    canvas.Translate(useWidth, 0);
                                    canvas.RotateDegrees(90);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.RightBottom:
                                useWidth = bitmap.Height;
                                useHeight = bitmap.Width;
                                action = (canvas) =>
                                {
                                    canvas.Translate(useWidth, 0);
                                    canvas.RotateDegrees(90);
                                    canvas.Translate(useHeight, 0);
                                    canvas.Scale(-1, 1);
                                };
                                break;
                            case SkiaSharp.SKEncodedOrigin.LeftBottom:
                                useWidth = bitmap.Height;
                                useHeight = bitmap.Width;
                                action = (canvas) =>
                                {
                                    canvas.Translate(0, useHeight);
                                    canvas.RotateDegrees(-90);
                                };
                                break;
                        }
                        var newImage = FromNewBlankImage(useWidth, useHeight, allowDispose);
                        // The drawing surface from zYN() is disposed when the try block exits,
                        // after the return value is already chosen.
                        using var c = newImage.zYN();
                        using (var paint = new SkiaSharp.SKPaint { IsAntialias = false, FilterQuality = SkiaSharp.SKFilterQuality.High })
                        {
                            // The transform must be applied before DrawBitmap, because the canvas
                            // matrix only affects drawing done after it is set.
                            action(c.XE3o);
                            c.XE3o.DrawBitmap(bitmap, new SkiaSharp.SKRect(0, 0, bitmap.Width, bitmap.Height), paint);
                            c.XE3o.Flush();
                        }
                        return newImage;
                    }
                    finally
                    {
                        // Frees the decoded source after it has been copied into newImage, or when
                        // an exception escapes; it is skipped when the KYu returned earlier holds
                        // it.
                        if (ownBitmap) bitmap?.Dispose();
                    }
                }
                catch (Exception ex) { $"Tried image loading with SkiaSharp - {Melvorix.ExceptionHelper.Es9(ex, false, true, true)}".Log(BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1415843426), AnHh.KnQX(-1401315215), 322); }
                // Prefers the saved SVG error so the log shows why SVG loading failed; otherwise a
                // generic error is raised, and both reach the outer catch.
                throw exForThrowLater ?? new Exception(AnHh.KnQX(-1256133629));
            }
            catch (Exception ex) { ex.Log(AnHh.KnQX(402846719) + filenameForLoading, AnHh.KnQX(-1063282898), 332); return new KYu(allowDispose); }
        }
        [VisibleForTesting]
        public static KYu FromByteArrayIco(byte[] data, string filenameForLoading, BFSize targetSize, bool allowDispose = true)
        {
            try
            {
                if (data == null || data.Length == 0) throw new Exception(AnHh.KnQX(-596047713));
                // If either dimension is non-positive, both become 64; for example, 0 x 32 becomes
                // 64 x 64.
                if (targetSize.Width <= 0) targetSize = new BFSize(64, 64);
                if (targetSize.Height <= 0) targetSize = new BFSize(64, 64);
                using var stream = new System.IO.MemoryStream(data);
                // System.Drawing.Icon selects the image in the icon closest to the requested size,
                // which need not match it exactly.
                using var sdIcon = new System.Drawing.Icon(stream, targetSize.ToSystemDrawingSize());
                using var sdBitmap = sdIcon.ToBitmap();
                var temp = FromBitmap(sdBitmap);
                if (temp.uYa()) throw new Exception(AnHh.KnQX(unchecked(459886330 + -286999969) ^ 757526490 ^ BnLs.inLf.pn4Q.wn4j));
                // When the icon already has the target size it is returned as is; otherwise it is
                // resized and the intermediate KYu is disposed.
                if (temp.Size == targetSize) return temp;
                var newTemp = temp.Resize(targetSize, ElvoRio.BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip, default, true);
                temp.Dispose();
                return newTemp;
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(-1612190419) + filenameForLoading, AnHh.KnQX(-950020239), 377);
                // The fallback comes from dYC() with its default argument, not from allowDispose.
                return dYC();
            }
        }
        [VisibleForTesting]
        public static KYu[] FromByteArrayTiff(byte[] data, string filenameForLoading, int maxPagesToLoad = 0, bool allowDispose = true)
        {
            try
            {
                if (data == null || data.Length == 0) throw new Exception(AnHh.KnQX(1425135090));
                var toReturn = new List<KYu>();
                using (var tiffStream = new MemoryStream(data))
                {
                    // Each TIFF frame is decoded with its own pixel format kept, then converted
                    // separately.
                    BitmapDecoder decoder = new TiffBitmapDecoder(tiffStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    for (int i = 0; i < decoder.Frames.Count; i++)
                    {
                        // Each frame is re-encoded as PNG so it can go through FromByteArray,
                        // where the generated _PAGE_n.png name keeps it off the ICO, Pfim and TIFF
                        // branches.
                        PngBitmapEncoder encoder = new PngBitmapEncoder();
                        encoder.Frames.Add(decoder.Frames[i]);
                        using MemoryStream ms = new MemoryStream();
                        encoder.Save(ms);
                        // encoder.Save leaves the stream at its end, so the read has to seek back
                        // to the beginning first.
                        byte[] pngData = ms.ReadToEndOfStreamTHROWS(ElvoRio.BFPublicEnums.ReadToEndOfStreamFlagsEnum.SeekToBeginning | ElvoRio.BFPublicEnums.ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength);
                        // A page that fails to load still adds the image-less KYu from
                        // FromByteArray's catch, so list positions match page numbers.
                        toReturn.Add(FromByteArray(pngData, filenameForLoading + $"_PAGE_{i + 1}.png", autoRotate: false, allowDispose: allowDispose));
                        // 0 means no limit; for a five-page TIFF with a limit of 2, only pages 1
                        // and 2 are decoded.
                        if (maxPagesToLoad > 0 && toReturn.Count >= maxPagesToLoad) break;
                    }
                }
                // A TIFF with no frames ends here and returns an empty array through the catch.
                if (toReturn.Count <= 0) throw new Exception(AnHh.KnQX(-1738327241));
                return toReturn.ToArray();
            }
            catch (Exception ex)
            {
                ex.Log(AnHh.KnQX(1109634338) + filenameForLoading, AnHh.KnQX(2120285573), 428);
                return new KYu[] { };
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
