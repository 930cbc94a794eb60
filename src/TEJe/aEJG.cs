using GarneNix.Display;
using SEOP;

namespace TEJe
{
    /// <summary>A 128-byte extension block that follows the base block; its first byte is its tag (0x02: CEA-861).</summary>
    public partial class aEJG
    {
        private readonly SEOG data;

        protected aEJG(Edid edid, SEOG data, int offset)
        {
            Edid = edid;
            this.data = data;
            Offset = offset;
        }

        public Edid Edid { get; }

        public int Offset { get; }

        public byte Tag => data.nEOz(Offset);

        public byte Revision => data.nEOz(Offset + 1);

        public byte[] GetBytes() => data.wE7l(Offset, 128);

        /// <summary>The extension block at offset, or null where the data holds no full block there.</summary>
        public static aEJG rEJb(Edid edid, SEOG data, int offset)
        {
            if (offset + 128 > data.zE7j().Length)
            {
                return null;
            }
            return new aEJG(edid, data, offset);
        }
    }
}
