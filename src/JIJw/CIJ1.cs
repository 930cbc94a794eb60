using System;
using System.Runtime.InteropServices;

namespace JIJw
{
    /// <summary>
    /// A window's device context (DeviceContexts.DeviceContextHandle; IntPtr.Zero takes the
    /// screen's) and, when asked for, a memory DC compatible with it, which is what VIJe then
    /// gives: a bitmap is selected into that one and handed to UpdateLayeredWindow as its source.
    /// Disposing deletes the memory DC and releases the window DC.
    /// </summary>
    public partial class CIJ1 : DeviceContexts.DeviceContextHandle, IDisposable
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteDC(IntPtr hdc);

        private IntPtr compatibleDc;

        public CIJ1(string FName, IntPtr hwnd, bool createCompatibleDC)
            : base(FName, hwnd)
        {
            if (createCompatibleDC)
            {
                compatibleDc = CreateCompatibleDC(Hdc);
                if (compatibleDc == IntPtr.Zero)
                {
                    base.Dispose();
                    throw new Exception("CreateCompatibleDC failed: " + FName + " " + Melvorix.ExceptionHelper.AsA());
                }
            }
        }

        /// <summary>The memory DC when one was made, else the window DC.</summary>
        public IntPtr VIJe => compatibleDc != IntPtr.Zero ? compatibleDc : Hdc;

        public new void Dispose()
        {
            if (compatibleDc != IntPtr.Zero)
            {
                DeleteDC(compatibleDc);
                compatibleDc = IntPtr.Zero;
            }
            base.Dispose();
        }
    }
}
