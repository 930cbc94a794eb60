namespace AIkK
{
    public static partial class CIkB
    {
        private const uint WM_SETTINGCHANGE = 0x001A;

        /// <summary>
        /// Makes the taskbar read its settings again: WM_SETTINGCHANGE with "TraySettings", sent
        /// with a timeout so a busy taskbar can't block the caller.
        /// </summary>
        private static void RefreshWindowsTaskbarHandle(nint taskbarHandle)
        {
            System.IntPtr area = System.Runtime.InteropServices.Marshal.StringToHGlobalUni("TraySettings");
            try
            {
                HI46.iI4Y.SendMessageWithTimeout(false, taskbarHandle, WM_SETTINGCHANGE, System.UIntPtr.Zero, area, FS5.cSh.OSi(5000m), out System.IntPtr _);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(area);
            }
        }
    }
}
