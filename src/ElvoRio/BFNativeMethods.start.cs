using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern System.IntPtr GetCommandLineW();

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int SHCopyKey(System.IntPtr hkeySrc, string pszSrcSubKey, System.IntPtr hkeyDest, uint fReserved);

        [DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
        private static extern uint SetErrorModeNative(BFNativeEnums.SetErrorModeFlagsEnum uMode);

        [DllImport("ole32.dll", EntryPoint = "CoUninitialize")]
        private static extern void CoUninitializeNative();

        /// <summary>
        /// Which errors the process handles itself instead of Windows showing a box; returns the
        /// previous mode. Where the call is not there (not Windows) there are no such boxes: it is
        /// logged and 0 returned.
        /// </summary>
        public static uint SetErrorMode(BFNativeEnums.SetErrorModeFlagsEnum uMode)
        {
            try
            {
                return SetErrorModeNative(uMode);
            }
            catch (System.Exception ex) when (ex is System.DllNotFoundException || ex is System.EntryPointNotFoundException)
            {
                dITI.wITl.VITc("SetErrorMode", ex, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                return 0;
            }
        }

        /// <summary>Leaves COM on the calling thread; where COM is not there (not Windows) it is logged and nothing is done.</summary>
        public static void CoUninitialize()
        {
            try
            {
                CoUninitializeNative();
            }
            catch (System.Exception ex) when (ex is System.DllNotFoundException || ex is System.EntryPointNotFoundException)
            {
                dITI.wITl.VITc("CoUninitialize", ex, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
            }
        }

        /// <summary>The process's DPI awareness (DPI_AWARENESS_CONTEXT values: -4 per-monitor v2).</summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetProcessDpiAwarenessContext(System.IntPtr value);
    }
}
