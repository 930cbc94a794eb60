using System;
using ElvoRio;

namespace FIb3
{
    /// <summary>A window's style and extended style (GetWindowLong GWL_STYLE / GWL_EXSTYLE).</summary>
    public abstract partial class VIb5
    {
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;

        /// <summary>The window's style; NULL__WS_OVERLAPPED__TILED (0) when it can't be read.</summary>
        public static BFPublicEnums.BFWindowStyle gIbi(IntPtr windowHandle)
        {
            return (BFPublicEnums.BFWindowStyle)unchecked((uint)BFNativeMethods.GetWindowLongWrapper(windowHandle, GWL_STYLE).ToInt64());
        }

        /// <summary>The window's style (as gIbi).</summary>
        public static BFPublicEnums.BFWindowStyle Get_WindowStyle(IntPtr windowHandle)
        {
            return gIbi(windowHandle);
        }

        /// <summary>The window's extended style; 0 when it can't be read.</summary>
        public static BFPublicEnums.BFWindowStyleEx TIbm(IntPtr windowHandle)
        {
            return (BFPublicEnums.BFWindowStyleEx)unchecked((uint)BFNativeMethods.GetWindowLongWrapper(windowHandle, GWL_EXSTYLE).ToInt64());
        }

        /// <summary>True when the window has every bit of the given style.</summary>
        public static bool YIbM(IntPtr windowHandle, BFPublicEnums.BFWindowStyle style)
        {
            return (gIbi(windowHandle) & style) == style;
        }

        /// <summary>True when the window has every bit of the given extended style.</summary>
        public static bool RIbk(IntPtr windowHandle, BFPublicEnums.BFWindowStyleEx styleEx)
        {
            return (TIbm(windowHandle) & styleEx) == styleEx;
        }
    }

    /// <summary>Holder named by HIo5.gIoh's `using static FIb3.zAUa`; its callers use no member of it yet.</summary>
    public abstract partial class zAUa
    {
    }
}
