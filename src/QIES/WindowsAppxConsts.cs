namespace QIES
{
    /// <summary>Names in and around a universal app's package (AppxManifest.xml), as the icon loader uses them.</summary>
    internal static class WindowsAppxConsts
    {
        /// <summary>A path with this ending is the package manifest itself.</summary>
        public const string WINAPPEXE = "AppxManifest.xml";
        /// <summary>The folder of the system's own universal apps.</summary>
        public const string SYSTEMAPPS_FOLDER = "\\SystemApps\\";
        public const string BACKGROUND_COLOR_HIGHCONTRAST = "HighContrast";
        public const string BACKGROUND_COLOR_STANDARD = "Standard";
        /// <summary>VisualElements attributes: the 150x150 logo and the 44x44 logo.</summary>
        public const string XML_VISUALELEMENTS_LOGO150 = "Square150x150Logo";
        public const string XML_VISUALELEMENTS_LOGO440 = "Square44x44Logo";
    }
}
