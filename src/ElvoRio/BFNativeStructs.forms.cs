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
    }
}
