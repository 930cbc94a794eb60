using System.Drawing;

namespace kW4
{
    /// <summary>
    /// The theme colours under the readable names of BFColourControlsController (global.cs points
    /// that name here): back colour, text colour, border, accent.
    /// </summary>
    public static partial class DWL
    {
        public static Color BFThemeBackColour(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) => BW0(enabled, pressed, hovered, theme);

        public static Color BFThemeForeColour(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) => FWD(enabled, pressed, hovered, theme);

        public static Color BFThemeBorderColour(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) => tW9(enabled, pressed, hovered, theme);

        public static Color BFThemeAccentColour(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) => kWR(enabled, pressed, hovered, theme);

        /// <summary>The colour of a focused button's focus cue: the brand blue.</summary>
        public static Color cW5() => uWi();
    }
}
