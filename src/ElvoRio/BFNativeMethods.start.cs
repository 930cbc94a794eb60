using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern System.IntPtr GetCommandLineW();

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int SHCopyKey(System.IntPtr hkeySrc, string pszSrcSubKey, System.IntPtr hkeyDest, uint fReserved);

        /// <summary>Which errors the process handles itself instead of Windows showing a box; returns the previous mode.</summary>
        [DllImport("kernel32.dll")]
        public static extern uint SetErrorMode(BFNativeEnums.SetErrorModeFlagsEnum uMode);

        [DllImport("ole32.dll")]
        public static extern void CoUninitialize();

        /// <summary>The process's DPI awareness (DPI_AWARENESS_CONTEXT values: -4 per-monitor v2).</summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetProcessDpiAwarenessContext(System.IntPtr value);
    }
}
