namespace AIdU
{
    /// <summary>Null-safe conversions the language helpers use.</summary>
    internal static class Conversions
    {
        /// <summary>The text, or "" for null.</summary>
        internal static string ToString(string text)
        {
            return text ?? "";
        }

        internal static int ToInt32(int value)
        {
            return value;
        }
    }

    /// <summary>Digits as numbers.</summary>
    internal static class Integers
    {
        /// <summary>The value of a decimal digit character ('7' gives 7); -1 for any other character.</summary>
        internal static int FromString(char digit)
        {
            return digit >= '0' && digit <= '9' ? digit - '0' : -1;
        }
    }

    /// <summary>Text out of native call buffers.</summary>
    internal static class Buffers
    {
        /// <summary>The buffer's text up to its first NUL (a native list ends each entry with one).</summary>
        internal static string FromBuffer(System.Text.StringBuilder buffer)
        {
            string text = buffer?.ToString() ?? "";
            int end = text.IndexOf('\0');
            return end >= 0 ? text.Substring(0, end) : text;
        }
    }

    /// <summary>An exception as text, as the program's exception helper writes it.</summary>
    internal static class ExceptionText
    {
        internal static string Describe(System.Exception ex, bool forPublicDisplay, bool includeExceptionMessage, bool includeStackTrace, int totalRadiatingFromSource)
        {
            return Melvorix.ExceptionHelper.Es9(ex, forPublicDisplay, includeExceptionMessage, includeStackTrace, totalRadiatingFromSource) ?? "";
        }
    }

    /// <summary>Text helpers of the language formatting.</summary>
    internal static class TextExtensions
    {
        /// <summary>The number in invariant digits.</summary>
        internal static string ToStringInvInt32(this int value, string format)
        {
            return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Every occurrence of oldText replaced (ignoring case when asked); null text gives "".</summary>
        internal static string ReplaceText(this string text, string oldText, string newText, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(oldText))
            {
                return text ?? "";
            }
            if (!ignoreCase)
            {
                return text.Replace(oldText, newText ?? "");
            }
            return System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape(oldText), (newText ?? "").Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
