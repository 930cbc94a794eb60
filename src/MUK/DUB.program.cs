using System.Security.Cryptography;
using Microsoft.Win32;
using static ElvoRio.BFPublicEnums;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>The running program's version (its product version); 0.0.0.0 when it can't be read (logged).</summary>
        public static Version GetVersionCurrent()
        {
            try
            {
                return G9H.L9r.tRj(Application.ProductVersion);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return new Version(0, 0, 0, 0);
            }
        }

        /// <summary>The running program's version as text in the given format; "" when it can't be built (logged).</summary>
        public static string GetVersionCurrentString(BFVersionFormatEnum format)
        {
            try
            {
                return Wma.tme.FormatVersionBF(GetVersionCurrent(), format);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>A random generator seeded from the cryptographic generator (never with 0).</summary>
        public static Random GetRandomGenerator()
        {
            byte[] seed = new byte[4];
            using (RNGCryptoServiceProvider generator = new RNGCryptoServiceProvider())
            {
                generator.GetBytes(seed);
            }
            if (seed[0] == 0 && seed[1] == 0 && seed[2] == 0 && seed[3] == 0)
            {
                dITI.wITl.VITc("Retrying GetRandomGenerator", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                seed[0] = 1;
            }
            return new Random(BitConverter.ToInt32(seed, 0));
        }

        /// <summary>
        /// This machine's id: Windows's MachineGuid. Without one, the machine name followed by
        /// "_NoMachineGuid"; "" when both fail (logged).
        /// </summary>
        public static string GetUniqueMachineIdentifier()
        {
            try
            {
                string machineGuid = oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Microsoft\Cryptography\", "MachineGuid", true).Trim();
                if (machineGuid.Length > 0)
                {
                    return machineGuid;
                }
                return Environment.MachineName + "_NoMachineGuid";
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>
        /// The id a licence key gives on this machine: the MD5 (lower-case hex, of the UTF-16
        /// text) of the key without spaces and dashes, upper-cased; "blank" for an empty key or
        /// when forceBlank is set.
        /// </summary>
        public static string kUy(string licenseKey, bool forceBlank)
        {
            if (licenseKey.Length == 0 || forceBlank)
            {
                return "blank";
            }
            string clean = licenseKey.Replace(" ", "").Replace("-", "").Trim().ToUpperInvariant();
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(clean));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>The computer's manufacturer as its BIOS names it; "" when it can't be read.</summary>
        public static string GetMachineMake()
        {
            return oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"HARDWARE\DESCRIPTION\System\BIOS", "SystemManufacturer", true);
        }

        /// <summary>The computer's model as its BIOS names it; "Unknown" when it can't be read.</summary>
        public static string GetMachineModel()
        {
            string model = oI7H.EI7r.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"HARDWARE\DESCRIPTION\System\BIOS", "SystemProductName", true);
            return model.Length > 0 ? model : "Unknown";
        }

        /// <summary>The current user's temp folder; throws when the environment names none.</summary>
        public static string WU1()
        {
            string folder = Path.GetTempPath();
            if (string.IsNullOrWhiteSpace(folder))
            {
                throw new Exception("No Temp folder in Environment Variables");
            }
            return folder;
        }

        /// <summary>The size of a notification-area icon (the small icon size, at least 16).</summary>
        public static int KUt()
        {
            return Math.Max(16, SystemInformation.SmallIconSize.Width);
        }

        /// <summary>
        /// A folder of the given kind for this program, with subFolderOrFilename added (a lone "\"
        /// is appended as text) and the result created as a folder when createFolderIfNotExists is
        /// set. With appendAppFolder the program's own folder (bfData.QIBC(), under "Common" for
        /// the shared data folder) comes between. An unusable folder falls back to the user's
        /// roaming data, then the temp folder. Throws when no folder can be had.
        /// </summary>
        public static string XUw(zIfU.GIf2 bfData, GetSystemFolderModeEnum mode, bool createFolderIfNotExists, string subFolderOrFilename, bool appendAppFolder = true)
        {
            try
            {
                string folder;
                switch (mode)
                {
                    case GetSystemFolderModeEnum.AppDataRoaming: folder = GetUserDataFolder(bfData, appendAppFolder); break;
                    case GetSystemFolderModeEnum.CommonAppData:
                    case GetSystemFolderModeEnum.ProgramDataCommon: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.CommonApplicationData, appendAppFolder, true); break;
                    case GetSystemFolderModeEnum.AppDataLocal: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.LocalApplicationData, appendAppFolder, false); break;
                    case GetSystemFolderModeEnum.MyDocuments: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.MyDocuments, appendAppFolder, false); break;
                    case GetSystemFolderModeEnum.MyPictures: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.MyPictures, appendAppFolder, false); break;
                    case GetSystemFolderModeEnum.ProgramFiles: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.ProgramFiles, appendAppFolder, false); break;
                    case GetSystemFolderModeEnum.ProgramFilesx86: folder = GetSpecialFolder(bfData, Environment.SpecialFolder.ProgramFilesX86, appendAppFolder, false); break;
                    default: throw new Exception("No folder for mode " + mode.ToString());
                }
                if (!string.IsNullOrEmpty(subFolderOrFilename))
                {
                    folder = subFolderOrFilename == "\\" ? folder + subFolderOrFilename : bIcc.lIcn.Combine(folder, subFolderOrFilename);
                }
                if (createFolderIfNotExists)
                {
                    Directory.CreateDirectory(folder);
                }
                return folder;
            }
            catch (Exception ex)
            {
                throw new Exception("cannot get folder with mode " + mode.ToString(), ex);
            }
        }

        private static string GetSpecialFolder(zIfU.GIf2 bfData, Environment.SpecialFolder specialFolder, bool appendAppFolder, bool common)
        {
            try
            {
                string result = CheckFolder(bfData, Environment.GetFolderPath(specialFolder), appendAppFolder, common);
                return result.Length > 0 ? result : GetUserDataFolder(bfData, appendAppFolder);
            }
            catch (Exception)
            {
                return GetUserDataFolder(bfData, appendAppFolder);
            }
        }

        private static string GetUserDataFolder(zIfU.GIf2 bfData, bool appendAppFolder)
        {
            string result = CheckFolder(bfData, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appendAppFolder, false);
            if (result.Length == 0)
            {
                result = CheckFolder(bfData, Path.GetTempPath(), appendAppFolder, false);
            }
            if (result.Length == 0)
            {
                throw new Exception("no suitable current user application data folder found");
            }
            return result;
        }

        /// <summary>The folder with the program's part added; "" when the folder is shorter than a root ("C:\") or the program has no name.</summary>
        private static string CheckFolder(zIfU.GIf2 bfData, string folder, bool appendAppFolder, bool common)
        {
            folder = (folder ?? "").Trim();
            string appFolder = bfData?.QIBC() ?? "";
            if (folder.Length < 3 || appFolder.Length == 0)
            {
                return "";
            }
            string subFolder = appendAppFolder && common ? Path.Combine("Common", appFolder) : appendAppFolder ? appFolder : common ? "Common" : "";
            folder = (subFolder.Length > 0 ? bIcc.lIcn.Combine(folder, subFolder) : folder).Trim();
            return folder.Length >= 3 ? folder : "";
        }
    }
}
