using System;
using System.Globalization;

namespace ElvoRio
{
    /// <summary>
    /// Small text helpers under their readable names: a counted noun, an exception as display
    /// text, and the text that stands for a status.
    /// </summary>
    public static class BFOtherTools
    {
        /// <summary>The count with the word for zero, one or many after it ("3 images"); Wma.tme.EkA.</summary>
        public static string FormatCounter(int count, string zeroUnit, string oneUnit, string manyUnit, NumberFormatInfo? numberFormat)
        {
            return Wma.tme.EkA(count, zeroUnit, oneUnit, manyUnit, numberFormat);
        }

        /// <summary>An exception as the text an error box shows (Melvorix.ExceptionHelper.Es9 for public display).</summary>
        public static string ConvertExceptionToString(Exception ex)
        {
            return Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0) ?? "";
        }

        /// <summary>
        /// The first text that says what the value means: the message that came with it when it
        /// has one, else the value's name.
        /// </summary>
        public static string GetStringEnumFirstValue(Enum value, zIfU.BFData bfData, string message)
        {
            if (!string.IsNullOrWhiteSpace(message))
            {
                return message.Trim();
            }
            return value == null ? "" : value.ToString();
        }
    }
}
