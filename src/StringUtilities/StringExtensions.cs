namespace StringUtilities
{
    /// <summary>
    /// String helpers that never throw on a range outside the text.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// The part of the text from startIndex, at most length characters; the range is cut to
        /// the text, so an index past the end gives "" and null gives "".
        /// </summary>
        public static string SafeSubstring(this string text, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(text) || length <= 0 || startIndex >= text.Length)
            {
                return "";
            }
            if (startIndex < 0)
            {
                length += startIndex;
                startIndex = 0;
                if (length <= 0)
                {
                    return "";
                }
            }
            if (startIndex + length > text.Length)
            {
                length = text.Length - startIndex;
            }
            return text.Substring(startIndex, length);
        }
    }
}
