namespace MUK
{
    public abstract partial class DUB
    {
        /// <summary>BFFunctions._WindowsThemeTaskbar (the Windows taskbar's light or dark theme) under the name its callers use.</summary>
        public static xQK.JQs<ElvoRio.BFPublicEnums.WindowsColourThemeEnum> AUb => _WindowsThemeTaskbar;

        /// <summary>
        /// Whether Windows' transparency effects are on (Settings, Personalisation, Colours: the
        /// EnableTransparency value). Only Windows 10 and 11 have the setting; other versions report
        /// false.
        /// </summary>
        public static readonly xQK.JQs<bool> OUz = new xQK.JQs<bool>("WindowsTransparencyEffects", false, System.TimeSpan.FromMilliseconds(1000.0), (bool valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
        {
            returnedExtraInfo = "";
            ElvoRio.BFPublicEnums.BFOSVersionEnum osVersion = OSVersionHelpers.GetOSVersionHighLevel();
            if (osVersion == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || osVersion == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                return RegistryHelpers.EI7u(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "EnableTransparency", false, false);
            }
            returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
            return false;
        }, null);
    }
}
