/*
 * Formatting and tolerance comparison helpers for short that use the invariant culture; the
 * data-size text comes from G3e.r3p.O3q.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using ElvoRio;
using G3e;
using InH5;
using JetBrains.Annotations;

namespace GarneNix.Extensions
{
    public static class ShortExtensions
    {
        #region CONVERTORS

        [PublicAPI]
        [Pure]
        public static string ToStringInvariant(this short value, [StringSyntax(StringSyntaxAttribute.NumericFormat)] string format = null) => value.ToString(format, CultureInfo.InvariantCulture);

        [PublicAPI]
        [Pure]
        public static string ToStringDataUnitsSize(this short value, string unitString = "", bool withUnitsSeparator = true, NumberFormatInfo numberFormat = null) => G3e.r3p.O3q(value, unitString, withUnitsSeparator, numberFormat);

        [PublicAPI]
        [Pure]
        public static string ToStringWithSign(this short value, bool addPlus = false)
        {
            // Follows the same two-path scheme as the sbyte version: a prefix plus one format
            // string when addPlus is set, and another format string otherwise.
            if (addPlus)
                return AnHh.KnQX(855390465 ^ 1774085790 ^ BnLs.inLf.pn4Q.Yn4z) + value.ToString(AnHh.KnQX(2047571219 ^ 85253770 ^ BnLs.inLf.pn4Q.xn4y), CultureInfo.InvariantCulture);

            return value.ToString(AnHh.KnQX(-1187095866 ^ -1677019601 ^ BnLs.inLf.pn4Q.YnLz), CultureInfo.InvariantCulture);
        }

        #endregion CONVERTORS
        #region COMPARE

        [UsedImplicitly]
        [Pure]
        public static bool EqualsWithTolerance(this short value, short other, short tolerance) => Math.Abs(value - other) <= tolerance;

        #endregion COMPARE
    }
}
