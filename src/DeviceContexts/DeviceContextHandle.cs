/*
 * Gets a GDI device context either from a Graphics object or from a window handle, and on Dispose
 * releases it the way that matches its source. For a Graphics, the translation of the current
 * transform is copied into the DC's viewport origin, so GDI calls on Hdc are offset the same way.
 * Dispose resets that origin to 0,0 before it calls ReleaseHdc. For a window, GetDC supplies the
 * DC and ReleaseDC returns it. Whether the graphics field is null decides which release path runs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvoRio;
using System.Security;
using static ElvoRio.BFNativeStructs;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace DeviceContexts
{
    [SuppressUnmanagedCodeSecurity]
    public class DeviceContextHandle : IDisposable
    {
        public IntPtr Hdc;
        /// <summary>
        /// This stays zero when the DC comes from a Graphics, and ReleaseDC uses it only when
        /// graphics is null.
        /// </summary>
        private readonly IntPtr windowHandle;
        private readonly Graphics graphics;
        private static DeviceContextHandle instance;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetDC(IntPtr p1);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int ReleaseDC(IntPtr p1, IntPtr p2);

        public DeviceContextHandle(string FName, Graphics G)
        { FnLg.znLS.zY7Q();
            Hdc = IntPtr.Zero;
            windowHandle = IntPtr.Zero;
            // The offsets are truncated to int, so an OffsetX of 10.7 becomes 10. Only the
            // translation is copied, and any scaling or rotation in the transform does not reach
            // the DC.
            int x = (int)G.Transform.OffsetX;
            int y = (int)G.Transform.OffsetY;
            graphics = G;
            // Until Dispose calls ReleaseHdc, the Graphics holds the DC and its own drawing calls
            // fail.
            Hdc = G.GetHdc();
            if (Hdc == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(-1425942415 ^ -1040019753 ^ BnLs.inLf.pn4Q.lnWs) + FName + InH5.AnHh.KnQX(2134716651 << 6 ^ -1159329467 ^ BnLs.inLf.pn4Q.RnLJ) + Melvorix.ExceptionHelper.AsA());
            // When both offsets are zero, the viewport origin keeps its default.
            if (x == 0 && y == 0) return;
            _ = BFNativeMethods.SetViewportOrgEx(Hdc, x, y, out POINT p);
        }

        /// <summary>
        /// Passing IntPtr.Zero as hwnd makes GetDC return a DC for the whole screen.
        /// </summary>
        public DeviceContextHandle(string FName, IntPtr hwnd)
        { FnLg.znLS.zY7Q();
            Hdc = IntPtr.Zero;
            windowHandle = IntPtr.Zero;
            windowHandle = hwnd;
            Hdc = GetDC(windowHandle);
            if (Hdc != IntPtr.Zero) return;
            if (Hdc == IntPtr.Zero) throw new Exception(InH5.AnHh.KnQX(~1022739090 ^ -432381014 ^ BnLs.inLf.pn4Q.YnLz) + FName + InH5.AnHh.KnQX(-385063868 ^ -1972594786 ^ BnLs.inLf.pn4Q.LnLm) + Melvorix.ExceptionHelper.AsA());
        }

        public void Dispose()
        {
            try
            {
                if (Hdc == IntPtr.Zero) return;
                if (graphics != null)
                {
                    // The origin is reset before the DC goes back to GDI+, so the offset does not
                    // stay on the DC afterwards.
                    _ = BFNativeMethods.SetViewportOrgEx(Hdc, 0, 0, out POINT p);
                    graphics.ReleaseHdc(Hdc);
                }
                else
                {
                    _ = ReleaseDC(windowHandle, Hdc);
                }
                // Zeroing Hdc makes a repeated Dispose return at the first check.
                Hdc = IntPtr.Zero;
            }
            catch { }
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static DeviceContextHandle GetInstance()
        {
            return instance;
        }
    }
}
