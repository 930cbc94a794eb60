/*
 * Gives the theme colours for the framework's controls, one method per role, each taking the
 * control's state and a theme. Every state-based colour method first resolves the theme through
 * IsDark and ThemeMode. AutomaticDetection goes to AppliedTheme, which reads hWe once and, while
 * that pick is itself AutomaticDetection, asks HWu for the Windows app theme on every call. The
 * method then hands its four literal colours for that theme to ByState, which picks one by state.
 * kWR and DWf reuse OWO, while the four brand colours are fixed and ignore both theme and state.
 */
using System.Drawing;
using Microsoft.Win32;

namespace kW4
{
    /// <summary>
    /// The theme's colours for the framework's own controls. Each colour method takes the
    /// control's state (enabled, pressed, hovered) and a theme; AutomaticDetection follows the
    /// Windows app theme.
    /// </summary>
    public static partial class DWL
    {
        /// <summary>
        /// Read from the current user's hive and opened read-only in HWu, so reading the theme
        /// never needs write access.
        /// </summary>
        private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";

        /// <summary>
        /// The theme Windows gives apps: AppsUseLightTheme 0 is dark; a missing value, or one
        /// that can't be read, is light.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFColourControlsThemeEnum HWu()
        {
            // Any exception while opening or reading the key is logged below and ends in the Light
            // default rather than reaching the caller.
            try
            {
                // OpenSubKey gives null when the key does not exist, hence the null-conditional on
                // the next line; the using block disposes the key on every path.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PersonalizeKey, false))
                {
                    // Only a value read back as int 0 means dark. A missing key, a missing value,
                    // a value of another type or any non-zero number fails this test and falls
                    // through to Light.
                    if (key?.GetValue("AppsUseLightTheme") is int value && value == 0)
                    {
                        return ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to the logger; once that returns, control falls through
                // to the Light default below.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
            // Reached when the registry has no dark value or the read failed.
            return ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Light;
        }

        /// <summary>
        /// The theme to draw with: a given theme as it is, AutomaticDetection resolved to the
        /// theme the user picked (hWe, as xWW last applied it) or, without a pick, the Windows app
        /// theme.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFColourControlsThemeEnum ThemeMode(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme)
        {
            // For example, ThemeMode(Dark) returns Dark without touching the registry.
            // ThemeMode(AutomaticDetection) returns whatever AppliedTheme resolves, which can be
            // HWu's registry reading.
            return theme == ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection ? AppliedTheme() : theme;
        }

        private static bool IsDark(ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme)
        {
            // Only a resolved Dark counts as dark, so Light and any other value get the light
            // colours.
            return ThemeMode(theme) == ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark;
        }

        /// <summary>
        /// Picks the state's colour: disabled before pressed before hovered before normal.
        /// </summary>
        private static Color ByState(bool enabled, bool pressed, bool hovered, Color normal, Color pressedColour, Color hoveredColour, Color disabledColour)
        {
            // Disabled wins over every other flag: with enabled false, pressed true and hovered
            // true the disabled colour is still returned.
            if (!enabled)
            {
                return disabledColour;
            }
            // Pressed is tested before hovered, so a control that is both pressed and hovered gets
            // the pressed colour.
            if (pressed)
            {
                return pressedColour;
            }
            // Reached only when the control is enabled and not pressed.
            return hovered ? hoveredColour : normal;
        }

        /// <summary>Control background.</summary>
        public static Color BW0(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The colours are passed in the order normal, pressed, hovered, disabled, which is not
            // ByState's priority order. For example, dark, enabled and hovered yields (45, 45,
            // 45).
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(32, 32, 32), Color.FromArgb(60, 60, 60), Color.FromArgb(45, 45, 45), Color.FromArgb(40, 40, 40))
                : ByState(enabled, pressed, hovered, Color.FromArgb(255, 255, 255), Color.FromArgb(204, 228, 247), Color.FromArgb(229, 241, 251), Color.FromArgb(240, 240, 240));
        }

        /// <summary>Control text.</summary>
        public static Color FWD(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // In each theme the three enabled colours are equal, so text changes only between
            // enabled and disabled.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(150, 150, 150))
                : ByState(enabled, pressed, hovered, Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), Color.FromArgb(109, 109, 109));
        }

        /// <summary>Link text.</summary>
        public static Color GWC(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(96, 180, 255), Color.FromArgb(153, 204, 255), Color.FromArgb(128, 196, 255), Color.FromArgb(150, 150, 150))
                : ByState(enabled, pressed, hovered, Color.FromArgb(0, 102, 204), Color.FromArgb(0, 51, 153), Color.FromArgb(0, 84, 153), Color.FromArgb(109, 109, 109));
        }

