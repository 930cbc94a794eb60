using System;
using System.Globalization;

namespace qh9
{
    /// <summary>
    /// Double-precision numbers as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class ghA
    {
        /// <summary>
        /// The number with at most the given count of decimal places (all of them when
        /// fixedDecimals), followed by the suffix; with grouping the whole part is split into
        /// thousands by the provider's group separator.
        /// </summary>
        public static string FhN(double value, int decimals, string suffix, bool fixedDecimals, bool useGrouping, IFormatProvider? provider)
        {
            string format = (useGrouping ? "#,0" : "0") + (decimals > 0 ? "." + new string(fixedDecimals ? '0' : '#', decimals) : "");
            return value.ToString(format, provider ?? CultureInfo.InvariantCulture) + suffix;
        }

        /// <summary>
        /// The number as text, all its digits.
        /// </summary>
        public static string dhR(double value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }
    }
}
