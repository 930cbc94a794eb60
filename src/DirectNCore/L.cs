/*
 * Routes every logging call to the one logger call, dITI.wITl.VITc, filling in defaults for
 * whatever the caller leaves out.
 */
namespace DirectNCore
{
    /// <summary>
    /// Short logging entry points over the program's logger.
    /// </summary>
    public static partial class L
    {
        public static void Log(Exception ex)
        {
            // An exception alone is logged with an empty message, at the default mode and level.
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }

        public static void Log(string message, Exception? ex = null, BFLogModeEnum logMode = BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum logLevel = BFLogLevelEnum.L1_Important)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel);
        }
    }
}
