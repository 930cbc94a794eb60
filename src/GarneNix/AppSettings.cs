using System.Drawing;
using ElvoRio;

namespace GarneNix
{
    /// <summary>The program's own settings that the colour schemes read (registry values under the program's settings key).</summary>
    public static class AppSettings
    {
        /// <summary>The user's own colours in place of the Windows accent.</summary>
        public static class Colours
        {
            /// <summary>A colour of the user's own: the colour (as its text and as a colour), whether it is used, how, and how strongly (percent).</summary>
            public sealed class CustomColour
            {
                /// <summary>The stored colour as text; "" while none is set.</summary>
                public readonly DIml.FIyz ColourText;
                public readonly YIyE.jIyj Enabled;
                /// <summary>How the colour is applied (e.g. "mixfall"); other modes use the colour as it is.</summary>
                public readonly DIml.FIyz Mode;
                public readonly oIyp.CIyw Strength;
                /// <summary>The stored colour (the same registry value as ColourText).</summary>
                public readonly ColourSetting Colour;

                public CustomColour(string name)
                {
                    ColourText = new DIml.FIyz(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", name + "Colour", "", "", BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
                    Enabled = new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", name + "Enabled", false, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
                    Mode = new DIml.FIyz(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", name + "Mode", "", "", BFPublicEnums.BFSettingEncryptionModeEnum.NotEncrypted, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
                    Strength = new oIyp.CIyw(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", name + "Strength", 100, 100, int.MinValue, int.MaxValue, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
                    Colour = new ColourSetting(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", name + "Colour", Color.Transparent, Color.Transparent, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
                }
            }

            /// <summary>The user's accent colour.</summary>
            public static readonly CustomColour CustomAccent = new CustomColour("CustomAccent");

            /// <summary>The user's fallback colour.</summary>
            public static readonly CustomColour CustomFallback = new CustomColour("CustomFallback");
        }
    }
}
