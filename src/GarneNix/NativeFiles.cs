using System;
using System.IO;

namespace GarneNix
{
    /// <summary>File checks the process tools make before they start a file.</summary>
    public static partial class NativeFiles
    {
        /// <summary>
        /// Whether the file is given as a bare program name (no folder) that Windows finds the way
        /// the command prompt does: in the folders of PATH (a semicolon list), with the extensions
        /// of PATHEXT when the name has none. args is the command line that goes with it.
        /// </summary>
        public static bool IsExecutableFileInPathSemicolonListPATHEXT(string file, string args)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(file) || Path.IsPathRooted(file) || file.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) >= 0)
                {
                    return false;
                }
                string[] extensions = Path.HasExtension(file)
                    ? new[] { "" }
                    : (Environment.GetEnvironmentVariable("PATHEXT") ?? ".COM;.EXE;.BAT;.CMD").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string folder in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    foreach (string extension in extensions)
                    {
                        if (File.Exists(Path.Combine(folder.Trim().Trim('"'), file + extension)))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(file, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>Whether the file is the program that hosts universal apps' frame windows (DirectNCore.L.processDirectiveUAP).</summary>
        public static bool IsUniversalAppHostFile(zIfU.BFData bfData, string path)
        {
            return !string.IsNullOrEmpty(path) && string.Equals(Path.GetFileName(path), DirectNCore.L.processDirectiveUAP, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>The string and flag helpers the process tools write their paths and log lines with.</summary>
    public static partial class ProcessToolsStringExtensions
    {
        /// <summary>The text in double quotes ("" for null).</summary>
        public static string QuoteString(this string text)
        {
            return "\"" + (text ?? "") + "\"";
        }

        /// <summary>true or false, in double quotes.</summary>
        public static string ToStringQuoted(this bool value)
        {
            return QuoteString(value ? "true" : "false");
        }

        /// <summary>Whether the file exists (bIcc.lIcn.sIcU); throwIfNotFound throws when it does not.</summary>
        public static bool IsFileExists(this string path, bool throwIfNotFound)
        {
            return bIcc.lIcn.sIcU(path, throwIfNotFound);
        }

        /// <summary>Whether the folder exists (bIcc.lIcn.dIcS); throwIfNotFound throws when it does not.</summary>
        public static bool IsFolderExists(this string path, bool throwIfNotFound)
        {
            return bIcc.lIcn.dIcS(path, throwIfNotFound);
        }

        /// <summary>The folder the file is in (bIcc.lIcn.GetFileFolder).</summary>
        public static string GetFileFolder(this string path)
        {
            return bIcc.lIcn.GetFileFolder(path);
        }
    }
}
