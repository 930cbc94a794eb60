namespace MIPg
{
    /// <summary>The text helpers of the window identification: matching against several values and number text.</summary>
    public static class StringEx
    {
        /// <summary>The number as text (invariant), or "" for 0 (no number).</summary>
        public static string ConvertFromIntIfAny(int value)
        {
            return value == 0 ? "" : value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>True when the text equals one of the values, ignoring case (qMW.QM4.EqualsOrdinalIgnoreCase); throws for a null text.</summary>
        public static bool EqualsAny(this string text, params string[] values)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return qMW.QM4.EqualsOrdinalIgnoreCase(text, values);
        }

        /// <summary>True when the text ends with one of the values, ignoring case (qMW.QM4.EndsWithOrdinalIgnoreCase); throws for a null text.</summary>
        public static bool EndsWithAny(this string text, params string[] values)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return qMW.QM4.EndsWithOrdinalIgnoreCase(text, values);
        }

        /// <summary>True when every bit of flag is set in the style.</summary>
        public static bool HasBit(this BFWindowStyle style, BFWindowStyle flag)
        {
            return (style & flag) == flag;
        }
    }
}
