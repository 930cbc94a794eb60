namespace zIfU
{
    /// <summary>The program-wide settings the startup object reads.</summary>
    public partial class BFAppSettings
    {
        public static BFAppSettings Current { get; } = new BFAppSettings();

        /// <summary>
        /// Silent mode (registry value SilentMode under the program's settings key): the program
        /// shows no error dialogs of its own, it only logs them.
        /// </summary>
        public readonly YIyE.jIyj SilentMode = new YIyE.jIyj(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", "SilentMode", false, false, ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching, ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
    }
}
