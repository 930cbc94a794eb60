using System;
using System.Collections.Generic;
using ElvoRio;

namespace AIkK
{
    public static partial class CIkB
    {
        // The start menu code's hidden texts that the class holds itself (registry paths, value
        // names, module names and text pieces). The texts are not part of this source: each
        // returns a placeholder that carries its name.
        internal static string TnjA => InH5.AnHh.KnQX("AIkK.CIkB.TnjA");
        internal static string TnjB => InH5.AnHh.KnQX("AIkK.CIkB.TnjB");
        internal static string TnjC => InH5.AnHh.KnQX("AIkK.CIkB.TnjC");
        internal static string TnjD => InH5.AnHh.KnQX("AIkK.CIkB.TnjD");
        internal static string TnjE => InH5.AnHh.KnQX("AIkK.CIkB.TnjE");
        internal static string TnjF => InH5.AnHh.KnQX("AIkK.CIkB.TnjF");
        internal static string TnjR => InH5.AnHh.KnQX("AIkK.CIkB.TnjR");
        internal static string TnjT => InH5.AnHh.KnQX("AIkK.CIkB.TnjT");
        internal static string TnjU => InH5.AnHh.KnQX("AIkK.CIkB.TnjU");
        internal static string LnjU => InH5.AnHh.KnQX("AIkK.CIkB.LnjU");
        internal static string jnjW => InH5.AnHh.KnQX("AIkK.CIkB.jnjW");
        internal static string pnjB => InH5.AnHh.KnQX("AIkK.CIkB.pnjB");
        internal static string ynjC => InH5.AnHh.KnQX("AIkK.CIkB.ynjC");
        internal static string wnjT => InH5.AnHh.KnQX("AIkK.CIkB.wnjT");

        /// <summary>The class's own instance slot (the class is static, so it stays null).</summary>
        private static object pcj7;

        /// <summary>
        /// Whether a replacement start menu may be installed (one of the installation settings is
        /// set), so that GetStartMenuWindowHandle looks for the replacement menus first.
        /// </summary>
        private static bool rIke() => HasAnyCustomValue;

        /// <summary>How a background is drawn.</summary>
        public enum Nnju
        {
            Opaque,
            Transparent
        }

        /// <summary>
        /// The folder of the first running process whose main file matches the pattern, or "" as
        /// DefaultValue when none is running. The process helper must exist.
        /// </summary>
        private static string GetRunningProcessFolder(string processPattern, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            if (zIfU.BFData.TIsX == null)
                throw new Exception($"Should not get here in {nameof(GetRunningProcessFolder)}()");
            returnedExtraInfo = "";
            if (zIfU.BFData.TIsX.wIsi().IsProcessRunningList(false, JI7F.eI7g.PatternToRegEx(processPattern), out List<(uint processId, string name)> processes) != BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning)
            {
                returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                return "";
            }
            returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
            return bIcc.lIcn.GetFileFolder(I5A.R50.k51(processes, default).name);
        }

        /// <summary>
        /// A replacement's on/off flag: false while it is not installed (installationPath ""),
        /// otherwise true only when the registry value is exactly 1.
        /// </summary>
        private static bool GetInstalledFlag(string installationPath, string registryPath, string valueName, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            if (installationPath.Length == 0)
                return false;
            return DirectNShell.Registry.DirectNShellRegistryTools.JI7D(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, registryPath, valueName, 1, false) == 1;
        }

