namespace dITI
{
    /// <summary>
    /// Shorter forms of wITl.VITc for an exception or a message.
    /// </summary>
    public static partial class LogExtensions
    {
        /// <summary>Logs the exception as a failure worth attention, with where it happened.</summary>
        public static void Log(this Exception ex, string userComment, string callingMethodName, int callingMethodLineNumber)
        {
            wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, userComment, callingMethodName, callingMethodLineNumber);
        }

        /// <summary>Logs the message in the mode and at the level given.</summary>
        public static void Log(this string message, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string userComment, string callingMethodName, int callingMethodLineNumber)
        {
            wITl.VITc(message, null, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, userComment, callingMethodName, callingMethodLineNumber);
        }
    }
}
