using System;
using System.Security.Cryptography;

namespace ElvoRio
{
    /// <summary>
    /// Random numbers from the system's cryptographic generator. Upper bounds are exclusive, as in
    /// Random.Next: GetRandomInt(1, 4) gives 1, 2 or 3.
    /// </summary>
    public partial class RandomGenerator : IDisposable
    {
        private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

        /// <summary>A number from minValue up to, not including, maxValue; minValue when the range is empty.</summary>
        public int GetRandomInt(int minValue, int maxValue)
        {
            if (maxValue <= minValue)
            {
                return minValue;
            }
            ulong range = (ulong)((long)maxValue - minValue);
            // Values from the top partial range are drawn again so every result is equally likely.
            ulong limit = ulong.MaxValue - (ulong.MaxValue % range);
            ulong value;
            byte[] buffer = new byte[8];
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt64(buffer, 0);
            }
            while (value >= limit);
            return (int)(minValue + (long)(value % range));
        }

        /// <summary>count bytes, each from minValue up to, not including, maxValue; null for a negative count.</summary>
        public byte[] GetRandomBytes(int count, byte minValue, int maxValue)
        {
            if (count < 0)
            {
                return null;
            }
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = (byte)GetRandomInt(minValue, maxValue);
            }
            return result;
        }

        public void Dispose()
        {
            rng.Dispose();
        }
    }
}
