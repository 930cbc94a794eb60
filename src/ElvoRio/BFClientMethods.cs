using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    /// <summary>Client-side helpers that QIES.RIEU (RIEU.ValidateAndLoadImages) takes in with "using static".</summary>
    public static partial class BFClientMethods
    {
        /// <summary>
        /// A memory device context compatible with a Graphics object's device context, for GDI
        /// calls such as CreateDIBSection. Dispose deletes it and hands the Graphics' DC back.
        /// </summary>
        public sealed class Gdi : IDisposable
        {
            private readonly Graphics graphics;
            private readonly IntPtr hdc;
            public readonly IntPtr memDC;
            private bool disposed;

            /// <summary>The name is for the log only.</summary>
            public Gdi(string name, Graphics graphics)
            {
                this.graphics = graphics;
                hdc = graphics.GetHdc();
                try
                {
                    memDC = CreateCompatibleDC(hdc);
                }
                catch
                {
                    graphics.ReleaseHdc(hdc);
                    throw;
                }
            }

            public void Dispose()
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                try
                {
                    if (memDC != IntPtr.Zero)
                    {
                        DeleteDC(memDC);
                    }
                }
                finally
                {
                    graphics.ReleaseHdc(hdc);
                }
            }

            [DllImport("gdi32.dll", SetLastError = true)]
            private static extern IntPtr CreateCompatibleDC(IntPtr hdc);

            [DllImport("gdi32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool DeleteDC(IntPtr hdc);
        }
    }
}
