using System.Globalization;

namespace ElvoRio
{
    public static partial class BFNumberStringExtensions
    {
        /// <summary>The number as invariant text, as it is stored in the registry and written to the log.</summary>
        public static string ToStringExtL(this int value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
