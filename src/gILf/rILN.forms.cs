namespace gILf
{
    public static partial class rILN
    {
        /// <summary>The point of a mouse message: its signed x and y words (GET_X_LPARAM, GET_Y_LPARAM).</summary>
        public static ElvoRio.BFPoint vILo(System.IntPtr lParam)
        {
            return new ElvoRio.BFPoint(BILe(lParam), YIL8(lParam));
        }

        /// <summary>The wheel delta of WM_MOUSEWHEEL: the signed high word (GET_WHEEL_DELTA_WPARAM).</summary>
        public static int kILV(long wParam)
        {
            return unchecked((short)(wParam >> 16));
        }

        /// <summary>The key-state flags of a mouse message: the low word (GET_KEYSTATE_WPARAM).</summary>
        public static int oILw(long wParam)
        {
            return unchecked((ushort)wParam);
        }

        /// <summary>The low word of wParam, unsigned (LOWORD): the new x DPI of WM_DPICHANGED.</summary>
        public static int lILp(System.UIntPtr wParam)
        {
            return unchecked((ushort)(ulong)wParam);
        }
    }
}
