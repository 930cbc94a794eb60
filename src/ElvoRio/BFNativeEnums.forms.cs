namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>CURSORINFO.flags of GetCursorInfo.</summary>
        [Flags]
        public enum CURSORINFOFlagsEnum : uint
        {
            CURSOR_HIDDEN = 0,
            CURSOR_SHOWING = 1,
            CURSOR_SUPPRESSED = 2
        }
    }
}
