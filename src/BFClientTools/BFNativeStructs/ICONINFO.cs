using System;
using System.Runtime.InteropServices;

namespace BFClientTools.BFNativeStructs
{
    /// <summary>What GetIconInfo hands back about an icon or cursor (ICONINFO in winuser.h).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ICONINFO
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }
}
