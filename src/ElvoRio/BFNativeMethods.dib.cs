using System;
using System.Runtime.InteropServices;
using BFClientTools.BFNativeEnums;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern IntPtr CreateDIBSection(IntPtr hdc, IntPtr pbmi, DibColorTableIdentifierEnum usage, IntPtr ppvBits, IntPtr hSection, uint offset);

        // RtlCopyMemory is a macro over RtlMoveMemory, which kernel32 exports.
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = false)]
        public static extern void RtlCopyMemory(IntPtr dest, IntPtr src, uint count);
    }
}
