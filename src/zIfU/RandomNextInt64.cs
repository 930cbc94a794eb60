using System;

namespace zIfU
{
    /// <summary>
    /// Random.NextInt64(min, max) as newer .NET has it, for the startup object's generator on
    /// .NET Framework: a uniform long from min (inclusive) to max (exclusive); min when they are
    /// equal; min above max throws, as Next does.
    /// </summary>
    internal static class RandomNextInt64
    {
        public static long NextInt64(this Random random, long minValue, long maxValue)
        {
            if (minValue > maxValue)
                throw new ArgumentOutOfRangeException(nameof(minValue), "minValue is greater than maxValue");
            ulong range = (ulong)(maxValue - minValue);
            if (range <= 1)
                return minValue;

            // Rejection sampling over 64 random bits keeps every value in the range equally likely.
            ulong limit = ulong.MaxValue - (ulong.MaxValue % range);
            byte[] bytes = new byte[8];
            ulong draw;
            do
            {
                random.NextBytes(bytes);
                draw = BitConverter.ToUInt64(bytes, 0);
            }
            while (draw >= limit);
            return minValue + (long)(draw % range);
        }
    }
}
