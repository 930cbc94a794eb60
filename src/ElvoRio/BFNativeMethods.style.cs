using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The colour of a display element as a COLORREF (0x00BBGGRR).</summary>
        [DllImport("user32.dll")]
        public static extern uint GetSysColor(BFNativeEnums.GetSysColorsElementEnum nIndex);
    }
}
