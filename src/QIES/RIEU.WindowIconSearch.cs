/*
 * Picks a bitmap for a window by walking a fixed chain of icon sources and returning the first one
 * that gives a bitmap. On Windows 10 or 11 it first tries images tied to the universal app id,
 * including a package folder found through registry subkeys. It then queries the window's own
 * icons with WM_GETICON and its class icons with GetClassLong, ordering big and small sources by
 * the requested size. After that come the owner window's icons and, last, the icon of the process
 * file. buttonImageType records which source won, and null with NULL means every source failed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// Any exception inside is caught, logged and turned into a null result whose debugInfo
        /// carries the exception text, so callers only need to test the returned bitmap and
        /// buttonImageType. C# requires every return path to assign all three out values;
        /// handle-based results always report an empty imageFilename.
        /// </summary>
        [zcq.Gca]
        private static Bitmap? GetIconFromWindowNullableWorker(zIfU.BFData bfData,
            IntPtr windowHandle, string processPath, string universalAppId, int targetImageSize, WindowsColourThemeEnum themeWindowsUI,
            out BFIconImageTypeEnum buttonImageType, out string debugInfo, out string? imageFilename)
        {
            // These are the standard Win32 values: WM_GETICON with its ICON_SMALL, ICON_BIG and
            // ICON_SMALL2 kinds, and the GetClassLong indices for the class big and small icons.
            const uint WM_GETICON = 0x007F;
            const uint ICON_SMALL = 0;
            const uint ICON_BIG = 1;
            const uint ICON_SMALL2 = 2;
            const int GCL_HICON = -14;
            const int GCL_HICONSM = -34;

            try
            {
                // A zero handle returns at once without logging and before any handle replacement
                // or process lookup.
                if (windowHandle == IntPtr.Zero)
                {
                    buttonImageType = BFIconImageTypeEnum.NULL;
                    debugInfo = "";
                    imageFilename = "";
                    return null;
                }

                // The handle is replaced by the result of drG before anything else, so the process
                // path lookup and every later message and class query use the replaced handle, not
                // the one passed in.
                windowHandle = ArV.jrq.drG(bfData, windowHandle, universalAppId, default(aIRq.lIRa.tEwG), out _);
                // The process path is looked up from the window only when the caller gave a blank
                // one; a supplied path is used as is.
                if (string.IsNullOrWhiteSpace(processPath))
                {
                    processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, default(aIRq.lIRa.tEwG));
                }

                // queryBigIcon is false for paths with one particular suffix. It gates every
                // ICON_BIG request on the window itself, but not the owner's ICON_BIG request near
                // the end.
                bool queryBigIcon = !qMW.QM4.EndsWithOrdinalIgnoreCase(processPath,
                    new string[] { InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1228933355 ^ BnLs.inLf.pn4Q.RnLJ) });

                // The universal app attempts run only when the OS version reads as Win11 or Win10;
                // on any other version control goes straight to the handle queries.
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    // This call sets imageFilename through its out argument even when it fails.
                    // Later successful steps overwrite it, so a stale name never leaks into the
                    // result.
                    mIj5.gIjh appIcon = GetIconFromUniversalAppFile(bfData, processPath, universalAppId, targetImageSize,
                        string.Concat(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1043031231 ^ BnLs.inLf.pn4Q.Pn46), processPath),
                        out imageFilename, true, themeWindowsUI);
                    if (appIcon.SIjV())
                    {
                        debugInfo = string.Concat(InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1091028517 ^ BnLs.inLf.pn4Q.VnWg), imageFilename);
                        buttonImageType = BFIconImageTypeEnum.UniversalAppCustom1;
                        return appIcon.LIjm;
                    }

                    // A second universal app attempt runs only when the process path has another
                    // particular suffix and the app id is non-empty. It locates the package folder
                    // through the registry instead of using the process path.
                    if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new string[] { InH5.AnHh.KnQX(-1064210425 ^ -1649404331 ^ BnLs.inLf.pn4Q.Vn44) })
                        && universalAppId.Length > 0)
                    {
                        string appFolder = "";
                        // Only the first piece of the split app id is used, as a prefix to pick
                        // candidate package keys. The full id must still match an app subkey
                        // exactly (ignoring case) below.
                        string[] appIdParts = qMW.QM4.SplitOrdinalIgnoreCase(universalAppId,
                            InH5.AnHh.KnQX(-(853022577) ^ -1201717737 ^ BnLs.inLf.pn4Q.cn4i), true, false, 0, default(UTv.xTF.KEi9));

                        if (appIdParts.Length != 0
                            && DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(BFRegistryHiveEnum.LocalMachine,
                                InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 653167345 ^ BnLs.inLf.pn4Q.tnLM), out string[] packageKeys))
                        {
                            // Package keys are scanned in the order the registry enumeration
                            // returns them, and the first key that yields an accepted folder wins.
                            for (int packageIndex = 0; packageIndex < packageKeys.Length; packageIndex++)
                            {
                                string packageKey = packageKeys[packageIndex];
                                // A package key is considered only if it starts with the id prefix
                                // and its own subkeys can be read. A key whose subkeys cannot be
                                // read is skipped, not treated as an error.
                                if (qMW.QM4.StartsWithOrdinalIgnoreCase(packageKey, new string[] { appIdParts[0] })
                                    && DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(BFRegistryHiveEnum.LocalMachine,
                                        string.Concat(InH5.AnHh.KnQX(~2087252623 ^ -1353081865 ^ BnLs.inLf.pn4Q.knWf), packageKey), out string[] appKeys))
                                {
                                    for (int appIndex = 0; appIndex < appKeys.Length; appIndex++)
                                    {
                                        if (qMW.QM4.EqualsOrdinalIgnoreCase(appKeys[appIndex], new string[] { universalAppId }))
                                        {
                                            // The candidate folder is the WindowsApps folder
                                            // joined with the package key name. It is accepted
                                            // only when dIcS returns true for it.
                                            string candidateFolder = bIcc.lIcn.Combine(bIcc.lIcn.GetFolderFor_ProgramFiles_WindowsAppsDONOTENUMERATE(bfData), packageKey);
                                            if (bIcc.lIcn.dIcS(candidateFolder, false))
                                            {
                                                appFolder = candidateFolder;
                                                // This break leaves only the app loop. The check on
                                                // appFolder after it also stops the package loop, so
                                                // no later package can replace the first match.
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (appFolder.Length > 0)
                                {
                                    break;
                                }
                            }
                        }

                        // An empty appFolder means no package matched, and the handle-based
                        // queries follow.
                        if (appFolder.Length > 0)
                        {
                            // The logo file is built from the package folder, and its image is
                            // requested only when sIcU returns true for that path. A success is
                            // reported as UniversalAppWWA, separately from the earlier
                            // UniversalAppCustom1.
                            string logoPath = bIcc.lIcn.Combine(appFolder, InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -69271683 ^ BnLs.inLf.pn4Q.xn4y));
                            if (bIcc.lIcn.sIcU(logoPath, false))
                            {
                                appIcon = GetIconFromUniversalAppFile(bfData, logoPath, universalAppId, targetImageSize,
                                    string.Concat(InH5.AnHh.KnQX(888436872 << 4 ^ 1335392650 ^ BnLs.inLf.pn4Q.FnWl), processPath),
                                    out imageFilename, true, themeWindowsUI);
                                if (appIcon.SIjV())
                                {
                                    debugInfo = string.Concat(InH5.AnHh.KnQX(-1141904921 ^ -1964421862 ^ BnLs.inLf.pn4Q.TnW9), imageFilename);
                                    buttonImageType = BFIconImageTypeEnum.UniversalAppWWA;
                                    return appIcon.LIjm;
                                }
                            }
                        }
                    }
                }

                // hIcon is reused by every step. Each query overwrites it, so debugInfo always
                // shows the handle of the source that succeeded.
                nint hIcon;
                Bitmap? bitmap;

                // For targets above 16 pixels the large sources come first: the window's ICON_BIG,
                // then the class GCL_HICON. For example, size 32 tries ICON_BIG before
                // ICON_SMALL2, while size 16 tries them in the opposite order.
                if (targetImageSize > 16)
                {
                    if (queryBigIcon
                        && HI46.iI4Y.SendMessageWithTimeout(true, windowHandle, WM_GETICON, new UIntPtr(ICON_BIG), IntPtr.Zero, LInc, out hIcon)
                        && FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Icon_Big;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }

                    // For paths with a particular suffix the class icon is converted even when the
                    // FIE7 check fails, and the second argument to zIEK depends on yet another
                    // suffix test. Every other conversion in the chain passes true.
                    hIcon = new IntPtr(BFNativeMethods.GetClassLong(windowHandle, GCL_HICON));
                    if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new string[] { InH5.AnHh.KnQX(-962612217 ^ -1288604194 ^ BnLs.inLf.pn4Q.RnLJ) })
                        || FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, !qMW.QM4.EndsWithOrdinalIgnoreCase(processPath,
                            new string[] { InH5.AnHh.KnQX(-335452966 ^ -600221792 ^ BnLs.inLf.pn4Q.Un4d) }));
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.GCL_HIcon;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }
                }

                // ICON_SMALL2 is asked for at every size. Its result is used only when FIE7
                // accepts the handle and zIEK yields a bitmap.
                if (HI46.iI4Y.SendMessageWithTimeout(true, windowHandle, WM_GETICON, new UIntPtr(ICON_SMALL2), IntPtr.Zero, LInc, out hIcon)
                    && FIE7(hIcon))
                {
                    bitmap = zIEK(hIcon, true);
                    if (bitmap != null)
                    {
                        buttonImageType = BFIconImageTypeEnum.Icon_Small2;
                        debugInfo = s5L.D5Q.ToStringBF(hIcon);
                        imageFilename = "";
                        return bitmap;
                    }
                }

                hIcon = new IntPtr(BFNativeMethods.GetClassLong(windowHandle, GCL_HICONSM));
                if (FIE7(hIcon))
                {
                    bitmap = zIEK(hIcon, true);
                    if (bitmap != null)
                    {
                        buttonImageType = BFIconImageTypeEnum.GCL_HIconSM;
                        debugInfo = s5L.D5Q.ToStringBF(hIcon);
                        imageFilename = "";
                        return bitmap;
                    }
                }

                // At 16 pixels or less, the class big icon is tried only after the small sources,
                // the reverse of the order used for larger targets.
                if (targetImageSize <= 16)
                {
                    hIcon = new IntPtr(BFNativeMethods.GetClassLong(windowHandle, GCL_HICON));
                    if (FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.GCL_HIcon;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }
                }

                // Plain ICON_SMALL comes after ICON_SMALL2 and the class small icon, so it is
                // reached only when both of those give nothing.
                if (HI46.iI4Y.SendMessageWithTimeout(true, windowHandle, WM_GETICON, new UIntPtr(ICON_SMALL), IntPtr.Zero, LInc, out hIcon)
                    && FIE7(hIcon))
                {
                    bitmap = zIEK(hIcon, true);
                    if (bitmap != null)
                    {
                        buttonImageType = BFIconImageTypeEnum.Icon_Small;
                        debugInfo = s5L.D5Q.ToStringBF(hIcon);
                        imageFilename = "";
                        return bitmap;
                    }
                }

                // The window's ICON_BIG is the last window-level source for small targets. It
                // still honours queryBigIcon, so paths with the excluded suffix never query it
                // here.
                if (targetImageSize <= 16
                    && queryBigIcon
                    && HI46.iI4Y.SendMessageWithTimeout(true, windowHandle, WM_GETICON, new UIntPtr(ICON_BIG), IntPtr.Zero, LInc, out hIcon)
                    && FIE7(hIcon))
                {
                    bitmap = zIEK(hIcon, true);
                    if (bitmap != null)
                    {
                        buttonImageType = BFIconImageTypeEnum.Icon_Big;
                        debugInfo = s5L.D5Q.ToStringBF(hIcon);
                        imageFilename = "";
                        return bitmap;
                    }
                }

                // If the window itself gives nothing, its owner is queried in the order small2,
                // class big, class small, small, big. This order does not depend on
                // targetImageSize or queryBigIcon, and the owner's handle is not replaced.
                nint ownerHandle = HIo5.gIoh.GetWindowOwner(windowHandle);
                if (ownerHandle != IntPtr.Zero)
                {
                    if (HI46.iI4Y.SendMessageWithTimeout(true, ownerHandle, WM_GETICON, new UIntPtr(ICON_SMALL2), IntPtr.Zero, LInc, out hIcon)
                        && FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Parent_Icon_Small2;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }

                    hIcon = new IntPtr(BFNativeMethods.GetClassLong(ownerHandle, GCL_HICON));
                    if (FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Parent_GCL_HIcon;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }

                    hIcon = new IntPtr(BFNativeMethods.GetClassLong(ownerHandle, GCL_HICONSM));
                    if (FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Parent_GCL_HIconSM;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }

                    if (HI46.iI4Y.SendMessageWithTimeout(true, ownerHandle, WM_GETICON, new UIntPtr(ICON_SMALL), IntPtr.Zero, LInc, out hIcon)
                        && FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Parent_Icon_Small;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }

                    if (HI46.iI4Y.SendMessageWithTimeout(true, ownerHandle, WM_GETICON, new UIntPtr(ICON_BIG), IntPtr.Zero, LInc, out hIcon)
                        && FIE7(hIcon))
                    {
                        bitmap = zIEK(hIcon, true);
                        if (bitmap != null)
                        {
                            buttonImageType = BFIconImageTypeEnum.Parent_Icon_Big;
                            debugInfo = s5L.D5Q.ToStringBF(hIcon);
                            imageFilename = "";
                            return bitmap;
                        }
                    }
                }

                // As a last resort the icon is built from the process file. Here imageFilename and
                // debugInfo both report processPath, unlike the handle-based results.
                mIj5.gIjh fileIcon = GetIconFromFileAsBitmap(bfData, processPath, targetImageSize, "", true,
                    InH5.AnHh.KnQX(-385063868 ^ -1667062281 ^ BnLs.inLf.pn4Q.RnLJ), out _);
                if (fileIcon.SIjV())
                {
                    buttonImageType = BFIconImageTypeEnum.File;
                    debugInfo = processPath;
                    imageFilename = processPath;
                    return fileIcon.LIjm;
                }

                // Every source failed without an exception, so the result is null with empty
                // strings and NULL.
                buttonImageType = BFIconImageTypeEnum.NULL;
                debugInfo = "";
                imageFilename = "";
                return null;
            }
            catch (Exception ex)
            {
                // The log call receives the exception together with fixed, encoded context strings
                // and a numeric code. After logging, the out values are still set so the method's
                // signature contract holds.
                dITI.wITl.VITc("", ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(-476038363 ^ -1446108837 ^ BnLs.inLf.pn4Q.An4g),
                    InH5.AnHh.KnQX(1747777553 ^ 1532920677 ^ BnLs.inLf.pn4Q.VnWg), 603);
                // debugInfo combines a fixed prefix with the exception text returned by Es9. This
                // is the only place a failure's details reach the caller.
                debugInfo = string.Concat(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -206255803 ^ BnLs.inLf.pn4Q.hnWd),
                    Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0));
                buttonImageType = BFIconImageTypeEnum.NULL;
                imageFilename = "";
                return null;
            }
        }
    }
}
