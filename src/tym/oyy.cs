using System;
using System.Globalization;

namespace tym
{
    /// <summary>
    /// Unsigned 64-bit numbers as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class oyy
    {
        /// <summary>
        /// The number in decimal digits followed by the suffix; with grouping the digits are split
        /// into thousands by the provider's group separator ("1,234").
        /// </summary>
        public static string iy1(ulong value, string suffix, bool useGrouping, IFormatProvider? provider)
        {
            return value.ToString(useGrouping ? "N0" : "0", provider ?? CultureInfo.InvariantCulture) + suffix;
        }

        /// <summary>
        /// The number in decimal digits.
        /// </summary>
        public static string Lyk(ulong value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }
    }
}
