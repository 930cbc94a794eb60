namespace QIES
{
    /// <summary>The shared program properties the image helpers read; the theme is the icon loader's option in Settings.</summary>
    public static class BFPublicPropertiesSHARED
    {
        /// <summary>Windows' app colour theme (Settings.Private_OptionsManager.UIOptions.WindowsColourTheme).</summary>
        public static Settings.WindowsColourThemeOption WindowsColourTheme => Settings.Private_OptionsManager.UIOptions.WindowsColourTheme;
    }
}
