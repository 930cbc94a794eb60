using System;

namespace YgZ
{
    /// <summary>
    /// Number helpers for sizes.
    /// </summary>
    public static partial class qgM
    {
        /// <summary>
        /// The value rounded to the nearest whole number (halves away from zero), held to the int
        /// range.
        /// </summary>
        public static int KgV(decimal value)
        {
            decimal rounded = Math.Round(value, MidpointRounding.AwayFromZero);
            if (rounded > int.MaxValue)
            {
                return int.MaxValue;
            }
            if (rounded < int.MinValue)
            {
                return int.MinValue;
            }
            return (int)rounded;
        }

        /// <summary>The smallest of the values (a size that fits all of them); 0 for none.</summary>
        public static decimal Wg8(decimal[] values)
        {
            if (values == null || values.Length == 0)
            {
                return 0m;
            }
            decimal min = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (values[i] < min)
                {
                    min = values[i];
                }
            }
            return min;
        }
    }
}
