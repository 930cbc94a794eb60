using System;
using System.Drawing;
using ElvoRio;

namespace GarneNix
{
    /// <summary>The theme Windows gives apps, as the colour schemes read it.</summary>
    public static class WindowsTheme
    {
        /// <summary>
        /// The Windows app theme (kW4.DWL.HWu: AppsUseLightTheme 0 is dark, anything else light),
        /// read again at most every two seconds.
        /// </summary>
        public static readonly xQK.JQs<BFPublicEnums.WindowsColourThemeEnum> CurrentMode = new("Windows app theme", BFPublicEnums.WindowsColourThemeEnum.Light, TimeSpan.FromSeconds(2),
            (BFPublicEnums.WindowsColourThemeEnum valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
            {
                returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
                returnedExtraInfo = "";
                return kW4.DWL.HWu() == BFPublicEnums.BFColourControlsThemeEnum.Dark ? BFPublicEnums.WindowsColourThemeEnum.Dark : BFPublicEnums.WindowsColourThemeEnum.Light;
            }, null);
    }
}
