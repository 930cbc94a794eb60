namespace dIlX
{
    /// <summary>The full-screen check's log: it writes through the program's logger.</summary>
    public static class bitTools
    {
        /// <summary>Writes the message and exception to the log; area and method name and line go with the entry.</summary>
        public static void Log(string message, Exception? ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string area, string methodName, int lineNumber)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, area, methodName, lineNumber);
        }
    }
}
