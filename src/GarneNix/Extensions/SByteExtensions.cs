/*
 * String formatting and tolerance comparison helpers for sbyte that use the invariant culture.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using InH5;
using JetBrains.Annotations;

namespace GarneNix.Extensions
{
    public static class SByteExtensions
    {
        #region CONVERTORS

        [PublicAPI]
        [Pure]
        public static string ToStringInvariant(this sbyte value, [StringSyntax(StringSyntaxAttribute.NumericFormat)] string format = null) => value.ToString(format, CultureInfo.InvariantCulture);

        [PublicAPI]
        [Pure]
        public static string ToStringWithSign(this sbyte value, bool addPlus = false)
        {
            // With addPlus set, a prefix text is placed before the value, which is formatted with
            // its own format string. Otherwise a separate format string is used.
            if (addPlus)
                return AnHh.KnQX(1208456493 ^ 323340978 ^ BnLs.inLf.pn4Q.Yn4z) + value.ToString(AnHh.KnQX(-961298302 ^ -256047712 ^ BnLs.inLf.pn4Q.znWL), CultureInfo.InvariantCulture);

            return value.ToString(AnHh.KnQX(-1160861851 << 1 ^ 60299420 ^ BnLs.inLf.pn4Q.KnWT), CultureInfo.InvariantCulture);
        }

        #endregion CONVERTORS
        #region COMPARE

        [UsedImplicitly]
        [Pure]
        public static bool EqualsWithTolerance(this sbyte value, sbyte other, sbyte tolerance) => Math.Abs(value - other) <= tolerance;

        #endregion COMPARE
    }
}
