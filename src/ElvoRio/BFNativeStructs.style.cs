/*
 * Mirrors HIGHCONTRASTW for SystemParametersInfo. The caller sets cbSize, and lpszDefaultScheme
 * stays an IntPtr to native text.
 */
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>The Windows HIGHCONTRASTW structure (SPI_GETHIGHCONTRAST).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct HIGHCONTRASTW
        {
            public uint cbSize;
            public BFNativeEnums.HIGHCONTRASTW_Flags dwFlags;
            public System.IntPtr lpszDefaultScheme;
        }
    }
}
