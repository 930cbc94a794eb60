namespace dITI
{
    public static partial class BFLog
    {
        /// <summary>Writes the message and exception to the log at the important level (wITl.VITc).</summary>
        public static void Write(string message, System.Exception? ex, ElvoRio.BFPublicEnums.BFLogModeEnum logMode)
        {
            Write(message, ex, logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
        }

        /// <summary>Writes the message and exception to the log at the given level (wITl.VITc).</summary>
        public static void Write(string message, System.Exception? ex, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel)
        {
            wITl.VITc(message, ex, logMode, logLevel, true, true);
        }
    }
}
