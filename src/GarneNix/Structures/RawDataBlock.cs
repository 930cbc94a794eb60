/*
 * Holds the block's content as whatever bytes remain in the stream when wnJA runs, kept unparsed
 * in Data.
 */
using System.IO;
using KEsq;
using NEKz;

namespace GarneNix.Structures
{
    public class RawDataBlock : iEKb
    {
        private byte[] data;

        public byte[] Data
        {
            get => data;
            private set => data = value;
        }

        internal RawDataBlock(string name, TEsa binaryFormat)
            : base(name, binaryFormat)
        {
        }

        protected override bool wnJA(BinaryReader binaryReader)
        {
            // Counts bytes from the current position to the stream's end, which needs a stream
            // that supports Length and Position.
            int amount = (int)(binaryReader.BaseStream.Length - binaryReader.BaseStream.Position);

            Data = binaryReader.ReadBytes(amount);

            return true;
        }
    }
}
