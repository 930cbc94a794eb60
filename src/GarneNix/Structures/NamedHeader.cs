using System.IO;
using vyB;

namespace GarneNix.Structures
{
    /// <summary>Represents a header entry with a fixed-length name.</summary>
    public class NamedHeader
    {
        private readonly string name;
        private readonly ushort type;
        private readonly ushort flags;
        private readonly uint offset;
        private readonly uint checksum;
        private readonly uint size;

        /// <summary>Gets the 16-character name, padded as stored.</summary>
        public string Name => name;

        public ushort Type => type;

        public ushort Flags => flags;

        public uint Offset => offset;

        public uint Checksum => checksum;

        public uint Size => size;

        private NamedHeader(string name, ushort type, ushort flags, uint offset, uint checksum, uint size)
        {
            this.name = name;
            this.type = type;
            this.flags = flags;
            this.offset = offset;
            this.checksum = checksum;
            this.size = size;
        }

        /// <summary>Parses the binary reader and returns a new header structure.</summary>
        /// <param name="binaryReader">The binary reader.</param>
        /// <returns>New header structure.</returns>
        internal static NamedHeader Parse(BinaryReader binaryReader)
        {
            // C# evaluates arguments left to right, so the field order here is the on-disk order:
            // 16 characters of name, then type, flags, offset, checksum and size. Reordering the
            // arguments would read the wrong fields.
            return new NamedHeader(new string(binaryReader.ReadChars(16)), binaryReader.ReadUInt16(),
                binaryReader.ReadUInt16(), binaryReader.ReadUInt32(), binaryReader.ReadUInt32(),
                binaryReader.ReadUInt32());
        }

        /// <summary>
        /// The name is stored padded, so trailing NULs and spaces are stripped only for display;
        /// Name itself keeps the padding.
        /// </summary>
        public override string ToString()
            => Name.TrimEnd('\0', ' ') + ": " + xys.hyK(Size, null);
    }
}
