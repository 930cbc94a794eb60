namespace ElvoRio
{
    public static partial class BFPublicEnums
    {
        /// <summary>Which block lists a licence key is checked against while it is validated.</summary>
        public enum BFLicenseCheckListEnum
        {
            CheckNothing = 0,
            CheckLists = 1,
            Check = 2,
            PersonalLicense = 3
        }

        /// <summary>The outcome of validating a licence key.</summary>
        public enum BFLicenseKeyStatusEnum
        {
            Invalid = 0,
            Valid = 1,
            Expired = 2,
            InvalidReseller = 3
        }

        /// <summary>The format version of a desktop licence key; NULL when the key gives none.</summary>
        public enum BFLicenseKeyVersionEnum
        {
            NULL = 0
        }

        /// <summary>The edition a licence gives: free, a pro trial, or pro bought.</summary>
        public enum BFLicenseProEnum
        {
            NULL = 0,
            Free = 1,
            ProTrial = 2,
            ProLicensed = 3
        }

        /// <summary>Where a stored setting lives and when it is read: the registry on every read, the registry once with saves cached, or a file under the local app data folder.</summary>
        public enum BFSettingModeEnum
        {
            Registry_RealTime = 0,
            Registry_LoadSaveCached = 1,
            HardDrive_LoadSavedCached = 2
        }

        /// <summary>How a stored setting's value is protected at rest.</summary>
        public enum BFSettingEncryptionModeEnum
        {
            NotEncrypted = 0,
            ProtectedCurrentUser = 1,
            ProtectedLocalMachine = 2,
            ProtectedAppEncryptionKey = 3
        }

        /// <summary>How long a real-time setting's value is cached; the value is the number of seconds.</summary>
        public enum BFSettingCacheModeEnum : uint
        {
            NoCaching = 0,
            Cache_1_Second = 1,
            Cache_5_Seconds = 5,
            Cache_10_Seconds = 10
        }

        /// <summary>Whether a setting reads its stored value while it is constructed.</summary>
        public enum BFSettingLoadValueInConstructorEnum
        {
            NoAutoLoadValue = 0,
            AutoLoadValue = 1
        }

        /// <summary>Where a setting's current value came from.</summary>
        public enum BFSettingLoadedFromEnum
        {
            DefaultValue = 0,
            HKLM_GPO,
            HKCU_GPO,
            HKLM_APP,
            HKCU_APP,
            HardDrive,
            Ignore_MinWindowsVersion,
            Ignore_NotAllowed,
            Error
        }

        /// <summary>What a single-value cache's loader handed back.</summary>
        public enum BFCacheSingleValueEnum
        {
            DefaultValue = 0,
            ValueLoadedFromSource = 1
        }

        /// <summary>The load state of a language file.</summary>
        public enum BFLanguageStatusEnum
        {
            NotLoaded = 0,
            LoadedSuccessfully = 1,
            LoadedForcedWithErrors = 2
        }

        /// <summary>Which language files the language manager loads at start.</summary>
        public enum BFLoadLanguageModeEnum
        {
            AllLanguages = 0,
            AllLanguagesIgnoreAlreadyLoaded = 1,
            LastUsedLanguageOnly = 2
        }

        /// <summary>Whether a monitor list splits monitors into their configured parts.</summary>
        public enum BFGetMonitorsSplitsModeEnum
        {
            NoSplits = 0,
            WithSplitsIfNeeded = 1
        }

        /// <summary>What a monitor lookup gives when no monitor matches: nothing (null), an empty result, or the primary monitor.</summary>
        public enum BFMonitorNoMatchModeEnum
        {
            Null = 0,
            Empty = 1,
            Primary = 2
        }

        /// <summary>Whether monitors that only show a wallpaper strangely are left out of a monitor list.</summary>
        public enum BFGetMonitorsWeirdWallpaperOnlyModeEnum
        {
            NoWeirdWallpaperOnlyMonitors = 0
        }

        /// <summary>The order of a monitor list.</summary>
        public enum BFGetMonitorsSortModeEnum
        {
            SortByDeviceID = 0,
            SortByBounds = 1,
            SortByPathIndex = 2,
            SortByUniqueMonitorId = 3
        }

        /// <summary>Whether monitors with the same bounds as an earlier one stay in a monitor list.</summary>
        public enum BFGetMonitorsBoundsModeEnum
        {
            AllMonitors = 0,
            IgnoreDuplicateBounds = 1
        }

        /// <summary>Whether a monitor list holds only monitors attached to the desktop.</summary>
        public enum BFGetMonitorsAttachedModeEnum
        {
            ShowAll = 0,
            ShowAttachedOnly = 1
        }

        /// <summary>How the monitor list was last filled: not yet, through the Windows 10 display configuration, or after an error (empty, or a fallback list).</summary>
        public enum BFMonitorLastUpdateModeEnum
        {
            None = 0,
            Win10 = 1,
            ErrorEmpty = 2,
            ErrorFallback = 3
        }

        /// <summary>The outcome of enumerating the monitors.</summary>
        public enum BFMonitorEnumResultEnum
        {
            NULL = 0,
            Success_MonitorsNoChange = 1,
            Success_MonitorsHaveChanged = 2,
            DataExpired_NeedToClearAndTryAgain = 3,
            Error = 4
        }

        /// <summary>Which of the system's folders GetSystemFolder (DUB.XUw) starts from.</summary>
        public enum GetSystemFolderModeEnum
        {
            NULL = 0,
            AppDataRoaming = 1,
            AppDataLocal = 2,
            CommonAppData = 3,
            ProgramDataCommon = CommonAppData, // the same folder (ProgramData), under the name the file handlers use
            MyDocuments = 5,
            MyPictures = 6,
            ProgramFiles = 7,
            ProgramFilesx86 = 8
        }
    }
}
