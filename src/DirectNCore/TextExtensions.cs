using System.Globalization;

namespace DirectNCore
{
    /// <summary>
    /// Tolerant conversions of text that came from outside (native buffers, settings, typing).
    /// </summary>
    public static partial class TextExtensions
    {
        /// <summary>
        /// The text without NUL characters and without blanks at either end; "" for null.
        /// </summary>
        public static string CleanString(this string? text)
        {
            return text == null ? "" : text.Replace("\0", "").Trim();
        }

        /// <summary>
        /// The text as a Guid in any standard form (with or without braces); Guid.Empty when it is
        /// none.
        /// </summary>
        public static Guid ParseGuid(this string? text)
        {
            return Guid.TryParse(text.CleanString(), out Guid value) ? value : Guid.Empty;
        }

        /// <summary>
        /// The text as a whole number; 0 when it is empty, no number or out of int range.
        /// </summary>
        public static int ToInt(this string? text)
        {
            return int.TryParse(text.CleanString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        }
    }
}
