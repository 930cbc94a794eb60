using System;
using System.Globalization;

namespace vyB
{
    /// <summary>
    /// Unsigned 32-bit numbers as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class xys
    {
        /// <summary>
        /// The number in decimal digits followed by the suffix; with grouping the digits are split
        /// into thousands by the provider's group separator ("1,234").
        /// </summary>
        public static string zyO(uint value, string suffix, bool useGrouping, IFormatProvider? provider)
        {
            return value.ToString(useGrouping ? "N0" : "0", provider ?? CultureInfo.InvariantCulture) + suffix;
        }

        /// <summary>
        /// The number in decimal digits.
        /// </summary>
        public static string hyK(uint value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the number is a valid index into the array (the array is there and longer
        /// than the number).
        /// </summary>
        public static bool ayJ<T>(uint index, T[] array)
        {
            return array != null && index < (uint)array.Length;
        }
    }
}
