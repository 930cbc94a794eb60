/*
 * Turns raw image bytes into a GDI+ Bitmap, and finds the icon that the taskbar would show for a
 * window. LoadBitmapFromDataTHROWS tries SVG rendering, then the Bitmap stream constructor, then a
 * VALLATRO.KYu decoder, and reaches a WIC loader only from its general catch block.
 * GetPinnedTaskbarIcon fills in a missing process id, path or app id and then calls
 * GetPinnedTaskbarIconWorker. The worker tries the window icon, a universal app icon, shortcut
 * links matched by app id or by target path and arguments, and a link named by the process's PEB
 * app id, stopping at the first bitmap. The cacheLinks collection is handed down to
 * lIcn.GetAllLinks, and matchMethod names the step that produced the result.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using qMW;
using bIcc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace QIES
{

    public static partial class RIEU
    {

        /// <summary>
        /// Returns a new Bitmap that the caller owns and must dispose, or throws; it never returns
        /// null, because every path without a bitmap ends in a throw or in the WIC loader.
        /// </summary>
        [zcq.Gca]
        // Primary function for loading and processing images from byte data
        // Supports SVG rendering and standard formats (PNG, JPG, etc.)
        // Handles errors with multiple fallback methods including WIC
        public static Bitmap LoadBitmapFromDataTHROWS(byte[] data, bool autoRotate = true, string filenameForProcessing = null, BFImageEmbeddedColourDataModeEnum embeddedColourDataMode = BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, Size? targetSizeForSvgs = null)
        {
            // The outer catches turn GDI+ failures into one invalid-image exception, while any
            // other failure may still reach the WIC fallback.
            try
            {
                // Validate input
                if (data == null || data.Length == 0)
                {
                    // This is not thrown straight to the caller: it is caught by the general catch
                    // below, logged and compared with a fixed message there.
                    throw new Exception(InH5.AnHh.KnQX(263086578 ^ 649965893 ^ BnLs.inLf.pn4Q.jn4w));
                }

                // Try multiple loading methods in order of preference
                Bitmap bmp = null;
                // Holds only the most recent failure: a Bitmap constructor error replaces an SVG
                // error, and decoder errors are never stored.
                Exception originalEx = null;

                // SVG errors are kept in originalEx instead of being thrown, so the raster loaders
                // still get their turn.
                try
                {
                    // Try to load as SVG first if needed
                    bool isSvg = (filenameForProcessing != null && filenameForProcessing.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1136824777 ^ -461017729 ^ BnLs.inLf.pn4Q.XnLw)));

                    // If not determined from filename, try to detect SVG by content
                    string contentStr = Encoding.UTF8.GetString(data);
                    // The whole buffer is decoded as UTF-8 for every input, binary formats
                    // included, and both checks must pass. Content detection can mark data as SVG
                    // when the filename did not, but it never clears a filename match.
                    if (contentStr.tMB(InH5.AnHh.KnQX(2128409294 ^ 1670737969 ^ BnLs.inLf.pn4Q.Ln4p)) && contentStr.tMB(InH5.AnHh.KnQX(2134716651 << 6 ^ -361037281 ^ BnLs.inLf.pn4Q.YnLz)))
                    {
                        isSvg = true;
                    }

                    // Process SVG content
                    if (isSvg)
                    {
                        // Provide default target size if not specified
                        if (!targetSizeForSvgs.HasValue || targetSizeForSvgs.Value.Width <= 0 || targetSizeForSvgs.Value.Height <= 0)
                        {
                            // The defaulted size stays in targetSizeForSvgs, so if SVG rendering
                            // fails, the VALLATRO decoder below also receives 1920x1080 instead of
                            // BFSize.Empty.
                            targetSizeForSvgs = new Size(1920, 1080);
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-853022577 ^ -363918148 ^ BnLs.inLf.pn4Q.wn4j) + filenameForProcessing, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                        }
                        // Attempt to render SVG
                        bmp = TIkc.AIkn.RenderRawSvgDataToBitmap(contentStr, targetSizeForSvgs.Value, false);
                    }
                }
                catch (Exception ex)
                {
                    // A render that returns null without throwing leaves originalEx unchanged and
                    // also falls through to the raster loaders.
                    originalEx = ex;
                }

                // Try loading with System.Drawing.Bitmap constructor if first method failed
                if (bmp == null)
                {
                    // On success the stream is deliberately left open, because a GDI+ Bitmap built
                    // from a stream needs that stream for its whole lifetime.
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream(data);
                        // Modification to handle embeddedColourDataMode
                        if (embeddedColourDataMode == BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData && !tImF.GImg.xIm3.PnDx())
                        {
                            // Embedded colour data is used only when the mode asks for it and the
                            // tImF.GImg.xIm3.PnDx() check is false; otherwise the second
                            // constructor runs.
                            bmp = new Bitmap(ms, true); // useEmbeddedColorManagement = true
                        }
                        else
                        {
                            bmp = new Bitmap(ms, false); // useEmbeddedColorManagement = false
                        }
                    }
                    catch (Exception ex1)
                    {
                        // For corrupt raster data the Bitmap constructor typically throws
                        // ArgumentException, and that becomes the exception thrown later if the
                        // next decoder also fails.
                        originalEx = ex1;
                    }
                    finally
                    {
                        // Only dispose if we failed
                        if (bmp == null)
                        {
                            ms?.Dispose();
                            ms = null;
                        }
                    }
                }

                // Try the additional decoder if previous methods failed
                if (bmp == null)
                {
                    try
                    {
                        // Third attempt. The filename is passed as an empty string when null, and
                        // the SVG size is converted with YMn.vME.NMc only when one exists.
                        using (VALLATRO.KYu peImage =
                                   VALLATRO.KYu.FromByteArray(data,
                                       filenameForProcessing ?? "", true,
                                       targetSizeForSvgs.HasValue
                                           ? YMn.vME.NMc(targetSizeForSvgs.Value)
                                           : BFSize.Empty, true))
                        {
                            // Convert to a GDI bitmap
                            bmp = peImage.ToGdiBitmapTHROWS();
                        }
                    }
                    catch (Exception exUnHandled)
                    {
                        // Failures here are logged as a warning but not kept, so the exception
                        // thrown later comes from an earlier stage.
                        dITI.wITl.VITc(
                            InH5.AnHh.KnQX(~1619615880 ^ -354921200 ^ BnLs.inLf.pn4Q.RnLJ) + Melvorix.ExceptionHelper.Es9(exUnHandled, false, true, true, 0),
                            null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                    }
                }

                // Check if all methods failed
                if (bmp == null)
                {
                    // Both throws land in the catches below. For corrupt bytes: the constructor's
                    // ArgumentException is rethrown here, the general catch logs it, and WIC gets
                    // the data unless the message matches the fixed string.
                    if (originalEx == null)
                        throw new Exception(InH5.AnHh.KnQX(1640334930 ^ 347887110 ^ BnLs.inLf.pn4Q.cn4i));
                    else
                        throw originalEx;
                }

                // Apply rotation if needed
                if (autoRotate)
                    ProcessImageRotationWORKER(bmp, "");

                // Rotation, when requested, is applied to this same instance before it is
                // returned.
                return bmp;
            }
            catch (ExternalException _ex_1)
            {
                // ExternalException, the GDI+ error type, is rethrown as an invalid-image
                // exception. The text is localised when the resource lookup chain is available,
                // with the inner exception kept, and no WIC attempt follows.
                dITI.wITl.VITc(InH5.AnHh.KnQX(2134716651 << 6 ^ -2076864699 ^ BnLs.inLf.pn4Q.Bn4X), _ex_1, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception(zIfU.BFData.TIsX?.bIs1()?.OIdD(ijx.Vj8.Key.Words_InvalidImageFile) ?? InH5.AnHh.KnQX(1747777553 ^ 986988458 ^ BnLs.inLf.pn4Q.Wn4R), _ex_1);
            }
            catch (OutOfMemoryException _ex_2)
            {
                // GDI+ raises OutOfMemoryException for formats it cannot decode, so this is
                // treated as an invalid image as well, not as a memory condition.
                dITI.wITl.VITc(InH5.AnHh.KnQX(~-1843635351 ^ 1586900198 ^ BnLs.inLf.pn4Q.VnWg), _ex_2, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception(zIfU.BFData.TIsX?.bIs1()?.OIdD(ijx.Vj8.Key.Words_InvalidImageFile) ?? InH5.AnHh.KnQX(-189008690 ^ -1505545355 ^ BnLs.inLf.pn4Q.Wn4R), _ex_2);
            }
            catch (Exception _ex_3)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1491047622 ^ -135142833 ^ BnLs.inLf.pn4Q.UnWX), _ex_3, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // Only a message equal to this fixed string stops the WIC attempt; any other
                // failure, including the empty-input exception unless its message matches, goes on
                // to WIC.
                if (_ex_3.Message.EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(282449369 ^ 934809380 ^ BnLs.inLf.pn4Q.wn4j)))
                    throw new Exception(zIfU.BFData.TIsX?.bIs1()?.OIdD(ijx.Vj8.Key.Words_InvalidImageFile) ?? InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 111371055 ^ BnLs.inLf.pn4Q.Fn4V), _ex_3);

                // Final fallback - try Windows Imaging Component
                return Sfy.WicImageLoader.LoadImageWithWicTHROWS(data);
            }
        }

        /// <summary>
        /// Returns the pinned icon bitmap, or null. shortcutPath is always the resolved process
        /// path, not the path of a link file. The flag tells the caller to use the window icon
        /// instead when the result is null. Any exception is logged, and it clears all outputs and
        /// returns null.
        /// </summary>
        [zcq.Gca]
        // Resolves the taskbar icon of a window's application
        // Returns the shortcut path, arguments and the method used to match it
        public static Bitmap GetPinnedTaskbarIcon(zIfU.BFData bfData, IntPtr windowHandle, int targetSize, uint processId, string processPath, string processArgs, string windowAppId, string universalAppId, oQr.zQg<string, List<string>> cacheLinks, out string shortcutPath,
          out string shortcutArgs, out string matchMethod, out bool useWindowIconIfReturnIsNull)
        {
            try
            {

                // Zero means the caller did not know the process, so it is looked up from the
                // window handle and universalAppId.
                if (processId == 0)
                {
                    processId = aIRq.lIRa.GetProcessIdByWindowHandle(bfData, windowHandle, universalAppId, out uint _, true, default(aIRq.lIRa.tEwG));
                }

                // processPath must not be null here; an empty string is the marker for "resolve
                // from the window".
                if (processPath.Length == 0)
                {
                    processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, default(aIRq.lIRa.tEwG));
                }

                // Resolved from the now-known processId, so the processId lookup above must run
                // first.
                if (windowAppId.Length == 0)
                {
                    windowAppId = bfData.wIsi().GetProcessAppIdFromIAppResolver(processId);
                }

                #region --- GetPinnedTaskbarIcon ------ -------------------------

                // The first pass matches links by path and arguments using processArgs, with
                // Chrome app windows ignored and link arguments looked up.
                Bitmap _bmp = GetPinnedTaskbarIconWorker(bfData, windowHandle, targetSize, processPath, processArgs, windowAppId, universalAppId, true, cacheLinks, out shortcutArgs, out matchMethod, true);
                // Set after the worker call so that it holds any path resolved above.
                shortcutPath = processPath;
                useWindowIconIfReturnIsNull = false;

                // Special case: derive the shortcut arguments from the window's app id
                if (processPath.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -263928207 ^ BnLs.inLf.pn4Q.InWD)) && windowAppId.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1031070423 ^ -1714484550 ^ BnLs.inLf.pn4Q.Yn4z)))
                {
                    // In this case the first bitmap is released, and the result is rebuilt from
                    // the window's app id.
                    STD.DTu.Dispose(ref _bmp);
                    shortcutArgs = InH5.AnHh.KnQX(-1176472409 ^ -136657613 ^ BnLs.inLf.pn4Q.TnWW) + windowAppId.RemoveFromStart(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1977985381 ^ BnLs.inLf.pn4Q.Pn4q)).Trim();
                    // Two extra passes run with empty processArgs, the first ignoring Chrome app
                    // windows and the second allowing them. Only their shortcut arguments are
                    // kept, and the bitmaps are disposed at once. A non-empty value from the later
                    // pass wins over the earlier one and over the value built from the app id.
                    using (Bitmap bmp1 = GetPinnedTaskbarIconWorker(bfData, windowHandle, targetSize, processPath, "", windowAppId, universalAppId, true, cacheLinks, out string shortcutArgs1, out string matchMethod1, true))
                    {
                        if (shortcutArgs1.Length > 0)
                            shortcutArgs = shortcutArgs1;
                    }
                    using (Bitmap bmp2 = GetPinnedTaskbarIconWorker(bfData, windowHandle, targetSize, processPath, "", windowAppId, universalAppId, true, cacheLinks, out string shortcutArgs2, out string matchMethod2, false))
                    {
                        if (shortcutArgs2.Length > 0)
                            shortcutArgs = shortcutArgs2;
                    }
                    // The icon itself is not returned in this case, so the caller is told to fall
                    // back to the window icon.
                    useWindowIconIfReturnIsNull = true;
                }

                // Special case: derive the shortcut arguments from the window's app id
                if (processPath.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-680101930 << 1 ^ -629941662 ^ BnLs.inLf.pn4Q.tnLM)) && windowAppId.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-70070245 ^ -1802516468 ^ BnLs.inLf.pn4Q.sn4E)) && windowAppId.tMB(InH5.AnHh.KnQX(-1141904921 ^ -1230971161 ^ BnLs.inLf.pn4Q.Nn4J)))
                {
                    // The second case needs all three string checks; the arguments are built from
                    // the app id with its prefix removed and one substring replaced, and no link
                    // lookup is done.
                    STD.DTu.Dispose(ref _bmp);
                    shortcutArgs = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -846917616 ^ BnLs.inLf.pn4Q.sn4E) + 
                        windowAppId.RemoveFromStart(InH5.AnHh.KnQX(-706711971 ^ -1919289373 ^ BnLs.inLf.pn4Q.An4B))
                        .OMi(InH5.AnHh.KnQX(1114268477 << 6 ^ -1282530877 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(-246794088 ^ -1415166640 ^ BnLs.inLf.pn4Q.enWF), false).Trim();
                    useWindowIconIfReturnIsNull = true;
                }

                // It is null after either special case has released it, unless the worker found
                // nothing in the first place.
                return _bmp;

                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions also cover a null processPath or windowAppId, since .Length is read
                // on both.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                shortcutPath = "";
                shortcutArgs = "";
                matchMethod = "";
                useWindowIconIfReturnIsNull = false;
                return null;
            }
        }

        /// <summary>
        /// Tries each source in a fixed order and returns the first bitmap found. shortcutArgs and
        /// matchMethod are assigned on every return path, including the catch.
        /// </summary>
        [zcq.Gca]
        // Primary icon extraction function
        // Tries the window icon, the app's own icon and matching shortcut links in turn
        private static Bitmap GetPinnedTaskbarIconWorker(
            zIfU.BFData bfData,
            IntPtr windowHandle,
            int targetSize,
            string processPath,
            string processArgs,
            string windowAppId,
            string universalAppId,
            bool lookupLinkArguments,
            oQr.zQg<string, List<string>> cacheLinks,
            out string shortcutArgs,
            out string matchMethod,
            bool ignoreChromeCrxWindows = true
        )
        {
            try
            {
                // Network paths are refused before any file or link access, with a match method
                // that records the reason.
                if (processPath.IsNetworkUNCPath())
                {
                    shortcutArgs = "";
                    matchMethod = InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1043180818 ^ BnLs.inLf.pn4Q.Fn4V);
                    return null;
                }

                // Method 1: Get legacy icon directly from window
                if (processPath.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(2128409294 ^ 1339704635 ^ BnLs.inLf.pn4Q.TnW9)))
                {
                    // Only for paths with this suffix, using the light theme; the extra outputs
                    // are discarded.
                    Bitmap bmpFromWindow = GetIconFromWindowNullable(bfData, windowHandle, processPath, "", targetSize, WindowsColourThemeEnum.Light, out BFIconImageTypeEnum _, out string _, out string _);
                    if (bmpFromWindow != null)
                    {
                        shortcutArgs = "";
                        matchMethod = InH5.AnHh.KnQX(-910786162 ^ -1078879513 ^ BnLs.inLf.pn4Q.Rn47);
                        return bmpFromWindow;
                    }
                }

                // Method 2: Try to get UWP/AppID icon if available
                if (universalAppId.Length > 0 && !universalAppId.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(2039977383 ^ 1981000454 ^ BnLs.inLf.pn4Q.Fn4V)))
                {
                    // Skipped for app ids that start with the fixed prefix. Success is read from
                    // SIjV and the bitmap from aIji.
                    mIj5.gIjh uwpIconResult = GetIconFromFileAsBitmap(bfData, processPath, targetSize, universalAppId, true, InH5.AnHh.KnQX(2072922194 ^ 1385735865 ^ BnLs.inLf.pn4Q.jn4w), out string _);
                    if (uwpIconResult.SIjV())
                    {
                        shortcutArgs = "";
                        matchMethod = InH5.AnHh.KnQX(-1064210425 ^ -1231656096 ^ BnLs.inLf.pn4Q.Rn47);
                        return uwpIconResult.aIji();
                    }
                }

                // Chrome app windows are only matched when ignoreChromeCrxWindows allows it
                bool isLNK = false;
                bool isCrx = false;
                // This suffix sets both flags, which narrow the link enumeration below; for other
                // paths both stay false.
                if (processPath.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-185926398 ^ -626336930 ^ BnLs.inLf.pn4Q.bn42)))
                {
                    isLNK = true;
                    isCrx = true;
                    // When ignoring is on, a window whose app id has this prefix gets no icon at
                    // all instead of falling through to link matching.
                    if (ignoreChromeCrxWindows && windowAppId.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1231780666 ^ -705654864 ^ BnLs.inLf.pn4Q.LnLm)))
                    {
                        shortcutArgs = "";
                        matchMethod = InH5.AnHh.KnQX(681608544 >> 1 ^ 1282471555 ^ BnLs.inLf.pn4Q.Xn4b);
                        return null;
                    }
                }

                // Method 3: Search through all shortcut links for matching app ID or process path
                var links = bIcc.lIcn.GetAllLinks(cacheLinks, true, isLNK, isCrx);

                // Try to find by app id first
                if (windowAppId.Length > 0)
                {
                    // App id matching runs before path matching, so a link with the window's app
                    // id wins even if another link targets the same executable.
                    foreach (string lnkPath in links)
                    {
                        // Only links whose app id can be read take part; the comparison is
                        // case-insensitive.
                        if (bIcc.lIcn.GetShellLinkAppID(lnkPath, out string linkAppId) && linkAppId.EqualsOrdinalIgnoreCase(windowAppId))
                        {
                            Bitmap bmpFromLink = GetIconFromLNK(lnkPath);
                            if (bmpFromLink != null)
                            {
                                if (lookupLinkArguments)
                                {
                                    // A failed argument lookup is logged, but the bitmap is still
                                    // returned with whatever the call left in shortcutArgs.
                                    if (!bIcc.lIcn.GetShellLinkPath(lnkPath, out string _, out shortcutArgs))
                                    {
                                        dITI.wITl.VITc(InH5.AnHh.KnQX(~-1914128872 ^ 711905011 ^ BnLs.inLf.pn4Q.An4B), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                                    }
                                }
                                else
                                {
                                    shortcutArgs = "";
                                }
                                // The match method records the app id that matched, after a fixed
                                // prefix.
                                matchMethod = InH5.AnHh.KnQX(-1038437996 ^ -1027255642 ^ BnLs.inLf.pn4Q.FnWl) + windowAppId;
                                return bmpFromLink;
                            }
                        }
                    }
                }

                // Then try by process path matching
                if (processPath.Trim().Length > 0)
                {
                    // A link matches only when both its target and its arguments equal the
                    // process's, trimmed and case-insensitively; for example, empty processArgs
                    // matches only links with no arguments.
                    foreach (string lnkPath in links)
                    {
                        // Each call overwrites shortcutArgs, so a matching link without a usable
                        // icon leaves stale arguments. These are cleared at the end if nothing
                        // else matches.
                        if (bIcc.lIcn.GetShellLinkPath(lnkPath, out string targetPath, out shortcutArgs) &&
                        processPath.Trim().EqualsOrdinalIgnoreCase(targetPath.Trim()) &&
                        processArgs.Trim().EqualsOrdinalIgnoreCase(shortcutArgs.Trim()))
                        {
                            Bitmap bmpFromLink = GetIconFromLNK(lnkPath);
                            if (bmpFromLink != null)
                            {
                                // Records target, arguments and link file path, joined by fixed
                                // separators.
                                matchMethod = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 256952289 ^ BnLs.inLf.pn4Q.Vn44) + targetPath + InH5.AnHh.KnQX(~1619615880 ^ -336724697 ^ BnLs.inLf.pn4Q.tnLM) + shortcutArgs + InH5.AnHh.KnQX(1781784353 ^ 1448777621 ^ BnLs.inLf.pn4Q.SnW4) + lnkPath;
                                return bmpFromLink;
                            }
                        }
                    }
                }

                // Method 4: Try to get icon from the process window handle (fallback method)
                if (windowHandle != IntPtr.Zero)
                {
                    // Get the process app id from the PEB
                    string appId = bfData.wIsi().GetProcessAppIDFromPEB(aIRq.lIRa.GetProcessIdByWindowHandle(bfData, windowHandle, windowAppId, out uint _, true, default(aIRq.lIRa.tEwG)));

                    // Try to get icon from a matching shortcut if appId is valid
                    if (appId.EndsWith(InH5.AnHh.KnQX(213156674 ^ 1409921946 ^ BnLs.inLf.pn4Q.XnLw), StringComparison.OrdinalIgnoreCase) && bIcc.lIcn.sIcU(appId, false))
                    {
                        // Here the PEB app id is itself treated as a link file path, after the
                        // suffix check and the lIcn.sIcU check.
                        Bitmap bmpFromLink = GetIconFromLNK(appId);
                        if (bmpFromLink != null)
                        {
                            if (lookupLinkArguments)
                            {
                                if (!bIcc.lIcn.GetShellLinkPath(appId, out string _, out shortcutArgs))
                                {
                                    dITI.wITl.VITc(InH5.AnHh.KnQX(679816319 << 6 ^ 104910290 ^ BnLs.inLf.pn4Q.bnLO), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                                }
                            }
                            else
                            {
                                shortcutArgs = "";
                            }
                            matchMethod = InH5.AnHh.KnQX(-53543183 ^ -1531479415 ^ BnLs.inLf.pn4Q.An4B) + appId;
                            return bmpFromLink;
                        }
                    }
                }

                // If all methods failed, clear output parameters
                shortcutArgs = "";
                // Reached only when every method failed; an empty match method tells the caller
                // that nothing matched.
                matchMethod = "";
                return null;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                shortcutArgs = "";
                // In the error case, the match method carries the formatted exception text after a
                // fixed prefix.
                matchMethod = InH5.AnHh.KnQX(~914771354 ^ -1509937713 ^ BnLs.inLf.pn4Q.anLK) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
                return null;
            }
        }
    }
}
