namespace ElvoRio
{
    public partial class BFNativeEnums
    {
        /// <summary>The window attributes of DwmGetWindowAttribute / DwmSetWindowAttribute.</summary>
        public enum DwmGetWindowAttributeEnum
        {
            /// <summary>The title bar's caption colour (a COLORREF), from Windows 11 on.</summary>
            DWMWA_CAPTION_COLOR = 35,
        }
    }
}
