using System;
using System.Runtime.InteropServices;

namespace TI3T
{
    /// <summary>
    /// A rounded-rectangle region (CreateRoundRectRgn), its handle in pI3g; disposing deletes it.
    /// bGDI tells whether it is made for GDI drawing rather than for a window's shape; the region
    /// is the same either way.
    /// </summary>
    public partial class aI3X : IDisposable
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern IntPtr CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h);

        public readonly bool IsGdi;

        public IntPtr pI3g;

        public aI3X(bool bGDI, int x, int y, int width, int height, int ellipseWidth, int ellipseHeight)
        {
            IsGdi = bGDI;
            pI3g = CreateRoundRectRgn(x, y, x + width, y + height, ellipseWidth, ellipseHeight);
            if (pI3g == IntPtr.Zero)
            {
                throw new Exception("CreateRoundRectRgn failed " + width + "x" + height + " " + Melvorix.ExceptionHelper.AsA());
            }
        }

        public void Dispose()
        {
            if (pI3g != IntPtr.Zero)
            {
                ElvoRio.BFNativeMethods.DeleteObject(pI3g);
                pI3g = IntPtr.Zero;
            }
        }
    }
}
