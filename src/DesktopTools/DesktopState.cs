namespace DesktopTools
{
    /// <summary>Whether the desktop is locked (the lock screen is up), as the program last found it.</summary>
    public static partial class DesktopState
    {
        /// <summary>True while the lock screen was found up at the last check.</summary>
        public static bool IsDesktopLocked { get; private set; }

        /// <summary>
        /// Sets IsDesktopLocked by looking for the lock screen's process (LockApp) among the given
        /// processes, or among all running processes when null is given. Read once at start;
        /// session lock and unlock events keep the value later.
        /// </summary>
        public static void SetIsDesktopLockedStateByLookingAtLockAppDONOTUSE(Process[] processes)
        {
            try
            {
                Process[] list = processes ?? Process.GetProcesses();
                try
                {
                    IsDesktopLocked = list.Any(process =>
                    {
                        try
                        {
                            return string.Equals(process.ProcessName, "LockApp", StringComparison.OrdinalIgnoreCase) && !process.HasExited;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    });
                }
                finally
                {
                    if (processes == null)
                    {
                        foreach (Process process in list)
                        {
                            process.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
