namespace ElvoRio
{
    /// <summary>
    /// String helpers under the names the drawing and window code call; the replacing and
    /// comparing are AIdU.TextExtensions' and qMW.QM4's.
    /// </summary>
    public static partial class StringTools
    {
        /// <summary>Every occurrence of oldText replaced (ignoring case when asked); null text gives "".</summary>
        public static string ReplaceText(string text, string oldText, string newText, bool ignoreCase)
            => AIdU.TextExtensions.ReplaceText(text, oldText, newText, ignoreCase);

        /// <summary>Equal ignoring case (ordinal); two nulls are not equal.</summary>
        public static bool EqualsOrdinalIgnoreCase(string text, string other)
            => qMW.QM4.EqualsOrdinalIgnoreCase(text, other);

        /// <summary>
        /// Whether any UTF-16 unit of the text is above the code: 55291 (0xD7FB) and up takes in
        /// surrogate pairs (emoji and other characters outside the basic plane).
        /// </summary>
        public static bool ContainsUnicodeAbove(string text, int code)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            foreach (char c in text)
            {
                if (c > code)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
