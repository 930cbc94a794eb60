using System;
using System.Globalization;

namespace GarneNix.Extensions
{
    /// <summary>Decimal helpers.</summary>
    public static class DecimalExtensions
    {
        /// <summary>The number without trailing zeros ("0.5", not "0.50"); the invariant culture when the provider is null.</summary>
        public static string ToStringTrimmed(this decimal value, IFormatProvider provider)
        {
            return value.ToString("0.############################", provider ?? CultureInfo.InvariantCulture);
        }
    }
}
