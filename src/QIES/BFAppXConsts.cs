namespace QIES
{
    /// <summary>The qualifier kinds of a resources.pri file the icon loader keeps, by name.</summary>
    internal static class BFAppXConsts
    {
        public const string VALUE_QUALIFIER_LANGUAGE = "Language";
        public const string VALUE_QUALIFIER_CONTRAST = "Contrast";
        public const string VALUE_QUALIFIER_SCALE = "Scale";
        public const string VALUE_QUALIFIER_THEME = "Theme";
    }
}
