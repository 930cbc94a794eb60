/*
 * Loads the Windows time zone definitions from the local machine registry into a cached list and
 * looks zones up by name. The cache's getter reads each subkey under the Time Zones key and builds
 * one BFTimeZoneInfo per zone from its key name, display, daylight and standard names, and raw Tzi
 * bytes. The list is refreshed on the interval set in RegistryTools. Every lookup here ends in
 * GetTimeZone, which maps a blank name, "Current" or "Local" to the machine's standard name and
 * returns null when nothing matches. GetTimeZoneOrFail turns that null into an exception.
 */
using BFClientTools.BFPublicEnums;
using Microsoft.Win32;

namespace ElvoRio;

public static class TimeZoneHelper
{
    public static readonly CachedSingleValue<List<BFTimeZoneInfo>> ListOfTimeZones_UseGetterNoDirect = new
    (
        CachedSingleValueName: "ListOfTimeZones",
        PreviouslyLoadedValue: null,
        TimeToWaitBetweenUpdatesNeverExpireIsZero: RegistryTools.RefreshIntervalTimeZoneHours,
        GetterMethod: (List<BFTimeZoneInfo> valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
        {
            try
            {

                using RegistryKey hklmKey = DirectNShell.Registry.DirectNShellRegistryTools.GetRegistryKey(BFRegistryHiveEnum.LocalMachine);
                using RegistryKey _keyZones = hklmKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones") ??
                    throw new Exception("No time zone registry key."); ;

                List<BFTimeZoneInfo> newTimeZoneInfoList = [];
                string[] MergedSubKeyNames = _keyZones.GetSubKeyNames();
                for (int z = 0; z < MergedSubKeyNames.Length; z++)
                {
                    string KeyName = MergedSubKeyNames[z];

                    using RegistryKey ZoneKeyHandle = _keyZones.OpenSubKey(KeyName) ??
                        throw new Exception("No time zone subkey.");

                    // A missing subkey, or a zone without a Tzi value (the cast of a plain object
                    // throws), sends the whole load to the catch below instead of skipping only
                    // that zone.
                    newTimeZoneInfoList.Add
                    (
                        new BFTimeZoneInfo
                        (
                            KeyName.Wash().Trim(),
                            ZoneKeyHandle.GetValue("Display").Wash(),
                            ZoneKeyHandle.GetValue("Dlt").Wash(),
                            ZoneKeyHandle.GetValue("Std").Wash(),
                            (byte[])(ZoneKeyHandle.GetValue("Tzi") ?? new object())
                        )
                    );
                }

                // An empty result counts as a failure, so the cache never holds an empty list as
                // if it were loaded.
                if (newTimeZoneInfoList.Count == 0)
                {
                    throw new Exception("Empty list of time zone strings.");
                }

                returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return newTimeZoneInfoList;
            }
            catch (Exception ex)
            {
                // Failures are logged and handed to the cache as DefaultValue with a null list.
                // GetTimeZone then throws on the null inside its own try and returns null.
                BFDebug.WriteLineTo("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                returnedExtraInfo = "";
                return null;
            }
        },
        SetterMethod: null
    );

    public static BFTimeZoneInfo GetTimeZoneIncludeNulls(string? nameStandard)
    {
        // Unlike GetTimeZone, a null or empty name returns null here instead of resolving to the
        // machine's current zone.
        if (string.IsNullOrEmpty(nameStandard))
        {
            return null;
        }
        return GetTimeZone(nameStandard);
    }

    public static BFTimeZoneInfo GetTimeZoneOrFail(string nameStandard)
    {
        return GetTimeZone(nameStandard) ?? throw new Exception("Time zone cannot be found: " + nameStandard);
    }

    public static BFTimeZoneInfo GetTimeZone(string nameStandard)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(nameStandard))
            {
                // "Current" and "Local" are case-insensitive aliases for the machine's own zone,
                // resolved just below.
                if (nameStandard.EqualsOrdinalIgnoreCase("Current") || nameStandard.EqualsOrdinalIgnoreCase("Local"))
                {
                    nameStandard = null;
                }
            }
            if (string.IsNullOrWhiteSpace(nameStandard))
            {
                nameStandard = TimeZone.CurrentTimeZone.StandardName;
            }

            List<BFTimeZoneInfo> searchList = ListOfTimeZones_UseGetterNoDirect.Value ?? throw new Exception("List of time zones was null.");
            foreach (var x in searchList)
            {
                // The name may match either the standard name or the registry key name, and the
                // first match in list order wins.
                if (x.NameStandard.EqualsOrdinalIgnoreCase(nameStandard) || x.RegKeyName.EqualsOrdinalIgnoreCase(nameStandard))
                {
                    return x;
                }
            }
            // This exception is caught just below, logged with the searched name, and turned into
            // a null return.
            throw new Exception("Could not find time zone.");
        }
        catch (Exception ex)
        {
            BFDebug.WriteLineTo("name standard = " + nameStandard, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
        return null;
    }

    public static BFTimeZoneInfo GetCurrentTimeZone()
    {
        try
        {
            return GetTimeZone(TimeZone.CurrentTimeZone.StandardName);
        }
        catch (Exception ex)
        {
            BFDebug.WriteLineTo("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            return null;
        }
    }
}
