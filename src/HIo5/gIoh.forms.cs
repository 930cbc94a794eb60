using System;
using System.Drawing;
using ElvoRio;

namespace HIo5
{
    public abstract partial class gIoh
    {
        /// <summary>The window's visible frame on the screen (GetWindowRectDWM), as the native window base reads its actual size.</summary>
        public static bool tIoP(IntPtr windowHandle, out BFRectangle rectangle)
        {
            bool ok = GetWindowRectDWM(windowHandle, out Rectangle rect, out _);
            rectangle = new BFRectangle(rect);
            return ok;
        }

        /// <summary>The window's rectangle on the screen (IIot), as the native window base hit-tests screen points against it.</summary>
        public static bool WIo8(IntPtr windowHandle, out BFRectangle rectangle)
        {
            bool ok = IIot(windowHandle, out Rectangle rect);
            rectangle = new BFRectangle(rect);
            return ok;
        }

        /// <summary>The window's title text (GetWindowTextByApi).</summary>
        public static bool IIoe(IntPtr windowHandle, out string windowText)
        {
            return GetWindowTextByApi(windowHandle, out windowText);
        }
    }
}
