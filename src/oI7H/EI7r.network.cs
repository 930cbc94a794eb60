using Microsoft.Win32;

namespace oI7H
{
    public static partial class EI7r
    {
        /// <summary>
        /// A registry value as text; "" when the key or value is missing or cannot be read
        /// (logged when logErrors is set). An empty valueName reads the key's default value.
        /// LocalMachine32 and LocalMachine64 read that view of HKEY_LOCAL_MACHINE.
        /// </summary>
        public static string ReadValueString(BFRegistryHiveEnum hive, string keyName, string valueName, bool logErrors)
        {
            try
            {
                RegistryHive registryHive;
                RegistryView view = RegistryView.Default;
                switch (hive)
                {
                    case BFRegistryHiveEnum.ClassesRoot: registryHive = RegistryHive.ClassesRoot; break;
                    case BFRegistryHiveEnum.CurrentUser: registryHive = RegistryHive.CurrentUser; break;
                    case BFRegistryHiveEnum.LocalMachine: registryHive = RegistryHive.LocalMachine; break;
                    case BFRegistryHiveEnum.LocalMachine32: registryHive = RegistryHive.LocalMachine; view = RegistryView.Registry32; break;
                    case BFRegistryHiveEnum.LocalMachine64: registryHive = RegistryHive.LocalMachine; view = RegistryView.Registry64; break;
                    case BFRegistryHiveEnum.Users: registryHive = RegistryHive.Users; break;
                    case BFRegistryHiveEnum.PerformanceData: registryHive = RegistryHive.PerformanceData; break;
                    case BFRegistryHiveEnum.CurrentConfig: registryHive = RegistryHive.CurrentConfig; break;
                    default: throw new ArgumentOutOfRangeException(nameof(hive), hive.ToString());
                }
                using RegistryKey root = RegistryKey.OpenBaseKey(registryHive, view);
                using RegistryKey? key = root.OpenSubKey(keyName, false);
                object? value = key?.GetValue(valueName);
                return value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "";
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc(keyName + "\\" + valueName, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                }
                return "";
            }
        }
    }
}
