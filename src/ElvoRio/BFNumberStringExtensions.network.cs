using System.Globalization;

namespace ElvoRio
{
    public static partial class BFNumberStringExtensions
    {
        /// <summary>The number as invariant text, as it is written to the log.</summary>
        public static string ToStringExtL(this uint value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The number as text in the given .NET number format ("" is the general format), with the
        /// invariant culture when invariantCulture is set, else the current one.
        /// </summary>
        public static string ToStringExtL(this long value, string format, bool invariantCulture)
            => value.ToString(format, invariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
    }
}
