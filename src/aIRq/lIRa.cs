using System;
using System.Diagnostics;

namespace aIRq
{
    /// <summary>
    /// Process helpers (the startup object keeps one, BFData.wIsi()); the members come in with the
    /// files that call them.
    /// </summary>
    public partial class lIRa
    {
        /// <summary>
        /// The Windows session this process runs in (0 when it cannot be read; logged).
        /// </summary>
        public static uint GetSessionIdCurrent()
        {
            try
            {
                using (Process current = Process.GetCurrentProcess())
                {
                    return (uint)current.SessionId;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return 0u;
            }
        }
    }
}
