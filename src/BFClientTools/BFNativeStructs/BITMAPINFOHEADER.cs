/*
 * Lays out the Win32 device-independent bitmap header field for field, so it marshals to native
 * code unchanged.
 */
using System.Runtime.InteropServices;
using BFClientTools.BFNativeEnums;

namespace BFClientTools.BFNativeStructs
{
    /// <summary>The header of a device-independent bitmap (BITMAPINFOHEADER in wingdi.h).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFOHEADER
    {
        /// <summary>
        /// Per wingdi.h, this must hold the struct's own size, 40 bytes.
        /// </summary>
        public uint biSize;
        public int biWidth;
        /// <summary>
        /// A positive height means rows run bottom-up, and a negative one means top-down.
        /// </summary>
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public BiCompressionEnum biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }
}
