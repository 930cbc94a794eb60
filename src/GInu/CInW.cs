using System;
using System.Diagnostics;

namespace GInu
{
    /// <summary>Restarting the program under a memory profiler.</summary>
    public static partial class CInW
    {
        /// <summary>
        /// Starts this program again under the dotMemory command-line profiler ("dotMemory.exe
        /// start &lt;exe&gt;", found on the PATH), for the restart mode RestartAppWithDotMemoryProfiling.
        /// A profiler that cannot be started is logged.
        /// </summary>
        public static bool StartDotMemoryConsole(zIfU.BFData bfData)
        {
            try
            {
                string exe = bIcc.lIcn.FIcY();
                ProcessStartInfo start = new ProcessStartInfo("dotMemory.exe", "start \"" + exe + "\"")
                {
                    UseShellExecute = false
                };
                using (Process.Start(start))
                {
                }
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
    }
}
