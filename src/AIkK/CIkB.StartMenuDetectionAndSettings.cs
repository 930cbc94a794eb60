/*
 * Decides whether a window handle belongs to a start menu or search window, and which kind, by
 * testing its class name, its owning process, registry values and named child windows in a fixed
 * order. The same partial class builds cached settings whose values come from loader methods that
 * read the registry or check running processes. The nested classes each hold one group of these
 * settings, and each has a report method that writes its current values into a section of a
 * report. The shared interval dIkt is built in the static constructor and is passed to every
 * setting in the nested groups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AIkK // Controller_StartMenu //CustomStartMenu
{
    public static partial class CIkB
    {
        /// <summary>
        /// Tests run top to bottom and the first match wins, so third-party menus take precedence
        /// over the built-in ones. On true the out parameter holds the matched kind; on false it is
        /// always NULL. For example, an OpenShell window returns OpenShell even when
        /// checkSystemMenus is false, because only the built-in Windows 10 and 11 branches read
        /// that flag.
        /// </summary>
        public static bool CIkp(zIfU.BFData host, nint windowHandle, string windowText, bool includeSearch, out ElvoRio.BFPublicEnums.StartMenuTypeEnum startMenuType, bool checkSystemMenus = true)
        {
            // A zero handle is rejected before any window or process lookup is made.
            if (windowHandle == IntPtr.Zero)
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.NULL;
                return false;
            }
            // The class name is read once here and reused by every comparison below.
            string windowClass = HIo5.gIoh.DIoZ(HIo5.gIoh.UIoq(windowHandle, windowHandle));
            // If any of these three predicates matches, the window is rejected outright. This
            // happens before the type tests, so a match here overrides every later branch.
            if (uIkk(host, windowHandle, windowClass) || jIkw(host, windowHandle, windowClass) || aIk1(host, windowHandle, windowClass))
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.NULL;
                return false;
            }

            // All six conditions must hold, and && short-circuits left to right. The registry read
            // and the two child-window searches therefore only run once the class name, process
            // file name and setting value have passed. Both child windows must exist, so a window
            // with only one of them falls through to later branches.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.StartMenu11_n) })
                && qMW.QM4.EqualsOrdinalIgnoreCase(host.wIsi().GetProcessMainFileName(windowHandle), new[] { bIcc.lIcn.CIc2() })
                && xnj3.cnjM.Value.Length > 0
                && DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Exstart), bIcc.lIcn.CIc2(wIna.NTe.StartMenu_ClassicModternUI_n), 1, false) > 0
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.Start11_DV2ControlHost_n)) != IntPtr.Zero
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.StartMenu_Experience_n)) != IntPtr.Zero)
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Start11_DV2ControlHost;
                return true;
            }

            // Same shape as the previous branch, but with a different class name, registry key and
            // value, and pair of child windows.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.Start10_n) })
                && qMW.QM4.EqualsOrdinalIgnoreCase(host.wIsi().GetProcessMainFileName(windowHandle), new[] { bIcc.lIcn.CIc2() })
                && unj7.lnjh.Value.Length > 0
                && DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Explorer), bIcc.lIcn.CIc2(wIna.NTe.UseClassicStartMenu_n), 1, false) > 0
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.Start10_DV2ControlHost_n)) != IntPtr.Zero
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.StartMenu_NewApp_n)) != IntPtr.Zero)
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Start10_DV2ControlHost;
                return true;
            }

            // Unlike the two branches above, this one has no registry condition. Class, process
            // name, setting value and one child window are enough.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.StartMenu10_n) })
                && qMW.QM4.EqualsOrdinalIgnoreCase(host.wIsi().GetProcessMainFileName(windowHandle), new[] { bIcc.lIcn.CIc2() })
                && znj1.Anjp.Value.Length > 0
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.StartAllBack_DV2ControlHost_n)) != IntPtr.Zero)
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.StartAllBack_DV2ControlHost;
                return true;
            }

            // Like the previous branch, this one needs only class, process, setting value and one
            // named child window.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.Explorer_n) })
                && qMW.QM4.EqualsOrdinalIgnoreCase(host.wIsi().GetProcessMainFileName(windowHandle), new[] { bIcc.lIcn.CIc2() })
                && dnja.fnjV.Value.Length > 0
                && HIo5.gIoh.JIGf(windowHandle, bIcc.lIcn.CIc2(wIna.NTe.StartIsBack_DV2ControlHost_n)) != IntPtr.Zero)
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.StartIsBack_DV2ControlHost;
                return true;
            }

            // OpenShell and ClassicShell are recognised by class name alone, with no process or
            // child-window check.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.OpenShell_n) }))
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.OpenShell;
                return true;
            }
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.ClassicShell_n) }))
            {
                startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.ClassicShell;
                return true;
            }

            // The Windows 11 branch and the Windows 10 branch below compare the same tIRZ result
            // against different values, so at most one of them can run for a given call.
            if (checkSystemMenus
                && oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.CoreWindow_n) }))
            {
                string processName = host.wIsi().GetProcessMainFileName(windowHandle);
                // A Windows 11 start menu needs the process name to end with the expected suffix
                // and the yIo1 result to equal one of the KIXa values.
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.StartMenu_Experience_n) })
                    && qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.yIo1(host, windowHandle, false), RIXi.lIX3.KIXa.Values))
                {
                    startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win11_StartMenu;
                    return true;
                }
                // Search windows are only classified when includeSearch is true. Otherwise a
                // search CoreWindow falls through and the method returns NULL and false.
                if (includeSearch
                    && qMW.QM4.tMB(processName, bIcc.lIcn.CIc2(wIna.NTe.Search_n))
                    && qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.SearchHost_n) }))
                {
                    startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win11_Search;
                    return true;
                }
            }

            if (checkSystemMenus
                && oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { bIcc.lIcn.CIc2(wIna.NTe.CoreWindow_n) }))
            {
                string processName = host.wIsi().GetProcessMainFileName(windowHandle);
                // Either of the two process-name suffixes qualifies, but the yIo1 check applies to
                // both alternatives.
                if ((qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.ShellExperienceHost_n) })
                        || qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.StartMenu10_n) }))
                    && qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.yIo1(host, windowHandle, false), RIXi.lIX3.KIXa.Values))
                {
                    startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win10_StartMenu;
                    return true;
                }
                if (includeSearch)
                {
                    // Three alternative process patterns all map to Win10_Search. Only this first
                    // one also requires the yIo1 match.
                    if (qMW.QM4.tMB(processName, bIcc.lIcn.CIc2(wIna.NTe.Start10_Search))
                        && qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.Start10_Search_n) })
                        && qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.yIo1(host, windowHandle, false), RIXi.lIX3.KIXa.Values))
                    {
                        startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win10_Search;
                        return true;
                    }
                    if (qMW.QM4.tMB(processName, bIcc.lIcn.CIc2(wIna.NTe.Search_n))
                        && qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.SearchApp_n) }))
                    {
                        startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win10_Search;
                        return true;
                    }
                    if (qMW.QM4.tMB(processName, bIcc.lIcn.CIc2(wIna.NTe.Win10Search_n))
                        && qMW.QM4.EndsWithOrdinalIgnoreCase(processName, new[] { bIcc.lIcn.CIc2(wIna.NTe.SearchHost_n) }))
                    {
                        startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.Win10_Search;
                        return true;
                    }
                }
            }

            // Reached when no branch matched, including a CoreWindow on an OS version that is
            // neither Win10 nor Win11.
            startMenuType = ElvoRio.BFPublicEnums.StartMenuTypeEnum.NULL;
            return false;
        }
        /// <summary>
        /// dIkt is assigned first because the settings created below pass it as their interval. The
        /// nested setting classes also read CIkB.dIkt in their own static constructors. XIkP uses
        /// its own interval, built from 2m instead of the shared one.
        /// </summary>
        static CIkB()
        {
            dIkt = FS5.cSh.QSM(5m);
            // Real-time registry setting with a one-second cache, tagged for Win10.
            sIk8 = new DIml.FIyz(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", bIcc.lIcn.CIc2(wIna.NTe.UseClassicStartMenu_n), "", "",
                ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted,
                ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10,
                ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second);
            // Created with NoAutoLoadValue, so constructing it does not read the value yet.
            hIkx = new YIyE.jIyj(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", bIcc.lIcn.CIc2(wIna.NTe.Reg_Search), false, false,
                ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10,
                ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second,
                ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
            // Each setting pairs a name, a default value, the shared interval and a loader method
            // on the jf.alk instance.
            TIko = new xQK.JQs<bool>(bIcc.lIcn.CIc2(wIna.NTe.ShowAllApps_n), false, dIkt, CIkB.jf.alk.all, null);
            LIkG = new xQK.JQs<int>(bIcc.lIcn.CIc2(wIna.NTe.TaskThread_n), 0, dIkt, CIkB.jf.alk.alm, null);
            XIkP = new xQK.JQs<bool>(bIcc.lIcn.CIc2(wIna.NTe.StartSubSetting_n), false, FS5.cSh.QSM(2m), CIkB.jf.alk.aln, null);
        }
        /// <summary>
        /// True while pcj7 has not been assigned.
        /// </summary>
        internal static bool JcjJ()
        {
            return pcj7 == null;
        }
        /// <summary>
        /// Groups a single cached flag with the report method that prints it.
        /// </summary>
        public abstract class rnjU
        {
            public static readonly xQK.JQs<bool> Qnjg;
            private static CIkB.rnjU AYug;
            /// <summary>
            /// Reading Qnjg.Value here may invoke the loader ajz, which can throw if
            /// zIfU.BFData.TIsX is null.
            /// </summary>
            internal static void TnjS(yR9.wRA report)
            {
                // The using block disposes the section right after its single line is added.
                using (dRk.NRm section = report.qRK(true, 0, bIcc.lIcn.CIc2(wIna.NTe.StartMenu10_n)))
                {
                    section.AddLineFolder(bIcc.lIcn.CIc2(wIna.NTe.Text_n), GarneNix.Booleans.BoolExtensions.eKQ(Qnjg.Value), 0);
                }
            }
            static rnjU()
            {
                // The loader is bound to the single shared it.ajy instance created in it's static
                // constructor.
                Qnjg = new xQK.JQs<bool>(bIcc.lIcn.CIc2(wIna.NTe.IsWindowsSearchSuggestionsEnabled_n), false, CIkB.dIkt, CIkB.rnjU.it.ajy.ajz, null);
            }
            internal static bool MYuF()
            {
                return AYug == null;
            }
            internal static CIkB.rnjU NYuv()
            {
                return AYug;
            }
            [Serializable]
            internal sealed class it
            {
                public static readonly CIkB.rnjU.it ajy;
                private static CIkB.rnjU.it jYK6;
                static it()
                {
                    ajy = new CIkB.rnjU.it();
                }
                public it()
                {
                }
                /// <summary>
                /// Loader for Qnjg. It ignores valueCurrent and derives the flag only from the
                /// registry and the process list. The registry key check runs first, so the process
                /// list is only queried when the key exists. Both failure paths return false marked
                /// as DefaultValue; only the success path reports ValueLoadedFromSource.
                /// </summary>
                internal bool ajz(bool valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    // A missing host object is treated as an error, not as a false value.
                    if (zIfU.BFData.TIsX == null)
                        throw new Exception(bIcc.lIcn.CIc2(wIna.NTe.tb_n));
                    if (DirectNShell.Registry.DirectNShellRegistryTools.CheckKeyExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Start10_n)) == ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists)
                    {
                        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = "";
                        return false;
                    }
                    // Any result other than ProcessIsRunning counts as not running and yields the
                    // default.
                    if (zIfU.BFData.TIsX.wIsi().IsProcessRunning(false, JI7F.eI7g.vI7v(bIcc.lIcn.CIc2(wIna.NTe.SearchApp_n))) != ElvoRio.BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning)
                    {
                        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = "";
                        return false;
                    }
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return true;
                }
                internal static bool TYKd()
                {
                    return jYK6 == null;
                }
                internal static CIkB.rnjU.it XYKX()
                {
                    return jYK6;
                }
            }
        }
        public abstract partial class bnjF
        {
            /// <summary>
            /// Cached settings whose loaders are the matching iu methods, assigned in declaration
            /// order from akb onward.
            /// </summary>
            public static readonly xQK.JQs<string> anjr;
            public static readonly xQK.JQs<bool> wnjH;
            public static readonly xQK.JQs<string> wnjQ;
            public static readonly xQK.JQs<Color> AnjL;
            public static readonly xQK.JQs<int> Gnj4;
            public static readonly xQK.JQs<string> jnjW;
            private static CIkB.bnjF LYur;
            /// <summary>
            /// The path is read once, so the folder line and the file line always use the same
            /// value even if the cache refreshes between them.
            /// </summary>
            internal static void xnjv(yR9.wRA report)
            {
                string installationPath = anjr.Value;
                using (dRk.NRm section = report.qRK(true, 0, bIcc.lIcn.CIc2(wIna.NTe.ReportPath11_n)))
                {
                    section.AddLineFolder(bIcc.lIcn.CIc2(wIna.NTe.AllBackFolder_n), installationPath, 0);
                    // The file entry is the installation folder combined with a fixed file name.
                    section.AddLineFile(bIcc.lIcn.Combine(installationPath, bIcc.lIcn.CIc2(wIna.NTe.StartMenu11_n)));
                }
            }
            static bnjF()
            {
                // Every setting uses the shared dIkt interval. Each one's default value (empty
                // string, false, Black or 0) is what its reader falls back to.
                anjr = new xQK.JQs<string>(bIcc.lIcn.CIc2(wIna.NTe.InstalationPath_n), "", CIkB.dIkt, CIkB.bnjF.iu.aka.akb, null);
                wnjH = new xQK.JQs<bool>(bIcc.lIcn.CIc2(wIna.NTe.Start11_n), false, CIkB.dIkt, CIkB.bnjF.iu.aka.akc, null);
                wnjQ = new xQK.JQs<string>(bIcc.lIcn.CIc2(wIna.NTe.SearchKey_n), "", CIkB.dIkt, CIkB.bnjF.iu.aka.akd, null);
                AnjL = new xQK.JQs<Color>(bIcc.lIcn.CIc2(wIna.NTe.SearchKeyVirtualKeyCodeString_n), Color.Black, CIkB.dIkt, CIkB.bnjF.iu.aka.ake, null);
                Gnj4 = new xQK.JQs<int>(bIcc.lIcn.CIc2(wIna.NTe.Tag11_n), 0, CIkB.dIkt, CIkB.bnjF.iu.aka.akf, null);
                jnjW = new xQK.JQs<string>(bIcc.lIcn.CIc2(wIna.NTe.SearchKeyPath_n), "", CIkB.dIkt, CIkB.bnjF.iu.aka.akg, null);
            }
            internal static bool qYuH()
            {
                return LYur == null;
            }
            internal static CIkB.bnjF IYuQ()
            {
                return LYur;
            }
            [Serializable]
            internal sealed partial class iu
            {
                public static readonly CIkB.bnjF.iu aka;
                private static CIkB.bnjF.iu GYKT;
                static iu()
                {
                    aka = new CIkB.bnjF.iu();
                }
                public iu()
                {
                }
                /// <summary>
                /// Loader for anjr. It looks for running processes whose names match a pattern
                /// built from the stored string. If none is running, it returns an empty string
                /// marked DefaultValue. Otherwise it takes one (id, path) entry via k51, using a
                /// default tuple as the fallback, and returns the folder of that entry's path.
                /// </summary>
                internal string akb(string valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    if (zIfU.BFData.TIsX == null)
                        throw new Exception(bIcc.lIcn.CIc2(wIna.NTe.DefaultLang10ProcessAdded_n));
                    if (zIfU.BFData.TIsX.wIsi().IsProcessRunningList(false, JI7F.eI7g.PatternToRegEx(bIcc.lIcn.CIc2(wIna.NTe.Search_n)), out List<(uint, string)> processes) != ElvoRio.BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning)
                    {
                        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        returnedExtraInfo = "";
                        return "";
                    }
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return bIcc.lIcn.GetFileFolder(I5A.R50.k51(processes, default((uint, string))).Item2);
                }
                /// <summary>
                /// Always reports ValueLoadedFromSource, whatever the registry holds, and passes
                /// false as the fallback argument.
                /// </summary>
                internal bool akc(bool valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return DirectNShell.Registry.DirectNShellRegistryTools.EI7u(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Search), bIcc.lIcn.CIc2(wIna.NTe.Start11_n), false, false);
                }
                /// <summary>
                /// Reads a string value from the same registry key that akc and akf use.
                /// </summary>
                internal string akd(string valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Search), bIcc.lIcn.CIc2(wIna.NTe.SearchKey_n), false);
                }
                /// <summary>
                /// Reads a uint with 0u passed as the fallback, then converts it to a Color through
                /// UIntToColourRGBA with 255 as the second argument.
                /// </summary>
                internal Color ake(Color valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Search), bIcc.lIcn.CIc2(wIna.NTe.SearchKeyVirtualKeyCodeString_n), 0u, false), 255);
                }
                /// <summary>
                /// Reads an int from the shared key with 0 passed as the fallback, matching Gnj4's
                /// default.
                /// </summary>
                internal int akf(int valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, bIcc.lIcn.CIc2(wIna.NTe.Reg_Search), bIcc.lIcn.CIc2(wIna.NTe.Tag11_n), 0, false);
                }
            }
        }
    }
}