        /// <summary>Control border.</summary>
        public static Color tW9(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The pressed and hovered borders are the same in both themes; only the normal and
            // disabled borders differ per theme.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(85, 85, 85), Color.FromArgb(0, 84, 153), Color.FromArgb(0, 120, 215), Color.FromArgb(60, 60, 60))
                : ByState(enabled, pressed, hovered, Color.FromArgb(173, 173, 173), Color.FromArgb(0, 84, 153), Color.FromArgb(0, 120, 215), Color.FromArgb(204, 204, 204));
        }

        /// <summary>Background of a row or item that passed (a matching hash).</summary>
        public static Color rWs(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The disabled colour matches BW0's disabled background in each theme, so a disabled
            // row loses its pass tint.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(25, 80, 40), Color.FromArgb(35, 110, 55), Color.FromArgb(30, 95, 48), Color.FromArgb(40, 40, 40))
                : ByState(enabled, pressed, hovered, Color.FromArgb(198, 239, 206), Color.FromArgb(160, 220, 175), Color.FromArgb(180, 230, 190), Color.FromArgb(240, 240, 240));
        }

        /// <summary>Background of a row or item that failed (a hash that differs).</summary>
        public static Color mW7(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The disabled colour is again BW0's disabled background, so a disabled row loses its
            // fail tint.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(100, 30, 35), Color.FromArgb(135, 40, 48), Color.FromArgb(118, 35, 42), Color.FromArgb(40, 40, 40))
                : ByState(enabled, pressed, hovered, Color.FromArgb(255, 199, 206), Color.FromArgb(240, 160, 170), Color.FromArgb(248, 180, 190), Color.FromArgb(240, 240, 240));
        }

        /// <summary>Background of a row or group that needs attention.</summary>
        public static Color kWK(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The disabled colour is BW0's disabled background here too, so a disabled row loses
            // its attention tint.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(90, 75, 20), Color.FromArgb(120, 100, 28), Color.FromArgb(105, 88, 24), Color.FromArgb(40, 40, 40))
                : ByState(enabled, pressed, hovered, Color.FromArgb(255, 235, 156), Color.FromArgb(240, 210, 110), Color.FromArgb(248, 222, 130), Color.FromArgb(240, 240, 240));
        }

        /// <summary>Highlight of a selected row.</summary>
        public static Color OWO(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(0, 95, 184), Color.FromArgb(0, 120, 215), Color.FromArgb(0, 108, 200), Color.FromArgb(60, 60, 60))
                : ByState(enabled, pressed, hovered, Color.FromArgb(0, 120, 215), Color.FromArgb(0, 84, 153), Color.FromArgb(0, 102, 184), Color.FromArgb(204, 204, 204));
        }

        /// <summary>Accent marks (track ticks, hover buttons).</summary>
        public static Color kWR(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The accent is the selection highlight, so any change to OWO's colours also changes
            // accent marks and DWf's drag borders.
            return OWO(enabled, pressed, hovered, theme);
        }

        /// <summary>Background of menus and tool strips.</summary>
        public static Color mWA(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The disabled colour equals the normal one in each theme, so a disabled menu or tool
            // strip keeps its usual background.
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(43, 43, 43), Color.FromArgb(65, 65, 65), Color.FromArgb(55, 55, 55), Color.FromArgb(43, 43, 43))
                : ByState(enabled, pressed, hovered, Color.FromArgb(249, 249, 249), Color.FromArgb(204, 228, 247), Color.FromArgb(229, 241, 251), Color.FromArgb(249, 249, 249));
        }

        /// <summary>Background of a selected tab or panel.</summary>
        public static Color aWN(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            return IsDark(theme)
                ? ByState(enabled, pressed, hovered, Color.FromArgb(60, 60, 60), Color.FromArgb(70, 70, 70), Color.FromArgb(65, 65, 65), Color.FromArgb(40, 40, 40))
                : ByState(enabled, pressed, hovered, Color.FromArgb(204, 228, 247), Color.FromArgb(180, 214, 240), Color.FromArgb(192, 221, 244), Color.FromArgb(240, 240, 240));
        }

        /// <summary>Border of an item being dragged.</summary>
        public static Color DWf(bool enabled, bool pressed = false, bool hovered = false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum theme = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)
        {
            // The drag border shares OWO's colours, so it matches the selected-row highlight in
            // every state and theme.
            return OWO(enabled, pressed, hovered, theme);
        }

        /// <summary>The brand blue.</summary>
        public static Color uWi() => Color.FromArgb(255, 0, 120, 215);

        /// <summary>The brand red.</summary>
        public static Color kW1() => Color.FromArgb(255, 232, 17, 35);

        /// <summary>The brand green.</summary>
        public static Color DWZ() => Color.FromArgb(255, 16, 124, 16);

        /// <summary>The brand yellow.</summary>
        public static Color FWm() => Color.FromArgb(255, 255, 185, 0);
    }
}
