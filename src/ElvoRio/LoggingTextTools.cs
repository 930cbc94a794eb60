using System;
using System.Text;

namespace ElvoRio
{
    /// <summary>
    /// Text helpers that the log records are built with.
    /// </summary>
    public static class LoggingTextTools
    {
        extension(Encoding)
        {
            /// <summary>
            /// ISO-8859-1: each char below 256 is one byte of the same value.
            /// </summary>
            public static Encoding Latin1 => Encoding.GetEncoding(28591);
        }

        /// <summary>
        /// The text's UTF-8 bytes in Base64.
        /// </summary>
        public static string ToBase64MMD(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>
        /// The part of the text from start that is at most length long; start past the end gives "".
        /// </summary>
        public static string TruncateToLength(this string text, int start, int length)
        {
            text ??= "";
            if (start >= text.Length || length <= 0)
            {
                return "";
            }
            start = Math.Max(start, 0);
            return text.Substring(start, Math.Min(length, text.Length - start));
        }

        /// <summary>
        /// "label....: value", the label padded with dots to width less the value's length.
        /// </summary>
        public static string PadText(this string value, string label, int width)
        {
            value ??= "";
            return (label + " ").PadRight(Math.Max(width - value.Length - 2, label.Length + 1), '.') + ": " + value;
        }

        /// <summary>
        /// Splits on a whole separator string.
        /// </summary>
        public static string[] Split(this string text, string separator)
        {
            return text.Split(new[] { separator }, StringSplitOptions.None);
        }
    }
}
