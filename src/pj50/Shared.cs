using System;

namespace pj50
{
    /// <summary>Helpers the pj50 controls share.</summary>
    public static class Shared
    {
        /// <summary>
        /// Logs an exception that a control caught and did not pass on, as a failure at the
        /// important level, with the message (often "") in front of it.
        /// </summary>
        public static void LogBadException(string message, Exception ex)
        {
            dITI.wITl.VITc(message, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }
}
