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
    }
}
