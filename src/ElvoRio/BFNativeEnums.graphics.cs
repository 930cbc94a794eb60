namespace ElvoRio
{
    public partial class BFNativeEnums
    {
        /// <summary>The window attributes of DwmGetWindowAttribute / DwmSetWindowAttribute.</summary>
        public enum DwmGetWindowAttributeEnum
        {
            DWMWA_CAPTION_BUTTON_BOUNDS = 5,
            DWMWA_EXTENDED_FRAME_BOUNDS = 9,
            DWMWA_EXCLUDED_FROM_PEEK = 12,
            DWMWA_CLOAKED = 14,
            /// <summary>The title bar's caption colour (a COLORREF), from Windows 11 on.</summary>
            DWMWA_CAPTION_COLOR = 35,
        }
    }
}
