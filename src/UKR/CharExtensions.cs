/*
 * Character helpers for converting a char to an invariant-culture string, comparing it
 * case-insensitively by ordinal against a string or a nullable char, and testing for ASCII digits.
 */
namespace UKR
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    public static partial class CharExtensions
    {
        public static string JKN(this char ch)
            => ch.ToString(CultureInfo.InvariantCulture);

        [SuppressMessage("Globalization", "CA1309:Use ordinal StringComparison", Justification = "<Pending>")]
        public static bool EqualsOrdinalIgnoreCase(this char ch, string other)
        {
            try
            {
                // True only when other is exactly that one character, ignoring case. For example,
                // 'a' against "A" is true, while "ab" or null gives false.
                return ch.ToString(CultureInfo.InvariantCulture)?.Equals(other, StringComparison.OrdinalIgnoreCase) == true;
            }
            catch (Exception e)
            {
                // Any exception is passed to dITI.wITl.VITc and reported as a mismatch.
                dITI.wITl.VITc("", e);
                return false;
            }
        }

        [SuppressMessage("Globalization", "CA1309:Use ordinal StringComparison", Justification = "<Pending>")]
        public static bool EqualsOrdinalIgnoreCase(this char ch, char? other)
        {
            try
            {
                var chS = ch.ToString(CultureInfo.InvariantCulture);

                if (chS == null || other == null)
                    return false;

                return chS.Equals(other.ToString(), StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e);
                return false;
            }
        }

        /// <summary>
        /// Accepts only '0' to '9', unlike char.IsDigit, which also accepts digits from other
        /// scripts.
        /// </summary>
        [SuppressMessage("Usage", "BetterCodeConsistency:Inconsistencies in use of shorthand", Justification = "Easier to differentiate")]
        public static bool IsAsciiDigit(this char ch) 
            => ch >= '0' && ch <= '9';
    }
}
