/*
 * Adds the layouts of the cursor-info and blend-function structures, and extends the partial POINT
 * and RECT with conversions to BFPoint and BFRectangle.
 */
namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct CURSORINFO
        {
            /// <summary>
            /// The caller sets cbSize to this struct's size before GetCursorInfo fills the rest.
            /// </summary>
            public int cbSize;
            public BFNativeEnums.CURSORINFOFlagsEnum flags;
            public IntPtr hCursor;
            public POINT ptScreenPos;
        }

        /// <summary>BLENDFUNCTION of UpdateLayeredWindow / AlphaBlend.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            /// <summary>
            /// Four single bytes in the native order; the byte order matters for marshalling.
            /// </summary>
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        public partial struct POINT
        {
            /// <summary>The point as a BFPoint.</summary>
            public BFPoint ToBFPoint() => new BFPoint(X, Y);
        }

        public partial struct RECT
        {
            /// <summary>The rectangle as a BFRectangle (left, top, width, height).</summary>
            public BFRectangle ToBFRectangle() => new BFRectangle(Left, Top, Right - Left, Bottom - Top);
        }
    }
}
