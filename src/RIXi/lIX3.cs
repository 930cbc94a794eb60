/*
 * Exposes a set of named string values resolved from Windows localized resources, plus a helper
 * that lists files in an installed app package folder. The static constructor builds eighteen
 * wLY.iLn<string> entries, each from a key, a default array, the shared CacheSettings value and a
 * loader delegate. Each loader that reads resources walks an ordered chain of MUI or PRI lookups,
 * many gated on the detected OS being Win11 or Win10. It returns the first non-empty string as a
 * one-element array marked ValueLoadedFromSource. If none succeeds, it hands back valuesCurrent
 * marked DefaultValue. AddDebugInfoSection reports the UI language and a fixed list of these
 * entries.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;

namespace RIXi
{
    /// <summary>
    /// Part of the GarneNix package.
    /// </summary>
    public abstract class lIX3
    {
        /// <summary>
        /// Assigned once, in the static constructor. A static constructor finishes before any
        /// static member is first used, so readers such as AddDebugInfoSection never see this field
        /// unset. Loader: on Win11 a Windows MUI lookup, then on Win11 or Win10 a PRI lookup, then
        /// a Windows MUI lookup on every OS.
        /// </summary>
        public static readonly wLY.iLn<string> bIXy;

        /// <summary>
        /// Loader tries a Windows MUI lookup and then a System32 MUI lookup on every OS, with no
        /// version check.
        /// </summary>
        public static readonly wLY.iLn<string> bIXm;

        /// <summary>
        /// Loader passes the same numeric pair, 34 and 6, first to a Windows MUI lookup and then to
        /// a System32 one.
        /// </summary>
        public static readonly wLY.iLn<string> LIXk;

        /// <summary>
        /// Loader tries a System32 MUI lookup first and a Windows MUI lookup second, with no
        /// version check.
        /// </summary>
        public static readonly wLY.iLn<string> iIX1;

        /// <summary>
        /// Loader performs no lookup and always returns its current values marked DefaultValue.
        /// </summary>
        public static readonly wLY.iLn<string> cIXw;

        /// <summary>
        /// Loader consults PRI system resources only on Win11 or Win10; every other OS keeps the
        /// default.
        /// </summary>
        public static readonly wLY.iLn<string> EIXp;

        /// <summary>
        /// Has the longest loader chain: up to five sources on Win11, three or four on Win10
        /// depending on the build check, none on other versions.
        /// </summary>
        public static readonly wLY.iLn<string> KIXe;

        /// <summary>
        /// Loader uses a different PRI lookup for Win11 and for Win10, and no lookup on any other
        /// OS.
        /// </summary>
        public static readonly wLY.iLn<string> KIXa;

        /// <summary>
        /// Loader tries one System32 MUI lookup on every OS, with arguments 8 and 5.
        /// </summary>
        public static readonly wLY.iLn<string> jIXq;

        /// <summary>
        /// Loader tries one System32 MUI lookup on every OS, with arguments 8 and 3.
        /// </summary>
        public static readonly wLY.iLn<string> cIXV;

        /// <summary>
        /// Loader tries one System32 MUI lookup on every OS, with arguments 10 and 2.
        /// </summary>
        public static readonly wLY.iLn<string> NIXt;

        /// <summary>
        /// Loader consults PRI system resources on Win11 only.
        /// </summary>
        public static readonly wLY.iLn<string> SIX8;

        /// <summary>
        /// Loader tries one Windows MUI lookup on Win11 only.
        /// </summary>
        public static readonly wLY.iLn<string> HIXx;

        /// <summary>
        /// Loader tries one System32 MUI lookup on Win11 only.
        /// </summary>
        public static readonly wLY.iLn<string> yIXo;

        /// <summary>
        /// Loader tries PRI system resources and then a System32 MUI lookup, both only on Win11.
        /// </summary>
        public static readonly wLY.iLn<string> zIXG;

        /// <summary>
        /// Default holds two strings, but a successful Win11 lookup replaces them with a
        /// single-element array.
        /// </summary>
        public static readonly wLY.iLn<string> LIXP;

        /// <summary>
        /// Default holds two strings; only a Win11 Windows MUI lookup can replace them, and then
        /// with a single-element array.
        /// </summary>
        public static readonly wLY.iLn<string> lIXb;

        /// <summary>
        /// Loader consults PRI system resources on Win11 only.
        /// </summary>
        public static readonly wLY.iLn<string> tIXz;

        /// <summary>
        /// Calls FS5.cSh.MSZ with decimal.One on every read, so each entry built in the static
        /// constructor is given the result of a separate call.
        /// </summary>
        private static FS5.cSh CacheSettings
        {
            get { return FS5.cSh.MSZ(decimal.One); }
        }

        /// <summary>
        /// Part of the GarneNix package.
        /// 
        /// Get a list of all physical installed files matching the paths also found in folderMatch.
        /// </summary>
        [zcq.Gca]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "AV1515:Identifier has non-separated or non-alphabetic characters")]
        public static List<string> GetInstalledAppFolderFilesDONOTUSE(zIfU.BFData bfData, string folderMatch, string filenamePattern)
        {
            // Any exception from the registry, path or file search calls lands in the catch below.
            // The caller then receives an empty list instead of an exception.
            try
            {
                // Read once before the loop; the language is appended to folderMatch for every
                // subkey tested.
                string lang = AIdU.zId2.GetLanguageMui();
                // Base folder that each registry subkey name is joined onto to form a candidate
                // path.
                string folder = bIcc.lIcn.GetFolderFor_ProgramFiles_WindowsAppsDONOTENUMERATE(bfData);
                string[] subDirs;
                // Enumerates subkey names under a ClassesRoot key. If the call reports failure,
                // the loop is skipped and the empty list at the end is returned.
                if (DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(-1031070423 ^ -1980618760 ^ BnLs.inLf.pn4Q.Bn4X), out subDirs))
                {
                    // Subkeys are tested in the order GetSubKeyNames returns them, and the first
                    // one that passes wins. When several subkeys would pass, only the first one's
                    // files are returned.
                    foreach (string subDir in subDirs)
                    {
                        // Candidate folder under the base folder, named after the current subkey.
                        string path = bIcc.lIcn.Combine(folder, subDir);
                        // Both tests must hold. tMB compares the path against folderMatch followed
                        // by the UI language and a fixed suffix. dIcS checks the path itself, with
                        // false as its second argument. Because of &&, dIcS is not called when tMB
                        // fails.
                        if (qMW.QM4.tMB(path, folderMatch + lang + InH5.AnHh.KnQX(921100232 ^ 132391083 ^ BnLs.inLf.pn4Q.TnW9)) && bIcc.lIcn.dIcS(path, false))
                        {
                            List<string> files = new List<string>();
                            // Searches the matched folder using the pattern converted by vI7v,
                            // with the three flags passed as true, true, false. Each file the
                            // search reports is handed to the callback together with its name
                            // parts, attribute flags, timestamps and size.
                            gInp.AInw.FindFiles(path, JI7F.eI7g.vI7v(filenamePattern), true, true, false, new yIhq.YIha.OEp7((pathOnly, filenameOnly, fileWithPath, isHidden, isSystem, isDirectory, isReparsePoint, isFileOffline, dateCreatedUtc, dateModifiedUtc, dateAccessedUtc, fileSize) =>
                            {
                                // Only the full path is recorded, and isHidden, isSystem and the
                                // other flags are not checked. Every file the search reports
                                // therefore ends up in the list as a path, not a bare file name.
                                files.Add(fileWithPath);
                                return true;
                            }));
                            // Returns straight out of the loop, so remaining subkeys are never
                            // examined. An empty list here means a folder matched but the search
                            // reported no files.
                            return files; //We are found and done!
                        }
                    }
                }
                // Reached when the registry call failed, returned no subkeys, or no subkey passed
                // both tests.
                return new List<string>(); //No App folder found.            
            }
            catch (Exception ex)
            {
                // Logs the exception in InfoUnlessExceptionThenFail mode at level L1_Important.
                // The two strings and the trailing number are passed to the logger as they stand.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1022739090 ^ -1919883143 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1764396925 ^ BnLs.inLf.pn4Q.LnLm), 54);
                // Same empty result as the not-found case, so a caller cannot tell a failure from
                // a miss by the return value alone.
                return new List<string>();
            }
        }

        /// <summary>
        /// Adds one debug info section holding the current MUI language followed by the listed
        /// entries, each at Normal level. Any exception is logged and swallowed, so a failing entry
        /// does not stop the caller's own debug output.
        /// </summary>
        internal static void AddDebugInfoSection(yR9.wRA debugInfo)
        {
            try
            {
                // The using block disposes the section when the writes finish, or when one of them
                // throws, before control reaches the catch.
                using (dRk.NRm section = debugInfo.qRK(true, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal, InH5.AnHh.KnQX(-1382551077 ^ -1024794883 ^ BnLs.inLf.pn4Q.anLK)))
                {
                    // Calls GetLanguageMui again rather than reusing a stored value, so the
                    // section reflects the language at the time of the report.
                    section.SNX(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1990096780 ^ BnLs.inLf.pn4Q.Wn4G), AIdU.zId2.GetLanguageMui(), ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    // Every field is assigned by now, because calling any static method of this
                    // class first runs the static constructor. Entries are written in this fixed
                    // order, which differs from their declaration order.
                    section.CNU<string>(bIXy, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(KIXa, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(KIXe, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(bIXm, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(LIXk, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(iIX1, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(cIXw, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(EIXp, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(SIX8, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(HIXx, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(yIXo, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(zIXG, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(LIXP, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(lIXb, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                    section.CNU<string>(tIXz, ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal);
                }
            }
            catch (Exception ex)
            {
                // Logs with the same mode and level as the file search handler and does not
                // rethrow, so AddDebugInfoSection itself never throws from these calls.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2134716651 << 6 ^ -9138420 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(725043382 << 2 ^ -975396442 ^ BnLs.inLf.pn4Q.lnWs), 86);
            }
        }

        /// <summary>
        /// Runs once, before the first access to any static member, and assigns all eighteen
        /// entries. An exception here would surface to the first caller as a
        /// TypeInitializationException, and later accesses to the class would throw it again.
        /// </summary>
        static lIX3()
        {
            // First statement, so it has run before any CacheSettings read or iLn constructor
            // below.
            FnLg.znLS.zY7Q();

            // Every entry follows one pattern: key string, default values array, CacheSettings,
            // loader delegate, and null as the last argument. C# requires both out parameters to
            // be set on every path, which is why each return is preceded by a mode and an
            // extra-info assignment.
            bIXy = new wLY.iLn<string>(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1331137520 ^ BnLs.inLf.pn4Q.lnWs), new string[]
            {
                InH5.AnHh.KnQX(-539085880 ^ -372073778 ^ BnLs.inLf.pn4Q.znWL)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string details;
                // Win11 only: the Windows MUI lookup with arguments 37 and 0 is tried first.
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -390230286 ^ BnLs.inLf.pn4Q.anLi), 37u, 0u, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1159477730 ^ BnLs.inLf.pn4Q.Xn4b), out details);
                    // An empty result counts as not found and falls through to the next source; it
                    // is never returned as a loaded value.
                    if (value.Length > 0)
                    {
                        // A hit is reported as ValueLoadedFromSource and wrapped in a new
                        // one-element array in place of valuesCurrent.
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-680101930 << 1 ^ -1276211157 ^ BnLs.inLf.pn4Q.HnLV);
                        return new string[] { value };
                    }
                }
                // Win11 reaches this test when the first lookup was empty, so on Win11 both
                // sources are tried in turn; Win10 starts here. Example: on Win10, an empty PRI
                // result moves on to the MUI lookup below, and if that is also empty the defaults
                // come back.
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    // PRI lookup takes the BFData value from xIsT and two string arguments.
                    string priValue = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(1647785640 << 5 ^ 1537667669 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(1641767670 ^ 804079746 ^ BnLs.inLf.pn4Q.TnWW));
                    if (priValue.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1129887134 ^ 455980814 ^ BnLs.inLf.pn4Q.An4B);
                        return new string[] { priValue };
                    }
                }
                // Last source, tried on every OS version, including ones other than Win10 and
                // Win11. This overload takes a single numeric argument, 533.
                string muiValue = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-1903482288 ^ -1962087109 ^ BnLs.inLf.pn4Q.LnL5), 533u, InH5.AnHh.KnQX(-1903482288 ^ -1910343804 ^ BnLs.inLf.pn4Q.anLi), out details);
                if (muiValue.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(1717301895 >> 3 ^ 54778777 ^ BnLs.inLf.pn4Q.Fn4V);
                    return new string[] { muiValue };
                }
                // No source produced text, so the current values are returned unchanged and
                // flagged DefaultValue. Each return path sets its own extra-info string.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(1585541603 ^ 2006647860 ^ BnLs.inLf.pn4Q.jn4w);
                return valuesCurrent;
            }), null);

            // This loader has no OS check, so both lookups can run on any version until one yields
            // text.
            bIXm = new wLY.iLn<string>(InH5.AnHh.KnQX(746894496 ^ 2009083697 ^ BnLs.inLf.pn4Q.Yn4z), new string[]
            {
                InH5.AnHh.KnQX(-1382551077 ^ -1698103651 ^ BnLs.inLf.pn4Q.InWD)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string details;
                // First source: Windows MUI with the single numeric argument 543.
                string value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-539085880 ^ -1800952667 ^ BnLs.inLf.pn4Q.Bn4X), 543u, InH5.AnHh.KnQX(-1064210425 ^ -477721617 ^ BnLs.inLf.pn4Q.Pn46), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(-93504250 ^ -1562600500 ^ BnLs.inLf.pn4Q.XnLw);
                    return new string[] { value };
                }
                // Second source, reached only if the first was empty: System32 MUI with arguments
                // 34 and 7. The same value variable is reused.
                value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(-499308115 ^ -12626160 ^ BnLs.inLf.pn4Q.HnLV), 34u, 7u, InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1228723208 ^ BnLs.inLf.pn4Q.qnWE), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(1884340331 ^ 1578925141 ^ BnLs.inLf.pn4Q.bn42);
                    return new string[] { value };
                }
                // Both lookups empty: current values returned unchanged with DefaultValue.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 612289591 ^ BnLs.inLf.pn4Q.KnWT);
                return valuesCurrent;
            }), null);

            // Both lookups use the argument pair 34 and 6. Only the base location differs: Windows
            // first, System32 second.
            LIXk = new wLY.iLn<string>(InH5.AnHh.KnQX(-745913582 ^ -88861638 ^ BnLs.inLf.pn4Q.Tn48), new string[]
            {
                InH5.AnHh.KnQX(724685064 << 1 ^ 341459602 ^ BnLs.inLf.pn4Q.hnWd)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string details;
                string value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -2097401283 ^ BnLs.inLf.pn4Q.VnWg), 34u, 6u, InH5.AnHh.KnQX(-93504250 ^ -1727415660 ^ BnLs.inLf.pn4Q.LnLm), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(-307839273 ^ -994260032 ^ BnLs.inLf.pn4Q.jn4w);
                    return new string[] { value };
                }
                // Reached only when the Windows lookup returned an empty string.
                value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(1481407671 ^ 752866097 ^ BnLs.inLf.pn4Q.tnLM), 34u, 6u, InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -462943575 ^ BnLs.inLf.pn4Q.Wn4R), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(921100232 ^ 1435389638 ^ BnLs.inLf.pn4Q.LnLm);
                    return new string[] { value };
                }
                // Neither location produced text.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -313679927 ^ BnLs.inLf.pn4Q.Pn46);
                return valuesCurrent;
            }), null);

            // Reverses the usual base order: System32 MUI with 37 and 3 first, then Windows MUI
            // with the single argument 590.
            iIX1 = new wLY.iLn<string>(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -851735193 ^ BnLs.inLf.pn4Q.VnWS), new string[]
            {
                InH5.AnHh.KnQX(-683474306 ^ -27957501 ^ BnLs.inLf.pn4Q.jn4w)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string details;
                string value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1186696065 ^ BnLs.inLf.pn4Q.Nn4J), 37u, 3u, InH5.AnHh.KnQX(-603801112 ^ -884212017 ^ BnLs.inLf.pn4Q.fn4x), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(1747777553 ^ 593090286 ^ BnLs.inLf.pn4Q.Bn4X);
                    return new string[] { value };
                }
                // Fallback reached only when the System32 lookup was empty.
                value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-696440947 >> 6 ^ -1048515605 ^ BnLs.inLf.pn4Q.Sn4H), 590u, InH5.AnHh.KnQX(1647785640 << 5 ^ 509305850 ^ BnLs.inLf.pn4Q.XnLw), out details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(921100232 ^ 294100497 ^ BnLs.inLf.pn4Q.wn4j);
                    return new string[] { value };
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(1640334930 ^ 1820731910 ^ BnLs.inLf.pn4Q.Nn4J);
                return valuesCurrent;
            }), null);

            // This loader never reads a resource. Every call returns valuesCurrent marked
            // DefaultValue, so the entry keeps whatever values it already holds.
            cIXw = new wLY.iLn<string>(InH5.AnHh.KnQX(-1038437996 ^ -445128487 ^ BnLs.inLf.pn4Q.wn4j), new string[]
            {
                InH5.AnHh.KnQX(2128409294 ^ 820431102 ^ BnLs.inLf.pn4Q.TnWW)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(1641767670 ^ 343487465 ^ BnLs.inLf.pn4Q.RnLJ);
                return valuesCurrent;
            }), null);

            // Only Win11 and Win10 consult PRI resources here.
            EIXp = new wLY.iLn<string>(InH5.AnHh.KnQX(~-830590478 ^ 1199743055 ^ BnLs.inLf.pn4Q.KnWT), new string[]
            {
                InH5.AnHh.KnQX(1747777553 ^ 396739447 ^ BnLs.inLf.pn4Q.UnLk)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-276942087 ^ -1211132817 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(-910786162 ^ -87059714 ^ BnLs.inLf.pn4Q.VnWg));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-1231605120 ^ -1785930102 ^ BnLs.inLf.pn4Q.Pn46);
                        return new string[] { value };
                    }
                    // Within the Win10/Win11 branch an empty PRI result ends the chain, with no
                    // MUI fallback.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-962612217 ^ -874768301 ^ BnLs.inLf.pn4Q.Nn4J);
                    return valuesCurrent;
                }
                // Any other OS version lands here without a lookup. The extra-info string differs
                // from the branch above, so the two default outcomes can be told apart.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 469800287 ^ BnLs.inLf.pn4Q.Wn4G);
                return valuesCurrent;
            }), null);

            // Separate chains per OS. Win11: Windows MUI (57, 0), System32 MUI (95, 8), System32
            // MUI (3182), Windows MUI (900), then PRI. Win10: the same chain without the first
            // step, with the (95, 8) step only when the 1607 check passes. Each step runs only
            // when every earlier one returned empty.
            KIXe = new wLY.iLn<string>(InH5.AnHh.KnQX(-93504250 ^ -1575735720 ^ BnLs.inLf.pn4Q.An4B), new string[]
            {
                InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -469631142 ^ BnLs.inLf.pn4Q.Yn4U)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string details;
                string value;
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    // First Win11 source, used only on Win11.
                    value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-1491047622 ^ -2076754118 ^ BnLs.inLf.pn4Q.Pn46), 57u, 0u, InH5.AnHh.KnQX(-1409282273 ^ -202458772 ^ BnLs.inLf.pn4Q.FnLq), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1641767670 ^ 1635658206 ^ BnLs.inLf.pn4Q.anLi);
                        return new string[] { value };
                    }
                    // Second Win11 source; the same call is also the first Win10 step below.
                    value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(~-1843635351 ^ 274201427 ^ BnLs.inLf.pn4Q.Wn4G), 95u, 8u, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -2060497630 ^ BnLs.inLf.pn4Q.Bn4X), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-70070245 ^ -757034327 ^ BnLs.inLf.pn4Q.Tn48);
                        return new string[] { value };
                    }
                    // Single-argument overload with 3182; the Win10 chain repeats this call.
                    value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(1114268477 << 6 ^ -208316350 ^ BnLs.inLf.pn4Q.lnWs), 3182u, InH5.AnHh.KnQX(994190425 << 6 ^ -105429086 ^ BnLs.inLf.pn4Q.Tn48), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(2134716651 << 6 ^ -2060537824 ^ BnLs.inLf.pn4Q.An4g);
                        return new string[] { value };
                    }
                    // Windows MUI with the single argument 900, shared with the Win10 chain.
                    value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(~2087252623 ^ -30413831 ^ BnLs.inLf.pn4Q.Wn4G), 900u, InH5.AnHh.KnQX(-910786162 ^ -287583983 ^ BnLs.inLf.pn4Q.wn4j), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-1176472409 ^ -2026516050 ^ BnLs.inLf.pn4Q.Sn4H);
                        return new string[] { value };
                    }
                    // Last Win11 source, PRI system resources.
                    value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -109704477 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(282449369 ^ 750015121 ^ BnLs.inLf.pn4Q.SnW4));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1640334930 ^ 1187172660 ^ BnLs.inLf.pn4Q.bnLO);
                        return new string[] { value };
                    }
                    // All five Win11 sources were empty.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-997252079 << 5 ^ -1935366679 ^ BnLs.inLf.pn4Q.Ln4p);
                    return valuesCurrent;
                }
                // Not reached on Win11, because every path in the Win11 branch returns.
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    // Build check passes decimal.Zero. When it returns false, the (95, 8) lookup
                    // is skipped and the chain starts at the 3182 lookup. Example: a Win10 build
                    // failing the check tries three sources instead of four.
                    if (oIRR.hIR9.IsWindows10_1607_OrHigher(decimal.Zero))
                    {
                        value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 55989804 ^ BnLs.inLf.pn4Q.FnWl), 95u, 8u, InH5.AnHh.KnQX(213156674 ^ 2058874232 ^ BnLs.inLf.pn4Q.KnWT), out details);
                        if (value.Length > 0)
                        {
                            returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                            returnedExtraInfo = InH5.AnHh.KnQX(1253894659 ^ 69871859 ^ BnLs.inLf.pn4Q.Qn4F);
                            return new string[] { value };
                        }
                    }
                    // Reached on every Win10 build, either after an empty (95, 8) result or
                    // directly when the build check failed.
                    value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(263086578 ^ 1473995180 ^ BnLs.inLf.pn4Q.An4B), 3182u, InH5.AnHh.KnQX(~-1843635351 ^ 467937917 ^ BnLs.inLf.pn4Q.Rn47), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(545061979 ^ 376967917 ^ BnLs.inLf.pn4Q.znWL);
                        return new string[] { value };
                    }
                    value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-1182085536 ^ -2024550123 ^ BnLs.inLf.pn4Q.Sn4H), 900u, InH5.AnHh.KnQX(1219370206 >> 2 ^ 397207960 ^ BnLs.inLf.pn4Q.LnL5), out details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-335452966 ^ -1126402181 ^ BnLs.inLf.pn4Q.UnWX);
                        return new string[] { value };
                    }
                    // Last Win10 source, PRI system resources.
                    value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-230138159 ^ -1879309336 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(2072922194 ^ 901276058 ^ BnLs.inLf.pn4Q.TnWW));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-1160861851 << 1 ^ 770199454 ^ BnLs.inLf.pn4Q.An4B);
                        return new string[] { value };
                    }
                    // All Win10 sources were empty.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(746894496 ^ 1519110940 ^ BnLs.inLf.pn4Q.KnWT);
                    return valuesCurrent;
                }
                // OS is neither Win11 nor Win10, so no lookup is made at all.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(~914771354 ^ -293673507 ^ BnLs.inLf.pn4Q.bnLO);
                return valuesCurrent;
            }), null);

            // Win11 and Win10 each get a single PRI lookup with different string arguments, with
            // no fallback inside either branch.
            KIXa = new wLY.iLn<string>(InH5.AnHh.KnQX(~2087252623 ^ -322265235 ^ BnLs.inLf.pn4Q.sn4E), new string[]
            {
                InH5.AnHh.KnQX(213156674 ^ 845767099 ^ BnLs.inLf.pn4Q.Sn4H)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-1903482288 ^ -1902420012 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-364667116 >> 3 ^ -532017273 ^ BnLs.inLf.pn4Q.HnLV));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-70070245 ^ -1253830539 ^ BnLs.inLf.pn4Q.Qn4F);
                        return new string[] { value };
                    }
                    // Empty Win11 PRI result ends the chain.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1382551077 ^ -1160600052 ^ BnLs.inLf.pn4Q.fn4x);
                    return valuesCurrent;
                }
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-53543183 ^ -1507176605 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-230138159 ^ -561358846 ^ BnLs.inLf.pn4Q.knWf));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1982361036 ^ 1362049390 ^ BnLs.inLf.pn4Q.bnLO);
                        return new string[] { value };
                    }
                    // Empty Win10 PRI result ends the chain.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1927366834 ^ BnLs.inLf.pn4Q.RnLJ);
                    return valuesCurrent;
                }
                // Any other OS version skips the lookups entirely.
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-745913582 ^ -557192172 ^ BnLs.inLf.pn4Q.Nn4J);
                return valuesCurrent;
            }), null);

            // One System32 MUI lookup with 8 and 5 on every OS; an empty result goes straight to
            // the default.
            jIXq = new wLY.iLn<string>(InH5.AnHh.KnQX(-745913582 ^ -703779459 ^ BnLs.inLf.pn4Q.LnL5), new string[]
            {
                InH5.AnHh.KnQX(-1382551077 ^ -1026923596 ^ BnLs.inLf.pn4Q.sn4E)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 603189815 ^ BnLs.inLf.pn4Q.FnLq), 8u, 5u, InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -405374413 ^ BnLs.inLf.pn4Q.LnLm), out string details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1064210425 ^ -1742677273 ^ BnLs.inLf.pn4Q.XnLw);
                    return new string[] { value };
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1019816889 ^ BnLs.inLf.pn4Q.RnLJ);
                return valuesCurrent;
            }), null);

            // One System32 MUI lookup with 8 and 3 on every OS; an empty result goes straight to
            // the default.
            cIXV = new wLY.iLn<string>(InH5.AnHh.KnQX(-1844291292 ^ -1989145859 ^ BnLs.inLf.pn4Q.qnWE), new string[]
            {
                InH5.AnHh.KnQX(~1022739090 ^ -2005729230 ^ BnLs.inLf.pn4Q.Bn4X)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 249906535 ^ BnLs.inLf.pn4Q.sn4E), 8u, 3u, InH5.AnHh.KnQX(679816319 << 6 ^ 1424317827 ^ BnLs.inLf.pn4Q.RnLJ), out string details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(-307839273 ^ -1833736024 ^ BnLs.inLf.pn4Q.xn4y);
                    return new string[] { value };
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-1862942099 ^ -444221989 ^ BnLs.inLf.pn4Q.cn4i);
                return valuesCurrent;
            }), null);

            // One System32 MUI lookup with 10 and 2 on every OS; an empty result goes straight to
            // the default.
            NIXt = new wLY.iLn<string>(InH5.AnHh.KnQX(-1176472409 ^ -457074745 ^ BnLs.inLf.pn4Q.Vn44), new string[]
            {
                InH5.AnHh.KnQX(-683474306 ^ -1402740107 ^ BnLs.inLf.pn4Q.WnLy)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                string value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(994190425 << 6 ^ -141668772 ^ BnLs.inLf.pn4Q.bnLO), 10u, 2u, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1632264523 ^ BnLs.inLf.pn4Q.SnW4), out string details);
                if (value.Length > 0)
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1844291292 ^ -407894705 ^ BnLs.inLf.pn4Q.RnLJ);
                    return new string[] { value };
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-70070245 ^ -1543577146 ^ BnLs.inLf.pn4Q.Xn4b);
                return valuesCurrent;
            }), null);

            // Win11-only PRI lookup. Win10 and other versions fall straight to the default, with a
            // different extra-info string.
            SIX8 = new wLY.iLn<string>(InH5.AnHh.KnQX(~1698837438 ^ -323338074 ^ BnLs.inLf.pn4Q.Rn47), new string[]
            {
                InH5.AnHh.KnQX(-1436410827 ^ -987810209 ^ BnLs.inLf.pn4Q.anLK)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(-696440947 >> 6 ^ -466110201 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(~914771354 ^ -1126437212 ^ BnLs.inLf.pn4Q.RnLJ));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1274323366 ^ BnLs.inLf.pn4Q.FnWl);
                        return new string[] { value };
                    }
                    // Empty Win11 PRI result: no fallback source is tried.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(2047571219 ^ 1886073945 ^ BnLs.inLf.pn4Q.RnLG);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-185926398 ^ -1539841291 ^ BnLs.inLf.pn4Q.UnWX);
                return valuesCurrent;
            }), null);

            // Win11-only Windows MUI lookup with 15 and 1; other versions keep the default.
            HIXx = new wLY.iLn<string>(InH5.AnHh.KnQX(-1107516937 ^ -774712470 ^ BnLs.inLf.pn4Q.Pn4q), new string[]
            {
                InH5.AnHh.KnQX(-1491047622 ^ -1435511716 ^ BnLs.inLf.pn4Q.Nn4J)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(-848854757 ^ -1206387767 ^ BnLs.inLf.pn4Q.cn4i), 15u, 1u, InH5.AnHh.KnQX(1208456493 ^ 1222172687 ^ BnLs.inLf.pn4Q.FnWl), out string details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-1903482288 ^ -595870165 ^ BnLs.inLf.pn4Q.Wn4R);
                        return new string[] { value };
                    }
                    // Empty Win11 result: no fallback source is tried.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1176472409 ^ -1900843901 ^ BnLs.inLf.pn4Q.InWD);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-276942087 ^ -1678929901 ^ BnLs.inLf.pn4Q.tnLM);
                return valuesCurrent;
            }), null);

            // Win11-only System32 MUI lookup with 1380 and 7; other versions keep the default.
            yIXo = new wLY.iLn<string>(InH5.AnHh.KnQX(681608544 >> 1 ^ 1149321971 ^ BnLs.inLf.pn4Q.UnWX), new string[]
            {
                InH5.AnHh.KnQX(-1231605120 ^ -1579256245 ^ BnLs.inLf.pn4Q.fn4x)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(-706711971 ^ -151286005 ^ BnLs.inLf.pn4Q.Pn46), 1380u, 7u, InH5.AnHh.KnQX(-645596526 ^ -2126950470 ^ BnLs.inLf.pn4Q.XnLw), out string details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(263086578 ^ 967475248 ^ BnLs.inLf.pn4Q.znWL);
                        return new string[] { value };
                    }
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(2031472895 ^ 213352574 ^ BnLs.inLf.pn4Q.RnLJ);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 2117165825 ^ BnLs.inLf.pn4Q.Wn4G);
                return valuesCurrent;
            }), null);

            // Win11 tries PRI resources first, then System32 MUI with 1269 and 0; other versions
            // keep the default.
            zIXG = new wLY.iLn<string>(InH5.AnHh.KnQX(-696440947 >> 6 ^ -2072439723 ^ BnLs.inLf.pn4Q.WnLy), new string[]
            {
                InH5.AnHh.KnQX(-767846020 >> 6 ^ -87061080 ^ BnLs.inLf.pn4Q.LnL5)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(2134716651 << 6 ^ -215105852 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(1901625209 >> 3 ^ 1145670073 ^ BnLs.inLf.pn4Q.An4g));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(-1213342038 ^ -107219718 ^ BnLs.inLf.pn4Q.TnWW);
                        return new string[] { value };
                    }
                    // Fallback within Win11, reached only when the PRI result was empty.
                    value = CIJX.wIJd.GetStringFromMui_WindowsSystem32(InH5.AnHh.KnQX(-1141904921 ^ -2003371513 ^ BnLs.inLf.pn4Q.VnWg), 1269u, 0u, InH5.AnHh.KnQX(1253894659 ^ 1207129431 ^ BnLs.inLf.pn4Q.Nn4J), out string details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -277781321 ^ BnLs.inLf.pn4Q.bnLO);
                        return new string[] { value };
                    }
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(2047571219 ^ 93216723 ^ BnLs.inLf.pn4Q.UnLk);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(1717301895 >> 3 ^ 1325303112 ^ BnLs.inLf.pn4Q.hnWd);
                return valuesCurrent;
            }), null);

            // The default array has two elements, while a loaded result has one. A successful
            // Win11 lookup therefore changes the entry's element count from two to one.
            LIXP = new wLY.iLn<string>(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1283131573 ^ BnLs.inLf.pn4Q.tnLM), new string[]
            {
                InH5.AnHh.KnQX(-1436410827 ^ -1670714285 ^ BnLs.inLf.pn4Q.znWL),
                InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1365619531 ^ BnLs.inLf.pn4Q.Pn46)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 740099527 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(~1698837438 ^ -1623802594 ^ BnLs.inLf.pn4Q.LnL5));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(746894496 ^ 839689717 ^ BnLs.inLf.pn4Q.xnW0);
                        return new string[] { value };
                    }
                    // Second Win11 source, Windows MUI with 55 and 2, tried when the PRI result
                    // was empty.
                    value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(1447085603 ^ 238648505 ^ BnLs.inLf.pn4Q.An4B), 55u, 2u, InH5.AnHh.KnQX(693565282 ^ 1941854908 ^ BnLs.inLf.pn4Q.enWF), out string details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 162728309 ^ BnLs.inLf.pn4Q.RnLJ);
                        return new string[] { value };
                    }
                    // Both Win11 sources empty: the two-element current values are returned
                    // unchanged.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1970726753 ^ BnLs.inLf.pn4Q.bnLO);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-335452966 ^ -1091440273 ^ BnLs.inLf.pn4Q.Wn4R);
                return valuesCurrent;
            }), null);

            // Two-element default, replaced by a one-element array only when the Win11 Windows MUI
            // lookup with 58 and 1 yields text.
            lIXb = new wLY.iLn<string>(InH5.AnHh.KnQX(-499308115 ^ -1726476606 ^ BnLs.inLf.pn4Q.rnWv), new string[]
            {
                InH5.AnHh.KnQX(2047571219 ^ 1233025835 ^ BnLs.inLf.pn4Q.VnWg),
                InH5.AnHh.KnQX(-1862942099 ^ -1986744594 ^ BnLs.inLf.pn4Q.cnWU)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromMui_Windows(InH5.AnHh.KnQX(1647785640 << 5 ^ 1894678922 ^ BnLs.inLf.pn4Q.znWL), 58u, 1u, InH5.AnHh.KnQX(-539085880 ^ -540910966 ^ BnLs.inLf.pn4Q.VnWS), out string details);
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1641767670 ^ 733604520 ^ BnLs.inLf.pn4Q.An4g);
                        return new string[] { value };
                    }
                    // Empty Win11 result keeps both current values.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-1909027890 >> 1 ^ -147855419 ^ BnLs.inLf.pn4Q.Un4d);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-1160861851 << 1 ^ 785763943 ^ BnLs.inLf.pn4Q.Yn4z);
                return valuesCurrent;
            }), null);

            // Win11-only PRI lookup; other versions, and an empty Win11 result, keep the default.
            tIXz = new wLY.iLn<string>(InH5.AnHh.KnQX(-385063868 ^ -1313742932 ^ BnLs.inLf.pn4Q.XnLw), new string[]
            {
                InH5.AnHh.KnQX(-706711971 ^ -471294113 ^ BnLs.inLf.pn4Q.znWL)
            }, CacheSettings, new wLY.iLn<string>.BEMK((string[] valuesCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
                {
                    string value = CIJX.wIJd.GetStringFromPriSystemResources(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(2072922194 ^ 1993204890 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(725043382 << 2 ^ -2047906660 ^ BnLs.inLf.pn4Q.Tn48));
                    if (value.Length > 0)
                    {
                        returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                        returnedExtraInfo = InH5.AnHh.KnQX(1208456493 ^ 2016622407 ^ BnLs.inLf.pn4Q.Un4d);
                        return new string[] { value };
                    }
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = InH5.AnHh.KnQX(-276942087 ^ -1211132685 ^ BnLs.inLf.pn4Q.XnLw);
                    return valuesCurrent;
                }
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = InH5.AnHh.KnQX(-298144049 << 2 ^ -824104761 ^ BnLs.inLf.pn4Q.Rn47);
                return valuesCurrent;
            }), null);
        }
    }
}
