using System;
using System.Globalization;

namespace wOB
{
    public static partial class SOs
    {
        /// <summary>
        /// The decimal with at most the given count of decimal places (all of them when
        /// fixedDecimals), followed by the suffix; with grouping the whole part is split into
        /// thousands by the provider's group separator. Without a provider the invariant culture
        /// is used.
        /// </summary>
        public static string eOO(decimal value, int decimals, string suffix, bool fixedDecimals, bool useGrouping, IFormatProvider? provider)
        {
            string format = (useGrouping ? "#,0" : "0") + (decimals > 0 ? "." + new string(fixedDecimals ? '0' : '#', decimals) : "");
            return value.ToString(format, provider ?? CultureInfo.InvariantCulture) + suffix;
        }
    }
}
