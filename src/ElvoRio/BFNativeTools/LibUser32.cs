using System;
using System.Runtime.InteropServices;

namespace ElvoRio.BFNativeTools
{
    /// <summary>
    /// user32 calls the screen-saver helpers make (Program.ScreenSaver.cs). They are Windows calls: under Mono
    /// they throw, and the callers' own catch takes that.
    /// </summary>
    public static class LibUser32
    {
        /// <summary>Reads or writes a BOOL system setting (SPI_GETSCREENSAVESECURE, SPI_GETSCREENSAVERRUNNING).</summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(BFNativeEnums.SystemParametersInfoActionEnum uiAction, uint uiParam, [MarshalAs(UnmanagedType.Bool)] ref bool pvParam, BFNativeEnums.SystemParametersUpdateEnum fWinIni);

        /// <summary>Reads a UINT system setting (SPI_GETSCREENSAVETIMEOUT, in seconds).</summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(BFNativeEnums.SystemParametersInfoActionEnum uiAction, uint uiParam, ref uint pvParam, BFNativeEnums.SystemParametersUpdateEnum fWinIni);

        /// <summary>Writes a setting carried in uiParam (SPI_SETSCREENSAVESECURE, SPI_SETSCREENSAVETIMEOUT); pvParam is unused there.</summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(BFNativeEnums.SystemParametersInfoActionEnum uiAction, uint uiParam, IntPtr pvParam, BFNativeEnums.SystemParametersUpdateEnum fWinIni);
    }
}
