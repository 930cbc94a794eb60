using System;
using System.Globalization;

namespace fmI
{
    /// <summary>
    /// 16-bit numbers as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class Wml
    {
        /// <summary>The number in decimal digits.</summary>
        public static string amj(ushort value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number in decimal digits followed by the suffix; with grouping the digits are split
        /// into thousands by the provider's group separator.
        /// </summary>
        public static string bmE(ushort value, string suffix, bool useGrouping, IFormatProvider? provider)
        {
            return value.ToString(useGrouping ? "N0" : "0", provider ?? CultureInfo.InvariantCulture) + suffix;
        }
    }
}
