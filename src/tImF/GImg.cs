using System.Drawing;
using ElvoRio;

namespace tImF
{
    /// <summary>
    /// The app-wide tweak settings that many parts read (colour overrides of the lists, debug
    /// logging switches, the default font, a monitor filter and the like). Each is a registry
    /// value under the app's key, named after its field, read in real time with a 5 second cache;
    /// an unset value gives the default (off, empty, Transparent = no override, 0).
    /// </summary>
    public abstract partial class GImg
    {
        private const BFPublicEnums.BFSettingModeEnum Mode = BFPublicEnums.BFSettingModeEnum.Registry_RealTime;
        private const BFPublicEnums.BFOSVersionEnum MinimumOS = BFPublicEnums.BFOSVersionEnum.Win10;
        private const BFPublicEnums.BFSettingCacheModeEnum Cache = BFPublicEnums.BFSettingCacheModeEnum.Cache_5_Seconds;
        private const BFPublicEnums.BFSettingLoadValueInConstructorEnum NoLoad = BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue;

        private static YIyE.jIyj Switch(string name) => new YIyE.jIyj(Mode, null, "", name, false, false, MinimumOS, Cache, NoLoad);

        private static DIml.FIyz Text(string name) => new DIml.FIyz(Mode, null, "", name, "", "", BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, MinimumOS, Cache, NoLoad);

        private static oIyp.CIyw Number(string name) => new oIyp.CIyw(Mode, null, "", name, 0, 0, 0, int.MaxValue, MinimumOS, Cache);

        private static GarneNix.ColourSetting Colour(string name) => new GarneNix.ColourSetting(Mode, null, "", name, Color.Transparent, Color.Transparent, MinimumOS, Cache);

        /// <summary>Back colour of the list views; Transparent for the theme's own.</summary>
        public static readonly GarneNix.ColourSetting cImK = Colour(nameof(cImK));
        /// <summary>Text colour of the list views' rows; Transparent for the theme's own.</summary>
        public static readonly GarneNix.ColourSetting sImO = Colour(nameof(sImO));
        /// <summary>The default font's family name; empty for the system's.</summary>
        public static readonly DIml.FIyz cImi = Text(nameof(cImi));
        /// <summary>Monitor names (as the monitor list shows them) that the attached-only list keeps.</summary>
        public static readonly DIml.FIyz xIm1 = Text(nameof(xIm1));
        /// <summary>A sleep tweak in milliseconds; 0 for the default.</summary>
        public static readonly oIyp.CIyw IImw = Number(nameof(IImw));
        public static readonly oIyp.CIyw mImM = Number(nameof(mImM));
        /// <summary>Logs the DPI adjustment of window rectangles.</summary>
        public static readonly YIyE.jIyj OImW = Switch(nameof(OImW));
        public static readonly YIyE.jIyj iIm5 = Switch(nameof(iIm5));
        public static readonly YIyE.jIyj dImk = Switch(nameof(dImk));
        public static readonly YIyE.jIyj uImQ = Switch(nameof(uImQ));
        public static readonly YIyE.jIyj RImD = Switch(nameof(RImD));
        public static readonly YIyE.jIyj MImA = Switch(nameof(MImA));
        public static readonly YIyE.jIyj KImh = Switch(nameof(KImh));
        public static readonly YIyE.jIyj VIm9 = Switch(nameof(VIm9));
        public static readonly YIyE.jIyj vImr = Switch(nameof(vImr));
        public static readonly YIyE.jIyj eImC = Switch(nameof(eImC));
        public static readonly YIyE.jIyj gIm4 = Switch(nameof(gIm4));
        public static readonly YIyE.jIyj xIm3 = Switch(nameof(xIm3));
    }
}
