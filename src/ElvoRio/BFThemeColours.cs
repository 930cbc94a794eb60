using System.Drawing;

namespace ElvoRio
{
    /// <summary>
    /// Theme colours under the names the control files call; the colours are kW4.DWL's. A
    /// control on a dark parent takes the dark theme's colours, so it matches what is round it.
    /// </summary>
    public static class BFThemeColours
    {
        /// <summary>Control background (DWL.BW0).</summary>
        public static Color GetControlBackColour(bool enabled, bool pressed, bool hovered, BFPublicEnums.BFColourControlsThemeEnum theme)
            => kW4.DWL.BW0(enabled, pressed, hovered, theme);

        /// <summary>Back colour of a button, shown pressed when selected.</summary>
        public static Color GetButtonBackColour(bool enabled, bool selected, bool darkParent, BFPublicEnums.BFColourControlsThemeEnum theme)
            => kW4.DWL.BW0(enabled, selected, false, ThemeFor(darkParent, theme));

        /// <summary>Border colour, shown pressed when selected.</summary>
        public static Color GetBorderColour(bool enabled, bool selected, bool darkParent, BFPublicEnums.BFColourControlsThemeEnum theme)
            => kW4.DWL.tW9(enabled, selected, false, ThemeFor(darkParent, theme));

        /// <summary>Text colour, shown pressed when selected.</summary>
        public static Color GetTextColour(bool enabled, bool selected, bool darkParent, BFPublicEnums.BFColourControlsThemeEnum theme)
            => kW4.DWL.FWD(enabled, selected, false, ThemeFor(darkParent, theme));

        private static BFPublicEnums.BFColourControlsThemeEnum ThemeFor(bool darkParent, BFPublicEnums.BFColourControlsThemeEnum theme)
            => darkParent ? BFPublicEnums.BFColourControlsThemeEnum.Dark : theme;
    }
}
