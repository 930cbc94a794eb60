using System.Drawing;

namespace GarneNix
{
    /// <summary>
    /// Colours that override the program's accent, rainbow and fallback colours. The code that
    /// overrides them sets Current.Value; while nothing is set it is null and the colour schemes
    /// work the colours out themselves.
    /// </summary>
    public static class ExplorerAccentOverride
    {
        /// <summary>The three colours of an override.</summary>
        public sealed class Colours
        {
            public Color AccentColour;
            public Color RainbowColour;
            public Color FallbackColour;
        }

        /// <summary>The override in force, or null; it has no source to reload from, so it never expires.</summary>
        public static readonly xQK.JQs<Colours> Current = new("Explorer accent override", null, FS5.cSh.Empty, null, null);
    }
}
