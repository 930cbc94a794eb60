using System;
using System.Collections.Generic;
using ElvoRio;
using Microsoft.Win32;
using static ElvoRio.BFPublicEnums;

namespace yIr1
{
    /// <summary>
    /// The monitor split settings in the registry: for each split monitor its bounds and parts, as
    /// JSON in one value under the program's settings key (HKEY_CURRENT_USER).
    /// </summary>
    public static partial class hIrk
    {
        /// <summary>The program's settings key, under which the split settings live.</summary>
        public static readonly string jIrp = Melvorix.RegistryPaths.GetSettingsKeyPath();

        /// <summary>
        /// The key the test layout's splits are saved under: the program's settings key (the key
        /// and value names the monitor configuration gives name the test splits in it).
        /// </summary>
        public static string TestMonitorSplits => jIrp;

        private const string MonitorsKey = "Monitors";
        private const string MonitorSplitsValue = "MonitorSplits";

        /// <summary>The saved splits under basePath\keyName, value valueName; an empty list when none are saved or they can't be read.</summary>
        public static List<BFMonitorEnumSplitBase> LoadMonitorSplitsFromRegistry(string basePath, string keyName, string valueName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(basePath + @"\" + keyName, false))
                {
                    string json = key?.GetValue(valueName) as string ?? "";
                    return rIZj.sIZI.DeserializeFromJson<List<BFMonitorEnumSplitBase>>(json, true, new List<BFMonitorEnumSplitBase>());
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "yIr1", "LoadMonitorSplitsFromRegistry");
                return new List<BFMonitorEnumSplitBase>();
            }
        }

        /// <summary>Saves the splits as JSON under basePath\keyName, value valueName.</summary>
        public static bool SaveMonitorSplitsToRegistry(List<BFMonitorEnumSplitBase> splits, string basePath, string keyName, string valueName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(basePath + @"\" + keyName))
                {
                    key.SetValue(valueName, rIZj.sIZI.SerializeToJson(splits ?? new List<BFMonitorEnumSplitBase>(), false, false), RegistryValueKind.String);
                }
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "yIr1", "SaveMonitorSplitsToRegistry");
                return false;
            }
        }

        /// <summary>
        /// Splits saved in the old form, one value per monitor list (oldValueName, such as
        /// "MonitorSplits_" and the list's key), move to the shared value: when the shared value
        /// holds no splits yet they are saved there, and the old value is deleted either way.
        /// </summary>
        public static void ConvertAndSaveOldMonitorSplitSettings(string oldValueName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(jIrp + @"\" + MonitorsKey, true))
                {
                    if (key == null) return;
                    if (!(key.GetValue(oldValueName) is string oldJson)) return;
                    List<BFMonitorEnumSplitBase> oldSplits = rIZj.sIZI.DeserializeFromJson<List<BFMonitorEnumSplitBase>>(oldJson, true, new List<BFMonitorEnumSplitBase>());
                    if (oldSplits.Count > 0 && LoadMonitorSplitsFromRegistry(jIrp, MonitorsKey, MonitorSplitsValue).Count == 0)
                    {
                        SaveMonitorSplitsToRegistry(oldSplits, jIrp, MonitorsKey, MonitorSplitsValue);
                    }
                    key.DeleteValue(oldValueName, false);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "yIr1", "ConvertAndSaveOldMonitorSplitSettings");
            }
        }
    }
}
