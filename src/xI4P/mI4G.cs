using System.Runtime.InteropServices;
using ElvoRio;

namespace xI4P
{
    /// <summary>SystemParametersInfo for the settings that are read into a structure.</summary>
    public static class mI4G
    {
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SystemParametersInfo(BFNativeEnums.SystemParametersInfoActionEnum uiAction, uint uiParam, ref BFNativeStructs.HIGHCONTRASTW pvParam, BFNativeEnums.SystemParametersUpdateEnum fWinIni);

        /// <summary>
        /// Reads (or sets) the high-contrast settings; uiParam is the structure's size, as the
        /// caller has put it in cbSize. False when the call fails.
        /// </summary>
        public static bool GIWY(BFNativeEnums.SystemParametersInfoActionEnum action, ref BFNativeStructs.HIGHCONTRASTW highContrast, BFNativeEnums.SystemParametersUpdateEnum update)
        {
            return SystemParametersInfo(action, highContrast.cbSize, ref highContrast, update);
        }
    }
}
