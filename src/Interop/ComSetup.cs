namespace Interop
{
    /// <summary>COM on the thread that starts the program.</summary>
    public static partial class ComSetup
    {
        private const uint COINIT_APARTMENTTHREADED = 0x2;

        [DllImport("ole32.dll")]
        private static extern int CoInitializeEx(IntPtr reserved, uint coInit);

        /// <summary>
        /// Joins the calling thread to COM as a single-threaded apartment unless its apartment is
        /// already set. Where COM is not there, or the thread is in another apartment, it is
        /// logged and left as it is.
        /// </summary>
        public static void SetupComIfNeeded()
        {
            try
            {
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.Unknown)
                {
                    Thread.CurrentThread.TrySetApartmentState(ApartmentState.STA);
                }
                int result = CoInitializeEx(IntPtr.Zero, COINIT_APARTMENTTHREADED);
                // S_OK or S_FALSE (already initialised on this thread) are both fine.
                if (result != 0 && result != 1)
                {
                    dITI.wITl.VITc("CoInitializeEx returned 0x" + result.ToString("X8"), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
