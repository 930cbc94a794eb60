/*
 * Formats a byte as invariant-culture text, optionally with a numeric format. It builds a prefixed
 * form from looked-up format strings and tests whether two bytes lie within a tolerance.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using zcq;

namespace GarneNix.Bytes
{
    public static class ByteExtensions
    {
    [Gca]
    public static string ToInvariantString(this byte value, [StringSyntax("NumericFormat")] string? format = null)
    {
        return value.ToString(format, CultureInfo.InvariantCulture);
    }

        [Gca]
        public static string ToPrefixedString(this byte value, bool allowNegated = false)
        {
            if (allowNegated)
                return InH5.AnHh.KnQX(2072922194 ^ 1439180312 ^ BnLs.inLf.pn4Q.bn42) + value.ToInvariantString(InH5.AnHh.KnQX(-1160861851 << 1 ^ 859996469 ^ BnLs.inLf.pn4Q.Yn4U));
            return value.ToInvariantString(InH5.AnHh.KnQX(-1231605120 ^ -2137393246 ^ BnLs.inLf.pn4Q.znWL));
        }

        [Gca]
        public static bool IsWithin(this byte value, byte target, byte tolerance)
        {
            // The subtraction is done as int, so there is no byte wraparound: value 10 and target
            // 250 give -240, which becomes 240 after Abs.
            return System.Math.Abs(value - target) <= tolerance;
        }
    }
}
