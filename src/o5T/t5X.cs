using System.Globalization;

namespace o5T
{
    /// <summary>
    /// Numbers as text.
    /// </summary>
    public abstract partial class t5X
    {
        /// <summary>
        /// The number in decimal digits, in the given culture or, with none, the invariant one.
        /// </summary>
        public static string e52(long value, IFormatProvider? provider = null)
        {
            return value.ToString(provider ?? CultureInfo.InvariantCulture);
        }
    }
}
