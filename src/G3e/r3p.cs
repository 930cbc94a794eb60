using System;
using System.Globalization;

namespace G3e
{
    /// <summary>
    /// 64-bit numbers as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class r3p
    {
        /// <summary>
        /// The number in decimal digits followed by the suffix; with grouping the digits are split
        /// into thousands by the provider's group separator ("1,234").
        /// </summary>
        public static string O3q(long value, string suffix, bool useGrouping, IFormatProvider? provider)
        {
            return value.ToString(useGrouping ? "N0" : "0", provider ?? CultureInfo.InvariantCulture) + suffix;
        }

        /// <summary>
        /// The number in decimal digits.
        /// </summary>
        public static string c3a(long value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }
    }
}
