/*
 * Turns SVG data into bitmaps, either System.Drawing bitmaps or VALLATRO.KYu images, and supplies
 * the colour rules used when an SVG's paints are recoloured. The two instance entry points first
 * return a prebuilt bitmap for widths 16, 24 or 32, then look in a static cache keyed by data,
 * size, colour mode and flag, and only then render PnDP() through a worker and store the result.
 * Both workers pass a callback to RenderProcessedSvgDataToDelegateTHROWS and build their output
 * from the SKPicture it receives. The static raw-data helpers first run ProcessRawSvgData on their
 * input. Entry points log failures and return a fallback, an empty value or null, while the
 * workers rethrow wrapped.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using Svg;
using System.Collections.Generic;
using System.IO;
using ElvoRio;

namespace TIkc
{
    public abstract partial class AIkn
    {
        /// <summary>
        /// Returns the icon at the requested size, wrapped in mIj5.gIjh with false, and does not
        /// throw: any failure, including a bad size, is logged and answered with BFResources.DEBUG.
        /// sizeReturnedImage is set to the requested size on both paths, even when a prebuilt
        /// bitmap of another size is returned.
        /// </summary>
        [zcq.Gca]
        public override mIj5.gIjh RenderSvgToBitmapWorkerCoreDONOTUSE(System.Drawing.Size size, out System.Drawing.Size sizeReturnedImage, BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, bool switchToLightIconForDarkTheme)
        {
            var svgDataRepresentedString = "";
            try
            {
                sizeReturnedImage = size;
                // A zero or negative dimension throws here and is caught below, so a 0x16 request
                // yields the DEBUG bitmap rather than an exception.
                if (size.Width <= 0 || size.Height <= 0)
                {
                    throw new Exception("Cannot return icon with given size:" + YMn.vME.ToStringBF(size));
                }

                // Prebuilt bitmaps are chosen by width alone, so a 16x20 request returns DnDz
                // unchanged; a null or disposed one falls through to the cache and render path.
                if (size.Width == 16 && DnDz is not null && GarneNix.Imaging.BitmapExtensions.IsDisposedBF(DnDz) == false)
                {
                    return new mIj5.gIjh(DnDz, false);
                }

                if (size.Width == 24 && XnCl is not null &&
                    GarneNix.Imaging.BitmapExtensions.IsDisposedBF(XnCl) == false)
                {
                    return new mIj5.gIjh(XnCl, false);
                }

                if (size.Width == 32 && DnCI is not null && GarneNix.Imaging.BitmapExtensions.IsDisposedBF(DnCI) == false)
                {
                    return new mIj5.gIjh(DnCI, false);
                }
                // NULL means no override, so the subclass default from onDb() is used; the
                // resolved mode, not the argument, goes into both the key and the render call.
                var svgColourModeToUse = svgColourModeOverride == BFPublicEnums.BFSvgColourModeEnum.NULL
                    ? onDb()
                    : svgColourModeOverride;
                // Key example: if CnWa() gives ic, a 24x24 ControlText request with the flag false
                // gives ic_24x24_ControlText_False, so each size, mode and flag value gets its own
                // entry.
                svgDataRepresentedString =
                    $"{CnWa()}_{size.Width}x{size.Height}_{svgColourModeToUse}_{switchToLightIconForDarkTheme.ToString()}";
                System.Drawing.Bitmap returnBitmap;

                // The same Bitmap object goes to every caller with this key; if any holder has
                // disposed it, the entry is dropped and the bitmap is rendered again below.
                if (svgBitmapCache.TryGetValue(svgDataRepresentedString, out returnBitmap) && returnBitmap is not null)
                {
                    if (GarneNix.Imaging.BitmapExtensions.IsDisposedBF(returnBitmap) == false)
                    {
                        return new mIj5.gIjh(returnBitmap, false);
                    }
                    svgBitmapCache.TryRemove(svgDataRepresentedString, out _);
                    dITI.wITl.VITc("Removed disposed bitmap from svg cache: " + svgDataRepresentedString, null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }

                // renderWatch is created just before rendering and read after it; a reading of 50
                // or less logs at detailed level, anything above logs a warning with the same key.
                var renderWatch = new pI31.fI3k(true, "");
                // Renders the subclass's own SVG data with no replacement list and CnCj() as the
                // override flag; a failure throws into the catch below, so nothing is cached for
                // it.
                returnBitmap = RenderProcessedSvgDataToBitmapWorkerDONOTUSE_THROWS(PnDP(), size, false, svgColourModeToUse, null, CnCj());
                // If another thread stored this key first, TryAdd leaves that entry in place and
                // this bitmap is returned without being stored.
                svgBitmapCache.TryAdd(svgDataRepresentedString, returnBitmap);
                if (renderWatch.UIil() <= 50L)
                {
                    dITI.wITl.VITc($"Svg rendered in {renderWatch.WIid()} for {GnWe()}: {svgDataRepresentedString}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                }
                else
                {
                    dITI.wITl.VITc($"Svg rendering was slow ({renderWatch.WIid()}) for {GnWe()}: {svgDataRepresentedString}", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                return new mIj5.gIjh(returnBitmap, false);
            }
            catch (Exception ex)
            {
                // The fallback is not cached, so the next call with the same arguments tries to
                // render again.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                sizeReturnedImage = size;
                return new mIj5.gIjh(BFResources.BFResources.DEBUG, false);
            }
        }
        
        /// <summary>
        /// Same flow as the System.Drawing version, but results come from a separate cache of
        /// VALLATRO.KYu images, prebuilt bitmaps are wrapped with KYu.FromBitmap on each call, and
        /// the fallback is KYu.FromBitmap of BFResources.DEBUG.
        /// </summary>
        [zcq.Gca]
        public override VALLATRO.KYu RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(ElvoRio.BFSize size, BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride, bool switchToLightIconForDarkTheme)
        {
            var svgDataRepresentedString = "";
            try
            {
                if (size.Width <= 0 || size.Height <= 0)
                {
                    throw new Exception("Cannot return icon with given size:" + size.ToString());
                }

                if (size.Width == 16 && DnDz is not null && GarneNix.Imaging.BitmapExtensions.IsDisposedBF(DnDz) == false)
                {
                    return VALLATRO.KYu.FromBitmap(DnDz);
                }

                if (size.Width == 24 && XnCl is not null && GarneNix.Imaging.BitmapExtensions.IsDisposedBF(XnCl) == false)
                {
                    return VALLATRO.KYu.FromBitmap(XnCl);
                }

                if (size.Width == 32 && DnCI is not null && GarneNix.Imaging.BitmapExtensions.IsDisposedBF(DnCI) == false)
                {
                    return VALLATRO.KYu.FromBitmap(DnCI);
                }
                var svgColourModeToUse = svgColourModeOverride == BFPublicEnums.BFSvgColourModeEnum.NULL
                    ? onDb()
                    : svgColourModeOverride;
                svgDataRepresentedString =
                    $"{CnWa()}_{size.Width}x{size.Height}_{svgColourModeToUse}_{switchToLightIconForDarkTheme.ToString()}";
                VALLATRO.KYu returnSKBitmap;
                // Here a cached image counts as usable only when NYp() is true rather than by
                // IsDisposedBF; a false result drops the entry and renders again.
                if (svgSkiaBitmapCache.TryGetValue(svgDataRepresentedString, out returnSKBitmap) && returnSKBitmap is not null)
                {
                    if (returnSKBitmap.NYp())
                    {
                        return returnSKBitmap;
                    }
                    svgSkiaBitmapCache.TryRemove(svgDataRepresentedString, out _);
                    dITI.wITl.VITc("Removed invalid bitmap from svg cache: " + svgDataRepresentedString, null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }

                var renderWatch = new pI31.fI3k(true, "");
                // Same inputs as the System.Drawing path, but the size stays a BFSize and goes to
                // the Skia worker as it is.
                returnSKBitmap = RenderProcessedSvgDataToBitmapSkiaWorkerTHROWS(PnDP(), size, false,
                    svgColourModeToUse, null, CnCj());
                svgSkiaBitmapCache.TryAdd(svgDataRepresentedString, returnSKBitmap);
                if (renderWatch.UIil() <= 50L)
                {
                    dITI.wITl.VITc($"Svg rendered in {renderWatch.WIid()} for {GnWe()}: {svgDataRepresentedString}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                }
                else
                {
                    dITI.wITl.VITc($"Svg rendering was slow ({renderWatch.WIid()}) for {GnWe()}: {svgDataRepresentedString}", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                return returnSKBitmap;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return VALLATRO.KYu.FromBitmap(BFResources.BFResources.DEBUG);
            }
        }

        /// <summary>
        /// Has three outcomes: null, empty or whitespace input gives a zero-length array, success
        /// gives PNG bytes, and any failure in processing, rendering or encoding is logged and
        /// gives null. No recolouring is asked for: mode NULL, no list, override flag false.
        /// </summary>
        [zcq.Gca]
        public static byte[] RenderRawSvgDataToPng(string svgDataRaw, System.Drawing.Size size,
            bool adjustSizeToFitSvgBounds = false)
        {
            var numArray = new byte[0];
            try
            {
                if (string.IsNullOrWhiteSpace(svgDataRaw))
                {
                    return numArray;
                }
                // The intermediate bitmap lives only inside the using block and is disposed once
                // it has been encoded to PNG.
                using (var bitmap = RenderProcessedSvgDataToBitmapWorkerDONOTUSE_THROWS(aIks.uIkf.ProcessRawSvgData("qAa4ZgRYdhKdaBz99igk2Q3TS767imnz7zd4H8zDncCAAH1m43C8WLfEP7YUggy6Z7zoRNsoxKtGxRNJ04fMti6CIJzFIwVBy2ejiBJaWFM122MPePNogedd7Bok4qPGhCAxMaWiKI44O63GLT00MEdWFH1WZQU9M3tOAwPeqQ5v16QYlx0ww4c0SGgTpu6CYmdes2mZWuULYRPKRaOOW9kKAEUtTdnkrWiyK06fMKR6O5T7XDlo2fU2QgKzxeLOVFP3M7J7DbcGoAMXcxaKDLrdYkxAEx0ROGLe7k1c3EiLcMi11hCBosuvmQR8nKollnpcHykHl5nD7LhPUdHg", svgDataRaw), size, adjustSizeToFitSvgBounds, BFPublicEnums.BFSvgColourModeEnum.NULL, null, false))
                {
                    return QIES.RIEU.SaveBitmapAsByteArrayPNG(bitmap);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return null;
        }

        /// <summary>
        /// Parses the text with Svg.Skia and accepts it only if a picture and a model are produced
        /// and the model's cull rectangle has width and height above zero. Each failed check
        /// throws, and the catch logs it and returns false, so an SVG whose bounds are 0 wide
        /// returns false. The parsed picture is disposed before returning, so nothing is kept.
        /// </summary>
        [zcq.Gca]
        public static bool IsSvgDataValid(string svgDataRaw)
        {
            try
            {
                using (var skSvg = new Svg.Skia.SKSvg())
                {
                    using (var picture = skSvg.FromSvg(svgDataRaw))
                    {
                        if (picture is null)
                        {
                            throw new Exception("1852094348 picture (SKPicture) is null. This indicates the SVG file could not be read");
                        }
                        if (skSvg.Model is null)
                        {
                            throw new Exception("1888094399 model is null. This should not happen if SKPicture is properly created");
                        }
                        var cullRect = skSvg.Model.CullRect;
                        // Written as !(x > 0) so that a NaN width also fails, since every
                        // comparison with NaN is false.
                        if (!(cullRect.Width > 0f))
                        {
                            throw new Exception("1916094417 width or height of Svg is <=0.");
                        }
                        cullRect = skSvg.Model.CullRect;

                        if (!(cullRect.Height > 0f))
                        {
                            throw new Exception("1916094417 width or height of Svg is <=0.");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return false;
        }

        /// <summary>
        /// Picks the new colour for one SVG paint, keeping the paint's own alpha on every branch
        /// that recolours. With no list, the mode's colour is used. With a list, the first entry
        /// whose ColourBefore matches on R, G and B wins, with alpha ignored: a paint (64,255,0,0)
        /// meeting a red-to-blue entry becomes (64,0,0,255).
        /// </summary>
        [zcq.Gca]
        private static System.Drawing.Color GetCurrentReplacementColour(BFPublicEnums.BFSvgColourModeEnum svgColourMode,
            SvgColourServer svgColourServer,
            List<(System.Drawing.Color ColourBefore, System.Drawing.Color ColourAfter)> coloursToReplace,
            bool allowColourOverrideFromImageSvg)
        {
            if (coloursToReplace is null)
            {
                // allowColourOverrideFromImageSvg arrives in the callee as
                // isMainProcessWindowRelated, where only the NaturalColours case reads it.
                var currentReplacementColourAlwaysOverride = GetCurrentReplacementColourAlwaysOverride(svgColourMode, allowColourOverrideFromImageSvg);
                var mainAlpha = svgColourServer.Colour.A;
                return System.Drawing.Color.FromArgb(mainAlpha,currentReplacementColourAlwaysOverride.R,currentReplacementColourAlwaysOverride.G,currentReplacementColourAlwaysOverride.B);
            }

            foreach (var valueTuple in coloursToReplace)
            {
                var tempTupleData = valueTuple;
                if (svgColourServer.Colour.R == tempTupleData.ColourBefore.R &&
                    svgColourServer.Colour.G == tempTupleData.ColourBefore.G &&
                    svgColourServer.Colour.B == tempTupleData.ColourBefore.B)
                {
                    //hit replacement in CacheOfColours
                    return System.Drawing.Color.FromArgb(svgColourServer.Colour.A, tempTupleData.ColourAfter.R,
                        tempTupleData.ColourAfter.G, tempTupleData.ColourAfter.B);
                }
            }
            // Only a NULL mode lets an unmatched colour through unchanged; with Black, an
            // unmatched paint of alpha 128 becomes (128,0,0,0).
            if (svgColourMode != BFPublicEnums.BFSvgColourModeEnum.NULL)
            {
                var currentReplacementColourAlwaysOverride = GetCurrentReplacementColourAlwaysOverride(svgColourMode, allowColourOverrideFromImageSvg);
                var mainAlpha = svgColourServer.Colour.A;
                return System.Drawing.Color.FromArgb(mainAlpha,currentReplacementColourAlwaysOverride.R,currentReplacementColourAlwaysOverride.G,currentReplacementColourAlwaysOverride.B);
            }
            return svgColourServer.Colour;
        }

        /// <summary>
        /// Maps a colour mode to a fixed or theme-dependent colour. The ControlText, Background and
        /// Border families call FWD, BW0 and tW9 on kW4.DWL with three flags: the first is false
        /// only for the Disabled member, the second true only for Pressed, the third true only for
        /// Hovered; ControlTextLink uses GWC instead. Any mode not listed throws, with the mode
        /// name appended to the message.
        /// </summary>
        [zcq.Gca]
        private static System.Drawing.Color GetCurrentReplacementColourAlwaysOverride(BFPublicEnums.BFSvgColourModeEnum svgColourMode, bool isMainProcessWindowRelated)
        {
            switch (svgColourMode)
            {
                case BFPublicEnums.BFSvgColourModeEnum.ControlText:
                    return kW4.DWL.FWD(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.ControlTextLink:
                    return kW4.DWL.GWC(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.ControlTextHovered:
                    return kW4.DWL.FWD(true, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.ControlTextPressed:
                    return kW4.DWL.FWD(true, true, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.ControlTextDisabled:
                    return kW4.DWL.FWD(false, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.Background:
                    return kW4.DWL.BW0(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BackgroundHovered:
                    return kW4.DWL.BW0(true, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BackgroundPressed:
                    return kW4.DWL.BW0(true, true, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BackgroundDisabled:
                    return kW4.DWL.BW0(false, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.Border:
                    return kW4.DWL.tW9(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BorderHovered:
                    return kW4.DWL.tW9(true, false, true, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BorderPressed:
                    return kW4.DWL.tW9(true, true, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.BorderDisabled:
                    return kW4.DWL.tW9(false, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                case BFPublicEnums.BFSvgColourModeEnum.NULL:
                    return System.Drawing.Color.Transparent;
                case BFPublicEnums.BFSvgColourModeEnum.NaturalColours:
                    if (isMainProcessWindowRelated &&
                        kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == BFPublicEnums.BFColourControlsThemeEnum.Dark)
                    {
                        return System.Drawing.Color.White;
                    }
                    return System.Drawing.Color.Transparent;
                case BFPublicEnums.BFSvgColourModeEnum.Black:
                    return System.Drawing.Color.Black;
                case BFPublicEnums.BFSvgColourModeEnum.White:
                    return System.Drawing.Color.White;
                case BFPublicEnums.BFSvgColourModeEnum.Grey:
                    return System.Drawing.Color.FromArgb(255, 75, 75, 75);
                case BFPublicEnums.BFSvgColourModeEnum.Brown:
                    return System.Drawing.Color.FromArgb(255, 196, 164, 132);
                case BFPublicEnums.BFSvgColourModeEnum.BFBlue:
                    // BFBlue depends on the detected theme alone, not on the flag: a dark theme
                    // gives white, any other gives uWi().
                    if (kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == BFPublicEnums.BFColourControlsThemeEnum.Dark)
                    {
                        return System.Drawing.Color.White;
                    }
                    return kW4.DWL.uWi();
                case BFPublicEnums.BFSvgColourModeEnum.BFRed:
                    return kW4.DWL.kW1();
                case BFPublicEnums.BFSvgColourModeEnum.BFGreen:
                    return kW4.DWL.DWZ();
				case BFPublicEnums.BFSvgColourModeEnum.BFYellow:
                    return kW4.DWL.FWm();
				default:
                    throw new Exception("177694237" + svgColourMode);
            }
        }

        /// <summary>
        /// Renders processed SVG data to a System.Drawing bitmap of the requested size by passing a
        /// callback to RenderProcessedSvgDataToDelegateTHROWS, together with the size converted by
        /// YMn.vME.NMc and the colour settings. The callback stores its result in reBitmap. If that
        /// stays null, or anything throws, the error is logged and rethrown wrapped, so callers
        /// must catch.
        /// </summary>
        [zcq.Gca]
        public static System.Drawing.Bitmap RenderProcessedSvgDataToBitmapWorkerDONOTUSE_THROWS(string svgDataProcessed,
            System.Drawing.Size size, bool adjustSizeToFitSvgBounds, BFPublicEnums.BFSvgColourModeEnum svgColourMode,
            List<(System.Drawing.Color ColourBefore, System.Drawing.Color ColourAfter)> coloursToReplace,
            bool allowColourOverrideFromImageSvg)
        {
            System.Drawing.Bitmap reBitmap = null;
            try
            {
                RenderProcessedSvgDataToDelegateTHROWS(delegate(SkiaSharp.SKPicture skPicture, float multToUse, string svgDataUsed)
                    {
                        // A null picture yields a fully transparent bitmap of the requested size
                        // instead of an error.
                        if (skPicture is null)
                        {
                            reBitmap = QIES.RIEU.GetBitmapFromColour(size.Width, size.Height, System.Drawing.Color.Transparent, "Blank svg bitmap");
                            return;
                        }
                        System.Drawing.Bitmap bitmap = null;
                        // Left open on success: a Bitmap read from a stream needs the stream for
                        // as long as the bitmap exists.
                        var memoryStream = new MemoryStream();
                        try
                        {
                            using (var colourSpace = SkiaSharp.SKColorSpace.CreateSrgb())
                            {
                                // Encodes the picture scaled by multToUse on both axes to PNG at
                                // quality 100, as unpremultiplied BGRA in sRGB over an empty
                                // background; a false return aborts.
                                if (!Svg.Skia.SKPictureExtensions.ToImage(skPicture, memoryStream, SkiaSharp.SKColor.Empty, SkiaSharp.SKEncodedImageFormat.Png, 100, multToUse, multToUse, SkiaSharp.SKColorType.Bgra8888, SkiaSharp.SKAlphaType.Unpremul, colourSpace))
                                {
                                    throw new Exception("Svg picture could not be converted to an image.");
                                }
                                // Encoding leaves the position at the end; rewinding lets the
                                // Bitmap constructor read from the first byte.
                                memoryStream.Seek(0L, SeekOrigin.Begin);
                                bitmap = new System.Drawing.Bitmap(memoryStream, false);
                                // When the scaled result differs from the requested size, it is
                                // resized to that size, centred on transparency, and the unresized
                                // bitmap is disposed.
                                if (bitmap.Size != size)
                                {
                                    var bitmap2 = QIES.RIEU.ResizeImageTHROWS(false, "", bitmap, System.Drawing.Color.Transparent, BFPublicEnums.BFImageColourModeEnum.Normal, size, BFPublicEnums.BFImageResizeModeEnum.Centre, false, true);
                                    bitmap.Dispose();
                                    bitmap = bitmap2;
                                }
                            }
                        }
                        finally
                        {
                            // bitmap is still null here when the PNG could not be produced or
                            // decoded, so the stream is released and the failure is reported as
                            // bitmap creation.
                            if (bitmap is null)
                            {
                                memoryStream.Dispose();
                                throw new Exception("Svg bitmap could not be created.");
                            }
                        }
                        reBitmap = bitmap;
                }, svgDataProcessed, YMn.vME.NMc(size), adjustSizeToFitSvgBounds, svgColourMode, coloursToReplace, allowColourOverrideFromImageSvg);
                // reBitmap stays null if the callback was not run through to its end.
                return reBitmap ?? throw new Exception("1336094540 outBitmap is null.");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // The original exception is kept as InnerException under a fixed numeric message.
                throw new Exception("1368094558", ex);
            }
        }

        /// <summary>
        /// Returns null both for null, empty or whitespace input and for any failure, which is
        /// logged; otherwise a freshly rendered bitmap that is placed in neither cache, drawn with
        /// no recolouring.
        /// </summary>
        [zcq.Gca]
        public static System.Drawing.Bitmap RenderRawSvgDataToBitmap(string svgDataRaw, System.Drawing.Size size,
            bool adjustSizeToFitSvgBounds = false)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(svgDataRaw))
                {
                    return
                        RenderProcessedSvgDataToBitmapWorkerDONOTUSE_THROWS(aIks.uIkf.ProcessRawSvgData("AY9xxbBCdCHb9sF74GwJKd4pSK957BP722jef5il0muy4618Hv7llU0cOxOchzrQIEtY7cjmkNJ2rmMgdwgdmNAoL1x1UmcYsDB1424qNWNAJR3PcP8DgpE6MAJ0TVBKsfKRq7II280HgIyhq77LmL068qMSQuumqJvLhLkRXby8Y4oGeKqFeu0s8vGlnEAwJLCw8IVxhJDBLNQzrfUJfVPfm4p31rNIb0UASQ12jkcF7pumJBzg2W4WXSBM9sGBbofsKY4h8h8LsHT6pMPbVghzBGFqiDIQUy5BX69efwlB", svgDataRaw), size, adjustSizeToFitSvgBounds, BFPublicEnums.BFSvgColourModeEnum.NULL, null, false);
                }
                return null;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return null;
        }
        
        /// <summary>
        /// Skia counterpart of the System.Drawing worker: the callback renders the picture straight
        /// to an SKBitmap, premultiplied BGRA in sRGB scaled by multToUse, and wraps it in KYu
        /// without a PNG round trip. A null picture gives a new blank image of the requested size.
        /// Failures are logged and rethrown wrapped.
        /// </summary>
        [zcq.Gca]
        private static VALLATRO.KYu RenderProcessedSvgDataToBitmapSkiaWorkerTHROWS(string svgDataProcessed, ElvoRio.BFSize size, bool adjustSizeToFitSvgBounds, BFPublicEnums.BFSvgColourModeEnum svgColourMode, List<(System.Drawing.Color ColourBefore, System.Drawing.Color ColourAfter)> coloursToReplace, bool allowColourOverrideFromImageSvg)
        {
            VALLATRO.KYu nkbitmap = null;
            try
            {
                RenderProcessedSvgDataToDelegateTHROWS(delegate(SkiaSharp.SKPicture skPicture, float multToUse, string svgDataUsed)
                {
                    if (skPicture is null)
                    {
                        nkbitmap = VALLATRO.KYu.FromNewBlankImage(size.Width, size.Height, true);
                        return;
                    }
                    using (var colourSpace = SkiaSharp.SKColorSpace.CreateSrgb())
                    {
                        var skBitmap = Svg.Skia.SKPictureExtensions.ToBitmap(skPicture, SkiaSharp.SKColor.Empty, multToUse, multToUse, SkiaSharp.SKColorType.Bgra8888, SkiaSharp.SKAlphaType.Premul, colourSpace);
                        if (skBitmap is null)
                        {
                            throw new Exception("Svg picture could not be converted to a bitmap.");
                        }
                        var bitmap = VALLATRO.KYu.FromSKBitmap(skBitmap, false);
                        // A size mismatch is resized with FitBestMaintainNoClip; if the resized
                        // image fails NYp(), the original unresized image is kept, so the result
                        // can differ from the requested size.
                        if (bitmap.Size != size)
                        {
                            var resizedBitmap = bitmap.Resize(size, BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainNoClip, default(SkiaSharp.SKColor?), false);
                            if (resizedBitmap.NYp())
                            {
                                bitmap.Dispose();
                                bitmap = resizedBitmap;
                            }
                        }
                        nkbitmap = bitmap;
                    }
                }, svgDataProcessed, size, adjustSizeToFitSvgBounds, svgColourMode, coloursToReplace, allowColourOverrideFromImageSvg);
                return nkbitmap ?? throw new Exception("nkbitmap is null.");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("1456094750", ex);
            }
        }

        /// <summary>
        /// Unlike the System.Drawing helper, this accepts a colour mode and replacement list. Blank
        /// input and any failure both return KYu.dYC(true), failures after being logged.
        /// </summary>
        [zcq.Gca]
        public static VALLATRO.KYu RenderRawSvgDataToBitmapSkia(string svgDataRaw, ElvoRio.BFSize size,
            bool adjustSizeToFitSvgBounds = false,
            BFPublicEnums.BFSvgColourModeEnum svgColourMode = BFPublicEnums.BFSvgColourModeEnum.NULL,
            List<(System.Drawing.Color ColourBefore, System.Drawing.Color
                ColourAfter)>
                coloursToReplace = null)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(svgDataRaw))
                {
                    return RenderProcessedSvgDataToBitmapSkiaWorkerTHROWS(aIks.uIkf.ProcessRawSvgData("33umU6FKOId5RTrFFmoIOoJWSV617F4tf65c1N07pqXmV69TEerGIdYXheiYjru7SH1NpnWDv7CRWRlKaRq2h001kSNZ6t49ioD1E9q6YaVxmnQdD6v8qmEVU6R34uP8FRP7iO033xQWR2AitIX2dsjP5Dg2WUXQPp4Ddtqbhz4RO00iEEcEcXgc36EECkW39QWwBryURJsGnuRdLSK6rBmcSDPO2t6pJzSU9cSYEi9yxmXfT0BHkeKEyrg2uIPvAeNJzEqoNTHyQO1OIKh0b8PKcmyGDtvWTg9xhNHPKNfDl706Ar1T55qlMlOT6vXndxG0Ki2DD9kgs05vt4E1HIktrUR", svgDataRaw), size, adjustSizeToFitSvgBounds, svgColourMode, coloursToReplace, false);
                }
                return VALLATRO.KYu.dYC(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return VALLATRO.KYu.dYC(true);
        }
    }
}
