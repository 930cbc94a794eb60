namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct CURSORINFO
        {
            public int cbSize;
            public BFNativeEnums.CURSORINFOFlagsEnum flags;
            public IntPtr hCursor;
            public POINT ptScreenPos;
        }

        /// <summary>BLENDFUNCTION of UpdateLayeredWindow / AlphaBlend.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }
    }
}
