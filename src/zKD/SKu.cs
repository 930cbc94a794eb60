using System;
using System.Globalization;

namespace zKD
{
    /// <summary>
    /// Bytes as text. Without a format provider the invariant culture is used.
    /// </summary>
    public static partial class SKu
    {
        /// <summary>
        /// The byte in decimal digits.
        /// </summary>
        public static string LKC(byte value, IFormatProvider? provider)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }
    }
}
