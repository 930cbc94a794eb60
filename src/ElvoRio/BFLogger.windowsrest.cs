namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>Writes the message and exception to the log (VITc), showing no alert and trimming repeats.</summary>
        public static void RLog(string message, Exception? ex, BFLogModeEnum logMode = BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum logLevel = BFLogLevelEnum.L1_Important)
        {
            VITc(message, ex, logMode, logLevel, false, true);
        }

        /// <summary>True when the log takes every record, verbose ones included (the level is L3).</summary>
        public static bool IsVerboseLogging() => GetLogLevel() >= BFLogLevelEnum.L3_FlatVerbose;
    }
}
