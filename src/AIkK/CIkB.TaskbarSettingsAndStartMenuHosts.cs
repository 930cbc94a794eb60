/*
 * Reads taskbar and tray state for the current user and finds shell host windows. One part waits,
 * up to a timeout, for an auto-hidden taskbar to show, sending messages at its center while it
 * waits. Another turns a stored stream of tray icon IDs into records filled in from per-icon
 * registry keys. The grouping and label-mode getters walk the same ordered chain of policy flags,
 * registry values and LIkG.Value, so a change to one chain usually needs the same change in the
 * other. Most public entry points catch exceptions, log them through dITI.wITl.VITc and return a
 * fallback; the three window tests have no handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using qMW;

namespace AIkK
{
    public static partial class CIkB
    {
        /// <summary>
        /// Returns at once when XIkP.GQV() is false. Otherwise it polls until
        /// IsWindowsTaskbarAutoHiddenRightNow turns false. Every failure, including a timeout, is
        /// thrown inside the try and only logged here, so the caller cannot tell whether the
        /// taskbar ever showed.
        /// </summary>
        public static void ShowAutoHiddenWindowsTaskbarIfNeeded(FS5.cSh timeout)
        {
            try
            {
                if (XIkP.GQV() == false)
                {
                    return;
                }

                IntPtr taskbarHandle = cIkm(true);
                // A failed rectangle read aborts the wait, because the center point below depends
                // on these bounds.
                if (HIo5.gIoh.IIot(taskbarHandle, out Rectangle taskbarBounds) == false)
                {
                    throw new Exception("Getting the window rectangle of the taskbar failed.");
                }

                // Integer center of the bounds: X=0, Y=1040, Width=1920, Height=40 gives (960,
                // 1060).
                Point taskbarCenter = new Point(taskbarBounds.X + (taskbarBounds.Width / 2), taskbarBounds.Y + (taskbarBounds.Height / 2));

                // One wait object spans the whole loop, so MI3w measures the timeout over all
                // passes, not per pass.
                var waitLoop = new pI31.fI3k(true, "");
                while (IsWindowsTaskbarAutoHiddenRightNow == true)
                {
                    // Only Win10 and Win11 get the message. On other versions the loop just sleeps
                    // and polls until the flag drops or the timeout ends it.
                    if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                    {
                        // Message 512 carries wParam 2 and the center point as packed by kILM; it
                        // is sent again on every 25 ms pass while the taskbar stays hidden.
                        HI46.iI4Y.fI4a(true, taskbarHandle, 512u, new UIntPtr(2u), gILf.rILN.kILM(taskbarCenter), HI46.iI4Y.FI4o);
                    }
                    XI11.nI1k.Sleep(25u, false);
                    // A true result from MI3w ends the wait with an exception. Its text includes
                    // UIil(), so the log shows whether the wait was canceled or timed out.
                    if (waitLoop.MI3w(timeout) == true)
                    {
                        throw new Exception("Waiting for taskbar to come into view failed due to wasCanceled = " + G3e.r3p.c3a(waitLoop.UIil(), null));
                    }
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
        /// <summary>
        /// Builds one record per tray icon ID that has its own settings key. An empty list is
        /// returned when reading fails.
        /// </summary>
        [zcq.Gca]
        public static List<ynjG> GetTrayIconsForOrder()
        {
            try
            {
                Byte[] iconStreams = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueByteArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\TrayNotify", "IconStreams", true);
                List<ynjG> trayIcons = new List<ynjG>();
                // Each icon ID takes 8 bytes, and a trailing partial block is ignored. A 20-byte
                // value yields two IDs, from bytes 0–7 and 8–15, and bytes 16–19 are skipped.
                for (var index = 0; index < iconStreams.Length / 8; index++)
                {
                    // BitConverter reads the bytes in the machine's byte order.
                    UInt64 iconId = BitConverter.ToUInt64(iconStreams, index * 8);
                    // The per-icon key name comes from Lyk applied to the ID. IDs without that key
                    // add nothing, so every record built below has settingsKeyExists set to true.
                    var settingsKeyExists = DirectNShell.Registry.DirectNShellRegistryTools.EI7u(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\TrayNotify\NotifyIconSettings\" + tym.oyy.Lyk(iconId, null), "", false, true);
                    if (settingsKeyExists == true)
                    {
                        uint isPromoted = DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\TrayNotify\NotifyIconSettings\" + tym.oyy.Lyk(iconId, null), "IsPromoted", 0u, true);
                        Guid guidPromoted = DirectNShell.Registry.DirectNShellRegistryTools.bI7B(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\TrayNotify\NotifyIconSettings\" + tym.oyy.Lyk(iconId, null), "GuidPromoted", true);
                        string executablePath = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\TrayNotify\NotifyIconSettings\" + tym.oyy.Lyk(iconId, null), "ExecutablePath", true);
                        executablePath = QM4.OMi(executablePath, "\\", @"\", false);
                        // Paths that start with % hold a folder variable, which is swapped for a
                        // real folder path before the record is stored.
                        if (QM4.StartsWithOrdinalIgnoreCase(executablePath, @"%") == true)
                        {
                            String folderPathReal = null;
                            string folderVariable = QM4.XZX(executablePath, "", true);
                            // ProgramFiles takes its path from bIcc.lIcn.bIcT() rather than from
                            // the known-folder lookup below.
                            if (QM4.EqualsOrdinalIgnoreCase(folderVariable, "ProgramFiles") == true)
                            {
                                folderPathReal = bIcc.lIcn.bIcT();
                            }
                            else
                            {
                                var result = ElvoRio.BFNativeMethods.SHGetKnownFolderPath(G9H.L9r.M9R(folderVariable), ElvoRio.BFNativeEnums.SHGetKnownFolderPathFlags.KF_FLAG_DEFAULT, IntPtr.Zero, out var folderPathPointer);
                                // The path is used only when the call returns 0 and gives a
                                // non-null pointer; otherwise folderPathReal stays null and the
                                // failure branch below runs.
                                if ((uint)result == 0u && folderPathPointer != IntPtr.Zero)
                                {
                                    folderPathReal = Marshal.PtrToStringUni(folderPathPointer);
                                }
                            }
                            // If no folder was resolved, the failure is logged and the path is
                            // stored with its variable still in place, so callers can receive
                            // unexpanded paths.
                            if (folderPathReal != null && folderPathReal.Length > 0)
                            {
                                executablePath = QM4.OMi(executablePath, folderVariable, folderPathReal, false);
                            }
                            else
                            {
                                dITI.wITl.VITc("Replacing folder variable failed due to folderPathReal = null, folderVariable = " + folderVariable + ", executablePath = " + executablePath, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                            }
                        }
                        trayIcons.Add(new ynjG(iconId, isPromoted, guidPromoted, new NINK.DINB(executablePath), settingsKeyExists));
                    }
                }
                return trayIcons;
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new List<ynjG>();
            }
        }
        /// <summary>
        /// Reads the order of checks as precedence: on Win11 the first policy or flag that is set
        /// decides; on Win10 TaskbarGlomLevel = 1 decides; after that LIkG.Value decides. Any
        /// exception yields GroupingEnabled.
        /// </summary>
        [zcq.Gca]
        public static ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum GetWindowsTaskbarButtonGroupingMode()
        {
            try
            {
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11)
                {
                    // The policy value NoTaskGrouping is consulted only while TnjZ holds true; a
                    // null or false flag moves on to the next source.
                    if (CIkB.xnj3.TnjZ != null && CIkB.xnj3.TnjZ.Value == true)
                    {
                        // A nonzero read means NoGrouping, and only 0 leaves grouping on; the same
                        // rule holds for the second policy path below.
                        if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Policies\Microsoft\Windows\Explorer", "NoTaskGrouping", 2, false) != 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.NoGrouping;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
                        }
                    }
                    if (CIkB.onjD.TnjA != null && CIkB.onjD.TnjA.Value == true)
                    {
                        if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTaskGrouping", 2, false) != 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.NoGrouping;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
                        }
                    }
                    // With znj1.nnje true, LIkG.Value decides: 0 means grouped and any other value
                    // means ungrouped. This gives the same answer as the shared Win10/Win11
                    // fallback further down.
                    if (CIkB.znj1.nnje != null && CIkB.znj1.nnje.Value == true)
                    {
                        if (LIkG.Value == 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.NoGrouping;
                        }
                    }
                }
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                {
                    // A TaskbarGlomLevel of 1 forces NoGrouping. Any other value falls through to
                    // the LIkG.Value check.
                    if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\Advanced", "TaskbarGlomLevel", 0, false) == 1)
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.NoGrouping;
                    }
                }
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                {
                    if (LIkG.Value != 0)
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.NoGrouping;
                    }
                    else
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
                    }
                }
                // Versions other than Win10 and Win11 always report GroupingEnabled.
                return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled;
            }
        }
        /// <summary>
        /// Uses the same chain of checks and the same order as the grouping getter, with a
        /// different mapping. Any result that means no grouping there gives IconsAndText here, and
        /// grouping gives IconsOnly. A change to one method's checks needs the same change in the
        /// other to keep them consistent.
        /// </summary>
        [zcq.Gca]
        public static ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum GetWindowsTaskbarButtonIconTextMode()
        {
            try
            {
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11)
                {
                    if (CIkB.xnj3.TnjZ != null && CIkB.xnj3.TnjZ.Value == true)
                    {
                        if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Policies\Microsoft\Windows\Explorer", "NoTaskGrouping", 2, false) != 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsAndText;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
                        }
                    }
                    if (CIkB.onjD.TnjA != null && CIkB.onjD.TnjA.Value == true)
                    {
                        if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTaskGrouping", 2, false) != 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsAndText;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
                        }
                    }
                    if (CIkB.znj1.nnje != null && CIkB.znj1.nnje.Value == true)
                    {
                        // Nonzero LIkG.Value means IconsAndText, and 0 means IconsOnly.
                        if (LIkG.Value != 0)
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsAndText;
                        }
                        else
                        {
                            return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
                        }
                    }
                }
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                {
                    if (DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\!retcwd!\Windows\CurrentVersion\Explorer\Advanced", "TaskbarGlomLevel", 0, false) == 1)
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsAndText;
                    }
                }
                if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                {
                    if (LIkG.Value != 0)
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsAndText;
                    }
                    else
                    {
                        return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
                    }
                }
                // Versions other than Win10 and Win11, and any exception, report IconsOnly.
                return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly;
            }
        }
        /// <summary>
        /// Returns true only when all of these hold: the handle is non-zero, the OS is Win10, the
        /// caller-supplied executable name is ApplicationFrameHost.exe, and some property name on
        /// the window ends in \StartMenuExperienceHost.exe. Any failed check returns false before
        /// the properties are read.
        /// </summary>
        public static bool uIkk(zIfU.BFData bfData, IntPtr param_windowHandle, string param_executableName)
        {
            if (param_windowHandle == IntPtr.Zero)
            {
                return false;
            }
            if (oIRR.hIR9.tIRZ() != ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                return false;
            }
            if (QM4.EqualsOrdinalIgnoreCase(param_executableName, "ApplicationFrameHost.exe") == false)
            {
                return false;
            }
            var mainFileName = bfData.wIsi().GetProcessMainFileName(param_windowHandle, default(aIRq.lIRa.tEwG));
            if (QM4.EndsWithOrdinalIgnoreCase(mainFileName, @"\ApplicationFrameHost.exe") == false && QM4.EndsWithOrdinalIgnoreCase(mainFileName, "") == false)
            {
                return false;
            }
            // The first matching property name ends the scan; the order of names does not change
            // the result.
            foreach (string propertyName in HIo5.gIoh.GetWindowPropertyNames(param_windowHandle))
            {
                if (QM4.EndsWithOrdinalIgnoreCase(propertyName, @"\StartMenuExperienceHost.exe") == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies the same checks as uIkk, but the property name it looks for ends in
        /// \SearchApp.exe.
        /// </summary>
        public static bool aIk1(zIfU.BFData bfData, IntPtr param_windowHandle, string param_executableName)
        {
            if (param_windowHandle == IntPtr.Zero)
            {
                return false;
            }
            if (oIRR.hIR9.tIRZ() != ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                return false;
            }
            if (QM4.EqualsOrdinalIgnoreCase(param_executableName, "ApplicationFrameHost.exe") == false)
            {
                return false;
            }
            var mainFileName = bfData.wIsi().GetProcessMainFileName(param_windowHandle, default(aIRq.lIRa.tEwG));
            if (QM4.EndsWithOrdinalIgnoreCase(mainFileName, @"\ApplicationFrameHost.exe") == false && QM4.EndsWithOrdinalIgnoreCase(mainFileName, "") == false)
            {
                return false;
            }
            foreach (string propertyName in HIo5.gIoh.GetWindowPropertyNames(param_windowHandle))
            {
                if (QM4.EndsWithOrdinalIgnoreCase(propertyName, @"\SearchApp.exe") == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same shape as uIkk, but it expects ShellExperienceHost.exe as the executable name,
        /// compares the process main file name with \explorer.exe, and looks for a property name
        /// ending in \ShellExperienceHost.exe.
        /// </summary>
        public static bool jIkw(zIfU.BFData bfData, IntPtr param_windowHandle, string param_executableName)
        {
            if (param_windowHandle == IntPtr.Zero)
            {
                return false;
            }
            if (oIRR.hIR9.tIRZ() != ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                return false;
            }
            if (QM4.EqualsOrdinalIgnoreCase(param_executableName, "ShellExperienceHost.exe") == false)
            {
                return false;
            }
            var mainFileName = bfData.wIsi().GetProcessMainFileName(param_windowHandle, default(aIRq.lIRa.tEwG));
            if (QM4.EndsWithOrdinalIgnoreCase(mainFileName, @"\explorer.exe") == false && QM4.EndsWithOrdinalIgnoreCase(mainFileName, "") == false)
            {
                return false;
            }
            foreach (var propertyName in HIo5.gIoh.GetWindowPropertyNames(param_windowHandle))
            {
                if (QM4.EndsWithOrdinalIgnoreCase(propertyName, @"\ShellExperienceHost.exe") == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the window handle and its type through up to two EnumWindows passes. Both passes
        /// share searchState, and the callbacks alp and alq report back only by writing its fields.
        /// On an exception the method returns IntPtr.Zero and StartMenuTypeEnum.NULL.
        /// </summary>
        public static IntPtr GetStartMenuWindowHandle(zIfU.BFData bfData, string reason, out ElvoRio.BFPublicEnums.StartMenuTypeEnum startMenuType)
        {
            try
            {
                var searchState = new jh();
                searchState.bfData = bfData;
                searchState.reason = reason;
                // The handle and type are reset to Zero and NULL first. If neither callback
                // records a match, the caller gets exactly these values back.
                searchState.windowHandleStartMenu = IntPtr.Zero;
                searchState.startMenuTypeFromDelegate = ElvoRio.BFPublicEnums.StartMenuTypeEnum.NULL;
                // The alp pass runs only when rIke() is true.
                if (rIke() == true)
                {
                    ElvoRio.BFNativeMethods.EnumWindows(searchState.alp, IntPtr.Zero);
                }
                // The alq pass runs only when no handle was found yet, so a match from alp is
                // never replaced.
                if (searchState.windowHandleStartMenu == IntPtr.Zero)
                {
                    ElvoRio.BFNativeMethods.EnumWindows(searchState.alq, IntPtr.Zero);
                }
                // The type is copied from the same state object as the handle, so the two come
                // from the same callback.
                startMenuType = searchState.startMenuTypeFromDelegate;
                return searchState.windowHandleStartMenu;
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("Exception on reason = " + reason, exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.NULL;
                return IntPtr.Zero;
            }
        }
    }
}
