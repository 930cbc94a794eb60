using System.Drawing;

namespace cILP
{
    /// <summary>
    /// The user's custom colour theme for the program's taskbar and start menu drawing, when one is
    /// stored; otherwise the Windows theme decides the colours.
    /// </summary>
    public static class EILG
    {
        /// <summary>The colours of a custom theme.</summary>
        public sealed class CustomThemeColours
        {
            /// <summary>The text colour.</summary>
            public Color iEwU;
            /// <summary>The text colour of a dimmed item.</summary>
            public Color kEwg;
            /// <summary>The background colour.</summary>
            public Color kEwE;
        }

        /// <summary>
        /// The stored custom theme, or null when none is stored (its registry key is missing). The
        /// three colours are numbers in RGBA byte order (G9H.L9r.UIntToColourRGBA); a missing value
        /// reads as 0, fully transparent black. The key and value names are hidden texts.
        /// </summary>
        public static readonly xQK.JQs<CustomThemeColours> XILz = new xQK.JQs<CustomThemeColours>("CustomTheme", null, System.TimeSpan.FromSeconds(2.0), (CustomThemeColours valueCurrent, out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
        {
            returnedExtraInfo = "";
            string key = InH5.AnHh.KnQX("cILP.EILG.XILz.Key");
            if (DirectNShell.Registry.DirectNShellRegistryTools.CheckKeyExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, key) != ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists)
            {
                returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
                return null;
            }
            returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
            return new CustomThemeColours
            {
                iEwU = G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, key, InH5.AnHh.KnQX("cILP.EILG.XILz.Foreground"), 0u, false)),
                kEwg = G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, key, InH5.AnHh.KnQX("cILP.EILG.XILz.ForegroundDimmed"), 0u, false)),
                kEwE = G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, key, InH5.AnHh.KnQX("cILP.EILG.XILz.Background"), 0u, false)),
            };
        }, null);
    }
}
