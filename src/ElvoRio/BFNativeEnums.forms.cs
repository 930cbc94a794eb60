/*
 * Holds the flag values for two Windows calls: the cursor state that GetCursorInfo reports and the
 * dwFlags that UpdateLayeredWindow takes.
 */
namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>CURSORINFO.flags of GetCursorInfo.</summary>
        [Flags]
        public enum CURSORINFOFlagsEnum : uint
        {
            /// <summary>
            /// Zero means no bit is set, so test it by equality; HasFlag(CURSOR_HIDDEN) is true for
            /// every value.
            /// </summary>
            CURSOR_HIDDEN = 0,
            CURSOR_SHOWING = 1,
            CURSOR_SUPPRESSED = 2
        }

        /// <summary>The dwFlags of UpdateLayeredWindow.</summary>
        [Flags]
        public enum UpdateLayeredWindowFlagsEnum : uint
        {
            ULW_COLORKEY = 1,
            ULW_ALPHA = 2,
            ULW_OPAQUE = 4,
            ULW_EX_NORESIZE = 8
        }
    }
}
