using System;
using System.Runtime.InteropServices;

namespace BIJz
{
    /// <summary>
    /// Owns a GDI icon handle made from a bitmap (Bitmap.GetHicon makes a new one on every call)
    /// for the length of a using block, and destroys it at the end.
    /// </summary>
    public sealed partial class FIJb : IDisposable
    {
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>The icon handle; Zero until one is set.</summary>
        public IntPtr YIhl;

        public void Dispose()
        {
            if (YIhl != IntPtr.Zero)
            {
                DestroyIcon(YIhl);
                YIhl = IntPtr.Zero;
            }
        }
    }
}
