using System;

namespace TextUtilities
{
    /// <summary>
    /// The character sets and the time text that the StringBuilder helpers (EVDADOR.StringBuilderExtensions) work with.
    /// </summary>
    public static partial class TextHelper
    {
        /// <summary>The white space characters: space, tab, line breaks, form feed, vertical tab, no-break space.</summary>
        public static readonly char[] WhiteSpaceChars = { ' ', '\t', '\r', '\n', '\f', '\v', '\u00A0' };

        /// <summary>The characters that separate values in a list.</summary>
        public static readonly char[] DelimiterChars = { ',', ';', '|', '\t' };

        /// <summary>
        /// The characters cut from the ends of a word: white space, quotes, brackets and sentence marks.
        /// </summary>
        private static readonly char[] TrimChars = { ' ', '\t', '\r', '\n', '\f', '\v', '\u00A0', '"', '\'', '(', ')', '[', ']', '{', '}', '<', '>', ',', '.', ';', ':', '!', '?' };

        public static char[] GetWhiteSpaceChars() => WhiteSpaceChars;

        public static char[] GetTrimChars() => TrimChars;

        /// <summary>
        /// The current local time in the format, shifted by offsetHours hours.
        /// </summary>
        public static string FormatCurrentTime(string format, int offsetHours)
        {
            return DateTime.Now.AddHours(offsetHours).ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
