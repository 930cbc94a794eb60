using System.Drawing;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>
        /// The lParam of WM_KEYDOWN / WM_SYSKEYDOWN, taken apart into its flags.
        /// </summary>
        public struct WMKeyDownLParam
        {
            private readonly uint value;

            public WMKeyDownLParam(uint lParam)
            {
                value = lParam;
            }

            /// <summary>
            /// Bit 24: the key is an extended key (the right-hand Alt and Ctrl, the numeric keypad
            /// Enter, the arrow block).
            /// </summary>
            public bool ExtendedKey => (value & 0x01000000u) != 0;
        }

        /// <summary>The Windows RECT structure: the left, top, right and bottom edges.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            public RECT(Rectangle rectangle)
                : this(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom)
            {
            }

            public int Width => Right - Left;

            public int Height => Bottom - Top;

            public Rectangle ToRectangle()
            {
                return Rectangle.FromLTRB(Left, Top, Right, Bottom);
            }
        }
    }
}
