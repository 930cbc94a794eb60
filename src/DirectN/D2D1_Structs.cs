using System.Runtime.InteropServices;

namespace DirectN
{
    [StructLayout(LayoutKind.Sequential)]
    public struct D2D1_PIXEL_FORMAT
    {
        public DXGI_FORMAT format;
        public D2D1_ALPHA_MODE alphaMode;
    }

    /// <summary>D2D1_RENDER_TARGET_PROPERTIES; all zero means a default target (default type, DPI, usage and feature level).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct D2D1_RENDER_TARGET_PROPERTIES
    {
        public int type;
        public D2D1_PIXEL_FORMAT pixelFormat;
        public float dpiX;
        public float dpiY;
        public int usage;
        public int minLevel;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct D2D_RECT_F
    {
        public float left;
        public float top;
        public float right;
        public float bottom;

        public D2D_RECT_F(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct D2D_COLOR_F
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DWRITE_TRIMMING
    {
        public DWRITE_TRIMMING_GRANULARITY granularity;
        public uint delimiter;
        public uint delimiterCount;
    }
}
