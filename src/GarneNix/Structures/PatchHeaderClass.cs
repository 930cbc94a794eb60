/*
 * BitReader gives byte and bit-field access over a byte array, and Chromaticity reads its eight
 * colour coordinates from such a reader on every property access rather than caching them. Each
 * coordinate is a 10-bit value: its high eight bits are a whole byte at offsets 27 to 34, and its
 * low two bits are a pair packed into byte 25 or 26, read with GetBits. Equality and hashing use
 * the same ten bytes, offsets 25 through 34, so two instances agree exactly when those bytes do.
 */
using System;
using System.Linq;
using qh9;

namespace GarneNix.Structures
{
    internal class BitReader
    {
        private readonly byte[] data;

        public BitReader(byte[] data)
        {
            this.data = data;
        }

        public byte[] Data => data;

        public bool GetBit(int byteIndex, int bitIndex) => GetBits(byteIndex, bitIndex, 1) != 0;

        public byte GetByte(int index) => Data[index];

        /// <summary>
        /// Array.Copy throws when index plus count runs past the end of the data, so callers must
        /// stay in range.
        /// </summary>
        public byte[] GetBytes(int index, int count)
        {
            byte[] result = new byte[count];
            Array.Copy(Data, index, result, 0, count);
            return result;
        }

        public ulong GetBits(int byteIndex, int bitIndex, int count)
        {
            // Normalises a bit offset past one byte; for example byte 0 bit 13 becomes byte 1 bit
            // 5.
            if (bitIndex >= 8)
            {
                byteIndex += bitIndex / 8;
                bitIndex %= 8;
            }

            // Copies only the bytes the field spans; for example bit 6 with count 2 needs one
            // byte, while bit 6 with count 4 needs two.
            byte[] bytes = GetBytes(byteIndex, (int)Math.Ceiling((bitIndex + count) / 8d));
            // Zero-pads to eight bytes so the little-endian assembly below can index every
            // position even when fewer were copied.
            Array.Resize(ref bytes, 8);

            uint low = bytes[0] | (uint)bytes[1] << 8 | (uint)bytes[2] << 16 | (uint)bytes[3] << 24;
            // The upper word is cast through uint before widening so a set top bit in byte 7 does
            // not sign-extend into the result.
            ulong value = (ulong)(uint)(bytes[4] | bytes[5] << 8 | bytes[6] << 16 | bytes[7] << 24) << 32 | low;

            if (bitIndex > 0)
                value >>= bitIndex;

            // Shifting left then right by 64 minus count clears everything above the lowest count
            // bits; for example count 2 gives shift 62, keeping values 0 to 3.
            int shift = 64 - count;
            value = value << shift >> shift;

            return value;
        }
    }

    public class Chromaticity : IEquatable<Chromaticity>
    {
        private readonly BitReader reader;

        internal Chromaticity(BitReader reader)
        {
            this.reader = reader;
        }

        public double RedX
        {
            get
            {
                // Takes bits 7-6 of byte 25; for example byte 27 = 160 with low bits 2 gives (640
                // + 2) / 1024 ≈ 0.627, and every coordinate lies from 0 to 1023/1024.
                int lowBits = (int)reader.GetBits(25, 6, 2);
                return (reader.GetByte(27) * 4 + lowBits) / 1024d;
            }
        }

        public double RedY
        {
            get
            {
                int lowBits = (int)reader.GetBits(25, 4, 2);
                return (reader.GetByte(28) * 4 + lowBits) / 1024d;
            }
        }

        public double GreenX
        {
            get
            {
                int lowBits = (int)reader.GetBits(25, 2, 2);
                return (reader.GetByte(29) * 4 + lowBits) / 1024d;
            }
        }

        public double GreenY
        {
            get
            {
                int lowBits = (int)reader.GetBits(25, 0, 2);
                return (reader.GetByte(30) * 4 + lowBits) / 1024d;
            }
        }

        public double BlueX
        {
            get
            {
                int lowBits = (int)reader.GetBits(26, 6, 2);
                return (reader.GetByte(31) * 4 + lowBits) / 1024d;
            }
        }

        public double BlueY
        {
            get
            {
                int lowBits = (int)reader.GetBits(26, 4, 2);
                return (reader.GetByte(32) * 4 + lowBits) / 1024d;
            }
        }

        public double WhiteX
        {
            get
            {
                int lowBits = (int)reader.GetBits(26, 2, 2);
                return (reader.GetByte(33) * 4 + lowBits) / 1024f;
            }
        }

        public double WhiteY
        {
            get
            {
                int lowBits = (int)reader.GetBits(26, 0, 2);
                return (reader.GetByte(34) * 4 + lowBits) / 1024d;
            }
        }

        public bool Equals(Chromaticity other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares the raw bytes rather than the computed doubles, so the result matches
            // GetHashCode, which hashes the same range.
            return reader.GetBytes(25, 10).SequenceEqual(other.reader.GetBytes(25, 10));
        }

        public static bool operator ==(Chromaticity left, Chromaticity right)
            => Equals(left, right);

        public static bool operator !=(Chromaticity left, Chromaticity right)
            => !Equals(left, right);

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Chromaticity)obj);
        }

        public override int GetHashCode()
        {
            if (reader == null)
            {
                return 0;
            }

            var hash = new HashCode();
            foreach (byte b in reader.GetBytes(25, 10)) hash.Add(b);
            return hash.ToHashCode();
        }

        public override string ToString()
            => $"Red: ({ghA.FhN(RedX, 3, "", true, false, null)}, {ghA.FhN(RedY, 3, "", true, false, null)}), " +
               $"Green: ({ghA.FhN(GreenX, 3, "", true, false, null)}, {ghA.FhN(GreenY, 3, "", true, false, null)}), " +
               $"Blue: ({ghA.FhN(BlueX, 3, "", true, false, null)}, {ghA.FhN(BlueY, 3, "", true, false, null)}), " +
               $"White: ({ghA.FhN(WhiteX, 3, "", true, false, null)}, {ghA.FhN(WhiteY, 3, "", true, false, null)})";
    }
}
