using System;

namespace ElvoRio
{
    public static partial class BFStringOrdinalExtensions
    {
        /// <summary>The text starts with value, compared character by character (case-sensitive).</summary>
        public static bool StartsWithOrdinal(this string text, string value)
        {
            return text != null && value != null && text.StartsWith(value, StringComparison.Ordinal);
        }

        /// <summary>The text holds a white-space character (space, tab, line break and the like).</summary>
        public static bool ContainsWhitespace(this string text)
        {
            if (text == null)
                return false;
            foreach (char c in text)
            {
                if (char.IsWhiteSpace(c))
                    return true;
            }
            return false;
        }
    }
}
