using System;
using System.Globalization;

namespace o5T
{
    public abstract partial class t5X
    {
        /// <summary>
        /// The number in decimal digits followed by the suffix; with grouping the digits are split
        /// into thousands by the provider's group separator ("1,234"). Without a provider the
        /// invariant culture is used.
        /// </summary>
        public static string Q5S(int value, string suffix, bool useGrouping, IFormatProvider? provider)
        {
            return value.ToString(useGrouping ? "N0" : "0", provider ?? CultureInfo.InvariantCulture) + suffix;
        }
    }
}
