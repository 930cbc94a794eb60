using System.Drawing;
using ElvoRio;

namespace lD6
{
    /// <summary>
    /// The program's stored background settings for its taskbar and start menu drawing: whether the
    /// background may be see-through, and the colours used in dark mode with Windows' transparency
    /// effects on. The value names are hidden texts; the defaults are the fixed dark colours at
    /// alpha 230.
    /// </summary>
    public static class IDY
    {
        /// <summary>The background of a selected item.</summary>
        public static readonly GarneNix.ColourSetting eDU = new GarneNix.ColourSetting(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX("lD6.IDY.eDU"), Color.FromArgb(230, 41, 41, 41), Color.Empty, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second);

        /// <summary>The background of a hovered item.</summary>
        public static readonly GarneNix.ColourSetting zD2 = new GarneNix.ColourSetting(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX("lD6.IDY.zD2"), Color.FromArgb(230, 45, 45, 45), Color.Empty, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second);

        /// <summary>The background of an idle item.</summary>
        public static readonly GarneNix.ColourSetting hDT = new GarneNix.ColourSetting(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX("lD6.IDY.hDT"), Color.FromArgb(230, 32, 32, 32), Color.Empty, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second);

        /// <summary>Whether the background may let a little of what is behind show through (on by default).</summary>
        public static readonly YIyE.jIyj CDv = new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX("lD6.IDY.CDv"), true, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.Cache_1_Second, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
    }
}