        /// <summary>Start11: its installation folder and its taskbar flag.</summary>
        public abstract class xnj3
        {
            public static readonly xQK.JQs<string> cnjM = new xQK.JQs<string>(InH5.AnHh.KnQX("AIkK.CIkB.xnj3.cnjM"), "", CIkB.dIkt,
                (string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetRunningProcessFolder(InH5.AnHh.KnQX("AIkK.CIkB.xnj3.Process"), out returnedValueMode, out returnedExtraInfo), null);

            public static readonly xQK.JQs<bool> TnjZ = new xQK.JQs<bool>(InH5.AnHh.KnQX("AIkK.CIkB.xnj3.TnjZ"), false, CIkB.dIkt,
                (bool valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetInstalledFlag(cnjM.Value, InH5.AnHh.KnQX("AIkK.CIkB.xnj3.Key"), InH5.AnHh.KnQX("AIkK.CIkB.xnj3.Value"), out returnedValueMode, out returnedExtraInfo), null);
        }

        /// <summary>StartAllBack: its installation folder and its taskbar flag.</summary>
        public abstract class znj1
        {
            public static readonly xQK.JQs<string> Anjp = new xQK.JQs<string>(InH5.AnHh.KnQX("AIkK.CIkB.znj1.Anjp"), "", CIkB.dIkt,
                (string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetRunningProcessFolder(InH5.AnHh.KnQX("AIkK.CIkB.znj1.Process"), out returnedValueMode, out returnedExtraInfo), null);

            public static readonly xQK.JQs<bool> nnje = new xQK.JQs<bool>(InH5.AnHh.KnQX("AIkK.CIkB.znj1.nnje"), false, CIkB.dIkt,
                (bool valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetInstalledFlag(Anjp.Value, InH5.AnHh.KnQX("AIkK.CIkB.znj1.Key"), InH5.AnHh.KnQX("AIkK.CIkB.znj1.Value"), out returnedValueMode, out returnedExtraInfo), null);
        }

        /// <summary>StartIsBack: its installation folder and its taskbar flag.</summary>
        public abstract class dnja
        {
            public static readonly xQK.JQs<string> fnjV = new xQK.JQs<string>(InH5.AnHh.KnQX("AIkK.CIkB.dnja.fnjV"), "", CIkB.dIkt,
                (string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetRunningProcessFolder(InH5.AnHh.KnQX("AIkK.CIkB.dnja.Process"), out returnedValueMode, out returnedExtraInfo), null);

            public static readonly xQK.JQs<bool> Fnjt = new xQK.JQs<bool>(InH5.AnHh.KnQX("AIkK.CIkB.dnja.Fnjt"), false, CIkB.dIkt,
                (bool valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetInstalledFlag(fnjV.Value, InH5.AnHh.KnQX("AIkK.CIkB.dnja.Key"), InH5.AnHh.KnQX("AIkK.CIkB.dnja.Value"), out returnedValueMode, out returnedExtraInfo), null);
        }

        /// <summary>One more replacement's installation folder.</summary>
        public abstract class enjy
        {
            public static readonly xQK.JQs<string> Onjk = new xQK.JQs<string>(InH5.AnHh.KnQX("AIkK.CIkB.enjy.Onjk"), "", CIkB.dIkt,
                (string valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
                    GetRunningProcessFolder(InH5.AnHh.KnQX("AIkK.CIkB.enjy.Process"), out returnedValueMode, out returnedExtraInfo), null);
        }

        public abstract partial class Vnj8
        {
            /// <summary>The folder its loader jd.alh finds (the running process's folder).</summary>
            public static readonly xQK.JQs<string> Bnjo = new xQK.JQs<string>(InH5.AnHh.KnQX("AIkK.CIkB.Vnj8.Bnjo"), "", CIkB.dIkt, jd.alg.alh, null);

            internal sealed partial class jd
            {
                public static readonly jd alg = new jd();
            }
        }

        public abstract partial class unj7
        {
            internal sealed partial class iy
            {
                /// <summary>
                /// Start10's start button image: the image file (a hidden name) in the installation
                /// folder lnjh, at full opacity. Null as DefaultValue while Start10 is not installed
                /// or the file is missing; the current value is kept while the file is the same.
                /// </summary>
                internal CIkB.unj7.Tnrb aku(CIkB.unj7.Tnrb valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
                {
                    returnedExtraInfo = "";
                    string folder = CIkB.unj7.lnjh.Value;
                    string imageFile = folder.Length > 0 ? bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX("AIkK.CIkB.unj7.ImageFile")) : "";
                    if (imageFile.Length == 0 || !System.IO.File.Exists(imageFile))
                    {
                        returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                        return null;
                    }
                    returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                    if (valueCurrent != null && string.Equals(valueCurrent.Qnrz, imageFile, StringComparison.OrdinalIgnoreCase))
                        return valueCurrent;
                    return new CIkB.unj7.Tnrb(imageFile, VALLATRO.KYu.FromFile(imageFile), byte.MaxValue);
                }
            }
        }
    }
}
