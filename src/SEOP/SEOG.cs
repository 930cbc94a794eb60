using System;

namespace SEOP
{
    /// <summary>
    /// A block of display identification bytes, read by byte, by bit and by little-endian bit field.
    /// </summary>
    public partial class SEOG
    {
        private readonly byte[] data;

        public SEOG(byte[] data)
        {
            this.data = data ?? throw new ArgumentNullException(nameof(data));
        }

        /// <summary>All the bytes.</summary>
        public byte[] zE7j()
        {
            return data;
        }

        /// <summary>count bytes from offset.</summary>
        public byte[] wE7l(int offset, int count)
        {
            byte[] result = new byte[count];
            Array.Copy(data, offset, result, 0, count);
            return result;
        }

        /// <summary>The byte at offset.</summary>
        public byte nEOz(int offset)
        {
            return data[offset];
        }

        /// <summary>Whether bit (0 = lowest) of the byte at offset is set.</summary>
        public bool JEOb(int offset, int bit)
        {
            return (data[offset] & (1 << bit)) != 0;
        }

        /// <summary>
        /// bitCount bits, starting bitOffset bits into the little-endian number that begins at
        /// offset: IE7I(8, 0, 16) is byte 8 | byte 9 &lt;&lt; 8, IE7I(39, 6, 2) is the top two bits of byte 39.
        /// </summary>
        public ulong IE7I(int offset, int bitOffset, int bitCount)
        {
            int bytes = (bitOffset + bitCount + 7) / 8;
            ulong value = 0;
            for (int i = 0; i < bytes; i++)
            {
                value |= (ulong)data[offset + i] << (8 * i);
            }
            value >>= bitOffset;
            return bitCount >= 64 ? value : value & ((1UL << bitCount) - 1);
        }
    }
}
