namespace QIES
{
    /// <summary>
    /// The program's options as the icon loader reads them: UIOptions.WindowsColourTheme is the
    /// colour theme Windows gives apps (light or dark), which picks the light or dark variant of a
    /// Store app's icon.
    /// </summary>
    public static class Settings
    {
        public static readonly OptionsManager Private_OptionsManager = new OptionsManager();

        public sealed class OptionsManager
        {
            public readonly UserInterfaceOptions UIOptions = new UserInterfaceOptions();
        }

        public sealed class UserInterfaceOptions
        {
            public readonly WindowsColourThemeOption WindowsColourTheme = new WindowsColourThemeOption();
        }

        public sealed class WindowsColourThemeOption
        {
            /// <summary>Windows' app theme now (kW4.DWL.HWu: dark when apps are set to dark, light otherwise).</summary>
            public ElvoRio.BFPublicEnums.WindowsColourThemeEnum Value => kW4.DWL.HWu() == ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.Dark ? ElvoRio.BFPublicEnums.WindowsColourThemeEnum.Dark : ElvoRio.BFPublicEnums.WindowsColourThemeEnum.Light;
        }
    }
}
