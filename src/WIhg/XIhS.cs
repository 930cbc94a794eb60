using System;

namespace WIhg
{
    /// <summary>
    /// The thread's DPI awareness for the span of a scope: the app's windows run per-monitor aware
    /// (ThemedForm sets it when a window is created); a common dialog shown from them is opened under
    /// system awareness (perMonitorAware false), and Dispose puts the previous awareness back.
    /// Where the call is not there (before Windows 10 1607, or not on Windows) the scope changes
    /// nothing.
    /// </summary>
    public sealed partial class XIhS : IDisposable
    {
        private IntPtr previousContext;

        public XIhS(bool perMonitorAware)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(10, 0, 14393))
                {
                    // DPI_AWARENESS_CONTEXT_SYSTEM_AWARE is -2, PER_MONITOR_AWARE is -3.
                    previousContext = ElvoRio.BFNativeMethods.SetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER(new IntPtr(perMonitorAware ? -3 : -2));
                }
            }
            catch (Exception ex)
            {
                previousContext = IntPtr.Zero;
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        public void Dispose()
        {
            try
            {
                if (previousContext != IntPtr.Zero)
                {
                    ElvoRio.BFNativeMethods.SetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER(previousContext);
                    previousContext = IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
