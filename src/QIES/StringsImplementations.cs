using System.Drawing;

namespace QIES
{
    internal static class StringsImplementations
    {
        internal static class ProcessLogoNames
        {
            /// <summary>A logo named in a package manifest, and the background it is drawn on under Windows 11.</summary>
            internal struct LogoNameStructure
            {
                public string LogoName;
                public Color BackgroundWindows11;
            }

            /// <summary>No logo, on a transparent background.</summary>
            public static LogoNameStructure GetDefaultLogoNameStructure()
            {
                return new LogoNameStructure { LogoName = "", BackgroundWindows11 = Color.Transparent };
            }

            /// <summary>The logo of the name given, with the default's background; the default itself when no name is given.</summary>
            public static LogoNameStructure GetLogoNameStructure(string logoName, LogoNameStructure defaultStructure)
            {
                if (string.IsNullOrEmpty(logoName))
                {
                    return defaultStructure;
                }
                return new LogoNameStructure { LogoName = logoName, BackgroundWindows11 = defaultStructure.BackgroundWindows11 };
            }
        }
    }
}
