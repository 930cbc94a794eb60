namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>The widths of a window's frame extended into its client area (uxtheme.h MARGINS); -1 on each side is the whole window.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;

            public MARGINS(int left, int right, int top, int bottom)
            {
                cxLeftWidth = left;
                cxRightWidth = right;
                cyTopHeight = top;
                cyBottomHeight = bottom;
            }
        }

        /// <summary>The DWM's colourization parameters (undocumented, as DwmGetColorizationParameters fills them).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DWMCOLORIZATIONPARAMS
        {
            public uint ColorizationColor;
            public uint ColorizationAfterglow;
            public uint ColorizationColorBalance;
            public uint ColorizationAfterglowBalance;
            public uint ColorizationBlurBalance;
            public uint ColorizationGlassReflectionIntensity;
            public uint ColorizationOpaqueBlend;
        }

        /// <summary>One colour as its four bytes in memory order (a COLORREF: red, green, blue, then the fourth byte).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IMMERSIVE_COLOR_RGBA
        {
            public byte R;
            public byte G;
            public byte B;
            public byte A;
        }

        /// <summary>The user's accent colour preference (undocumented, uxtheme's GetUserColorPreference): two colours.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IMMERSIVE_COLOR_PREFERENCE
        {
            public IMMERSIVE_COLOR_RGBA color1;
            public IMMERSIVE_COLOR_RGBA color2;
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        public partial struct POINT
        {
            public POINT(BFPoint point)
                : this(point.X, point.Y)
            {
            }

            public POINT(System.Drawing.Point point)
                : this(point.X, point.Y)
            {
            }
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>A window's show state and its normal, minimized and maximized positions (winuser.h WINDOWPLACEMENT).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public BFNativeEnums.ShowWindowEnum showCmd;
            public POINT ptMinPosition;
            public POINT ptMaxPosition;
            public RECT rcNormalPosition;
        }
    }
}
