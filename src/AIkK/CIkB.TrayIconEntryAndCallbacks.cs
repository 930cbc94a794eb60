/*
 * Supplies callbacks and small state holders for a cached-settings mechanism, tray-icon
 * bookkeeping, taskbar resizing and start-menu window searches. The value callbacks (alh, alj,
 * all, alm, aln) report through returnedValueMode whether a live source answered
 * (ValueLoadedFromSource) or a fallback was used (DefaultValue), and always put TnjF in
 * returnedExtraInfo. ynjG keeps one tray icon's registration data and builds a lookup key from
 * either its GUID or its window handle plus callback message. jg and jh carry their inputs and
 * outputs as public fields, so callers fill the fields, hand a method over as a callback, then
 * read the results back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvoRio;

namespace AIkK
{
    public static partial class CIkB
    {
        public abstract partial class Vnj8
        {
            internal sealed partial class jd
            {
                /// <summary>
                /// Resolves a folder from a running process whose name matches the regex pattern,
                /// or falls back to TnjF when no such process is reported.
                /// </summary>
                internal string alh(string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    List<(uint processId, string name)>? processesOutput;
                    // The process query needs the shared data object, so a missing one is treated
                    // as an impossible state and throws instead of returning the fallback.
                    if (zIfU.BFData.TIsX == null)
                        throw new Exception($"Should not get here in {nameof(TnjF)}()"!);
                    // Only the ProcessIsRunning result counts as found; every other enum result
                    // goes to the default path.
                    if (zIfU.BFData.TIsX.wIsi().IsProcessRunningList(false,
                        JI7F.eI7g.PatternToRegEx("^warsow\\.exe$"), out processesOutput)
                        == BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning)
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = TnjF;
                        // processesOutput is assumed non-null once the query reports a running
                        // process; the entry chosen by I5A.R50.k51 supplies the name whose folder
                        // is returned.
                        return bIcc.lIcn.GetFileFolder(I5A.R50.k51(processesOutput!, default).name);
                    }
                    // On the fallback path, TnjF serves as both the returned value and the extra
                    // info.
                    returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = TnjF;
                    return TnjF;
                }
            }
        }
        /// <summary>
        /// Record of one tray icon's callback registration, read through accessor methods; dnE2 is
        /// the only field that can change after construction.
        /// </summary>
        public class ynjG
        {
            private readonly ulong uniqueId;
            private readonly uint callbackMessage;
            private readonly Guid guid = Guid.Empty;
            private readonly NINK.DINB lastAction;
            /// <summary>
            /// Public and writable, set at construction from isReceived and printed last by
            /// ToString.
            /// </summary>
            public bool dnE2;

            public ulong nnjz() { return uniqueId; }
            public uint KnEI() { return callbackMessage; }
            public Guid xnEE() { return guid; }
            public NINK.DINB EnEc() { return lastAction; }

            public ynjG(ulong uniqueId, uint callbackMessage, Guid guiD, NINK.DINB lastAction, bool isReceived)
            {
                this.uniqueId = uniqueId;
                this.callbackMessage = callbackMessage;
                this.guid = guiD;
                this.lastAction = lastAction;
                this.dnE2 = isReceived;
            }
            /// <summary>
            /// Builds this icon's key from its own callback message and GUID; uniqueId and
            /// lastAction play no part in the key.
            /// </summary>
            [zcq.Gca]
            public string onjP(IntPtr windowHandle, BFNativeEnums.NotifyIconDataFlagsUINT flags)
            {
                return bnjb(windowHandle, KnEI(), xnEE(), flags);
            }
            public override string ToString()
            {
                // The handler arguments are a literal-length hint (63) and the number of formatted
                // holes (5), and they only size the buffer.
                System.Runtime.CompilerServices.DefaultInterpolatedStringHandler handler = new System.Runtime.CompilerServices.DefaultInterpolatedStringHandler(63, 5);
                handler.AppendLiteral(LnjU);
                handler.AppendFormatted(EnEc().ToString());
                handler.AppendLiteral(jnjW);
                handler.AppendFormatted(vyB.xys.hyK(KnEI(), null));
                handler.AppendLiteral(pnjB);
                handler.AppendFormatted(ehG.zho.Ghz(xnEE()));
                handler.AppendLiteral(ynjC);
                handler.AppendFormatted(tym.oyy.Lyk(nnjz(), null));
                handler.AppendLiteral(wnjT);
                handler.AppendFormatted(dnE2.ToString());
                return handler.ToStringAndClear();
            }
            [zcq.Gca]
            public static string bnjb(IntPtr windowHandle, uint callbackMessage, Guid guiD, BFNativeEnums.NotifyIconDataFlagsUINT flags)
            {
                // Messages above int.MaxValue are replaced with 0, so 0x80000000 yields the same
                // key as message 0.
                if (callbackMessage > int.MaxValue)
                    callbackMessage = 0U;
                // The GUID key is used only when NIF_GUID is set and the GUID is non-empty; for
                // example, the flag with Guid.Empty still falls through to the handle-based key.
                if (flags.HasFlag(BFNativeEnums.NotifyIconDataFlagsUINT.NIF_GUID)
                    && guiD != Guid.Empty)
                    return ehG.zho.Ghz(guiD);
                // Handle-based key: the handle text, then the TnjD separator, then the callback
                // message.
                return s5L.D5Q.ToStringBF(windowHandle) + TnjD + vyB.xys.hyK(callbackMessage, null);
            }
        }
        public abstract class bnEU
        {
            /// <summary>
            /// Cached string setting with an empty default, whose value is produced on demand by
            /// je.ali.alj.
            /// </summary>
            public static readonly xQK.JQs<string> lnEg = new xQK.JQs<string>($@"{TnjC}Cache{TnjT}", "",
                CIkB.dIkt, je.ali.alj, null);

            /// <summary>
            /// Adds the folder from lnEg and six files under its d2 subfolder to the entity list;
            /// reading lnEg.Value here may run alj.
            /// </summary>
            internal static void CnES(yR9.wRA entitiesElements)
            {
                var folderContactsPaths = lnEg.Value;
                // The using block disposes the list once all lines are added, so every AddLine
                // call must stay inside it.
                using (var entitiesList = entitiesElements.qRK(true, 0, TnjE + nameof(TnjF)))
                {
                    entitiesList.AddLineFolder(TnjF, folderContactsPaths);
                    // tym.zyI.i5K is inserted between the d2 segment and each file name; the same
                    // joiner is used for the nested levelshots path.
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}restore.dat"));
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}options_s.cpl"));
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}question.dat{TnjT}"));
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}levelshots{tym.zyI.i5K}pics.saved"));
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}servers.dat"));
                    entitiesList.AddLineFile(bIcc.lIcn.Combine(folderContactsPaths, $@"d2{tym.zyI.i5K}video.cpl"));
                }
            }

            [Serializable]
            internal sealed class je
            {
                public static readonly je ali = new je();

                /// <summary>
                /// Runs a chain of checks (registry test, main window, owning process, loaded
                /// modules); the first one that fails returns TnjF marked as DefaultValue.
                /// </summary>
                internal string alj(string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    {
                        // Preset to success; every failure branch below overwrites both out values
                        // before returning.
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = TnjF;
                    }
                    if (!DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, TnjU, TnjR, false, false))
                    {
                        {
                            returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                            returnedExtraInfo = TnjF;
                        }
                        return TnjF;
                    }
                    // A zero handle means no main window was found, so no process can be looked
                    // up.
                    nint windowHandleMainNeg = CIkB.cIkm(false);
                    if (windowHandleMainNeg == IntPtr.Zero)
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = TnjF;
                        return TnjF;
                    }
                    uint processId;
                    string rawProcessPath;
                    processId = aIRq.lIRa.GetProcessIdByWindowHandle(zIfU.BFData.TIsX!, windowHandleMainNeg, TnjF, out _, true);
                    // A process id of 0 is treated as the lookup failing.
                    if (processId == 0U)
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = TnjF;
                        return TnjF;
                    }
                    // A result of 0 is the success case here: rawProcessPath is then trusted and
                    // its folder becomes the cached value.
                    if (aIRq.lIRa.IsModuleLoadedInProcessFilenameOnly(processId,
                        new HashSet<string>()
                        {
                            TnjA,
                            TnjB,
                            TnjC,
                            TnjD,
                            TnjE,
                            TnjF
                        },
                        out rawProcessPath) == 0)
                    {
                        {
                            returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                            returnedExtraInfo = TnjF;
                        }
                        return bIcc.lIcn.GetFileFolder(rawProcessPath);
                    }
                    returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = TnjF;
                    return TnjF;
                }
            }
        }
        /// <summary>
        /// Singleton holder for bool and int value callbacks used by cached settings.
        /// </summary>
        [Serializable]
        private sealed class jf
        {
            public static readonly jf alk = new jf();

            /// <summary>
            /// Starts from a registry integer (nonzero means true, read with default 0); on Win11 a
            /// true result is kept only if one of three other settings is true. Example: registry 1
            /// on Win10 gives true; registry 1 on Win11 with all three settings not true gives
            /// false.
            /// </summary>
            internal bool all(bool valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
            {
                // Marked as loaded from source on every path, including the false results.
                returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = TnjF;
                bool result = DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, TnjA, TnjT, 0, true) != 0;
                if (!result)
                    return false;
                // result is always true from here on, so each return result returns true.
                if (oIRR.hIR9.tIRZ() != BFPublicEnums.BFOSVersionEnum.Win11)
                    return result;
                if (CIkB.onjD.TnjA.Value == true)
                    return result;
                if (CIkB.znj1.nnje.Value == true)
                    return result;
                if (CIkB.dnja.Fnjt.Value == true)
                    return result;
                return false;
            }

            /// <summary>
            /// Returns the raw registry integer with default 0; it is reported as loaded from
            /// source even when the default was used.
            /// </summary>
            internal int alm(int valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
            {
                {
                    returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = TnjF;
                }
                return DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, TnjD, TnjE, 0, true);
            }

            /// <summary>
            /// Asks the shell for the taskbar app-bar state and returns whether bit 0
            /// (ABS_AUTOHIDE) is set.
            /// </summary>
            internal bool aln(bool valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
            {
                try
                {
                    BFNativeStructs.APPBARDATA pbData = new BFNativeStructs.APPBARDATA();
                    // SHAppBarMessage requires cbSize to hold the structure size before the call.
                    pbData.cbSize = (uint)Marshal.SizeOf(pbData);
                    pbData.hWnd = CIkB.cIkm(true);
                    uint result = BFNativeMethods.SHAppBarMessage(
                        BFNativeEnums.SHAppBarMessageMessageEnum.ABM_GETSTATE, ref pbData).ToUInt32();
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = TnjF;
                    }
                    // Only the lowest bit is tested; other state bits such as always-on-top are
                    // ignored.
                    return (result & 1U) == 1U;
                }
                catch (Exception exception1)
                {
                    // Any failure is logged and the caller's current value is returned unchanged,
                    // marked as DefaultValue.
                    dITI.wITl.VITc(TnjF, exception1, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                        BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = TnjF;
                    }
                    return valueCurrent;
                }
            }
        }
        /// <summary>
        /// Re-applies the taskbar window's own rectangle four times, 500 ms apart, so alo blocks
        /// for at least about two seconds.
        /// </summary>
        private sealed class jg
        {
            public nint taskbarHandle;

            internal void alo()
            {
                for (int i = 0; i < 4; i++)
                {
                    if (!HIo5.gIoh.IIot(taskbarHandle, out Rectangle tempRect))
                        throw new Exception($"Should not get here in {nameof(TnjC)}()"!);
                    // Each dimension is clamped to at least 2; for example, a 0 by 40 rectangle is
                    // set as 2 by 40.
                    if (tempRect.Width < 2)
                        tempRect.Width = 2;
                    if (tempRect.Height < 2)
                        tempRect.Height = 2;
                    // The __DFBypassHook__ property is set to 1 before every repositioning call,
                    // not just the first one.
                    HIo5.gIoh.WIGJ(taskbarHandle, BFPublicEnums.WindowPropEnum.__DFBypassHook__, new IntPtr(1), true);
                    // Position and size stay as read, with no z-order or activation change; a
                    // failed call throws and skips any remaining iterations.
                    if (!HIo5.gIoh.gIGp(taskbarHandle, tempRect.X, tempRect.Y, tempRect.Width, tempRect.Height,
                            BFNativeEnums.SetWindowPosFlags.SWP_NOZORDER | BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER, TnjC,
                            out Rectangle rectangleReal, BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.UseContextSwitching, false))
                        throw new Exception($"Should not get here in {nameof(TnjC)}()"!);
                    dITI.wITl.VITc($@"Setting window size from {Wma.tme.vkT(tempRect)}"!, null,
                        BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    XI11.nI1k.Sleep(500U, false);
                }
            }
        }
        /// <summary>
        /// State for the two enumeration callbacks: the caller sets bfData and reason, and reads
        /// windowHandleStartMenu and startMenuTypeFromDelegate afterwards.
        /// </summary>
        private sealed class jh
        {
            public zIfU.BFData bfData;
            public string reason;
            public nint windowHandleStartMenu;
            public BFPublicEnums.StartMenuTypeEnum startMenuTypeFromDelegate;

            /// <summary>
            /// Tests one window with CIkp, passing false as the last argument; lParam is unused.
            /// </summary>
            internal bool alp(nint windowHandle, nint lParam)
            {
                string? className = HIo5.gIoh.DIoZ(windowHandle);
                if (CIkB.CIkp(bfData, windowHandle, className, false, out BFPublicEnums.StartMenuTypeEnum startMenuType,
                    false))
                {
                    {
                        // Stores the match in the fields the caller reads once enumeration ends.
                        windowHandleStartMenu = windowHandle;
                        startMenuTypeFromDelegate = startMenuType;
                    }
                    System.Runtime.CompilerServices.DefaultInterpolatedStringHandler handler = new System.Runtime.CompilerServices.DefaultInterpolatedStringHandler(37, 3);
                    handler.AppendLiteral("Startmenu is: ");
                    handler.AppendFormatted(reason);
                    handler.AppendLiteral(" @");
                    handler.AppendFormatted(startMenuTypeFromDelegate.ToString());
                    handler.AppendLiteral(", ");
                    handler.AppendFormatted(HIo5.gIoh.vIoM(windowHandleStartMenu, BFPublicEnums.BFLogLevelEnum.L1_Important, false, BFPublicEnums.BFWindowDebugModeEnum.Normal));
                    dITI.wITl.VITc(handler.ToStringAndClear(), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    // Returning false on a match and true otherwise follows the Win32
                    // enumeration-callback convention, so the first match ends the walk.
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Same as alp except that CIkp gets true as its last argument, and the log line starts
            /// with a different prefix.
            /// </summary>
            internal bool alq(nint windowHandle, nint lParam)
            {
                string? className = HIo5.gIoh.DIoZ(windowHandle);
                if (CIkB.CIkp(bfData, windowHandle, className, false, out BFPublicEnums.StartMenuTypeEnum startMenuType,
                    true))
                {
                    {
                        // As in alp, a later match would overwrite these fields, but returning
                        // false below stops at the first one.
                        windowHandleStartMenu = windowHandle;
                        startMenuTypeFromDelegate = startMenuType;
                    }
                    System.Runtime.CompilerServices.DefaultInterpolatedStringHandler handler = new System.Runtime.CompilerServices.DefaultInterpolatedStringHandler(37, 3);
                    handler.AppendLiteral("...(in cls");
                    handler.AppendFormatted(reason);
                    handler.AppendLiteral(" @");
                    handler.AppendFormatted(startMenuTypeFromDelegate.ToString());
                    handler.AppendLiteral(", ");
                    handler.AppendFormatted(HIo5.gIoh.vIoM(windowHandleStartMenu, BFPublicEnums.BFLogLevelEnum.L1_Important, false, BFPublicEnums.BFWindowDebugModeEnum.Normal));
                    dITI.wITl.VITc(handler.ToStringAndClear(), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                    return false;
                }
                return true;
            }
        }
    }
}
