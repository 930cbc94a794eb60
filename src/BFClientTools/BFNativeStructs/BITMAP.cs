using System;
using System.Runtime.InteropServices;

namespace BFClientTools.BFNativeStructs
{
    /// <summary>What GetObject tells about a GDI bitmap (BITMAP in wingdi.h).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }
}
