using System.Text;
using GarneNix.Display;
using SEOP;

namespace oEJP
{
    /// <summary>
    /// One of the four 18-byte descriptor blocks of the base block: a detailed timing, or a display
    /// descriptor (name, serial text, range limits ...) when its first two bytes are zero.
    /// </summary>
    public partial class nEJp
    {
        /// <summary>Display descriptor tags that hold text.</summary>
        public const byte TagSerialNumber = 0xFF;
        public const byte TagText = 0xFE;
        public const byte TagName = 0xFC;
        /// <summary>A dummy descriptor, which holds nothing.</summary>
        public const byte TagDummy = 0x10;

        private readonly SEOG data;

        protected nEJp(Edid edid, SEOG data, int offset)
        {
            Edid = edid;
            this.data = data;
            Offset = offset;
        }

        public Edid Edid { get; }

        public int Offset { get; }

        /// <summary>A detailed timing has a pixel clock (bytes 0-1) above zero.</summary>
        public bool IsDetailedTiming => data.IE7I(Offset, 0, 16) != 0;

        /// <summary>The tag (byte 3) of a display descriptor; 0 for a detailed timing.</summary>
        public byte Tag => IsDetailedTiming ? (byte)0 : data.nEOz(Offset + 3);

        /// <summary>The text of a name, serial or text descriptor (bytes 5-17, ended by 0x0A); "" otherwise.</summary>
        public string Text
        {
            get
            {
                if (Tag != TagName && Tag != TagSerialNumber && Tag != TagText)
                {
                    return "";
                }
                byte[] bytes = data.wE7l(Offset + 5, 13);
                int length = System.Array.IndexOf(bytes, (byte)0x0A);
                return Encoding.ASCII.GetString(bytes, 0, length < 0 ? bytes.Length : length).TrimEnd();
            }
        }

        /// <summary>The pixel clock of a detailed timing, in kHz.</summary>
        public uint PixelClockKHz => IsDetailedTiming ? (uint)data.IE7I(Offset, 0, 16) * 10u : 0u;

        /// <summary>The horizontal active pixels of a detailed timing (byte 2 and the high nibble of byte 4).</summary>
        public uint Width => IsDetailedTiming ? (uint)(data.nEOz(Offset + 2) | ((data.nEOz(Offset + 4) & 0xF0) << 4)) : 0u;

        /// <summary>The vertical active lines of a detailed timing (byte 5 and the high nibble of byte 7).</summary>
        public uint Height => IsDetailedTiming ? (uint)(data.nEOz(Offset + 5) | ((data.nEOz(Offset + 7) & 0xF0) << 4)) : 0u;

        /// <summary>
        /// The descriptor at offset, or null where the block is a dummy descriptor or lies beyond the data.
        /// </summary>
        public static nEJp oEJa(Edid edid, SEOG data, int offset)
        {
            if (offset + 18 > data.zE7j().Length)
            {
                return null;
            }
            var descriptor = new nEJp(edid, data, offset);
            if (!descriptor.IsDetailedTiming && descriptor.Tag == TagDummy)
            {
                return null;
            }
            return descriptor;
        }

        public override string ToString() => IsDetailedTiming ? $"{Width}x{Height} {PixelClockKHz} kHz" : $"{Tag:X2} {Text}";
    }
}
