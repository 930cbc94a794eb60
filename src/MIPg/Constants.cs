namespace MIPg
{
    /// <summary>The program-wide services that the window identification calls: gInterface logs through the program's logger.</summary>
    public static class Constants
    {
        public static readonly LogInterface gInterface = new LogInterface();

        public sealed class LogInterface
        {
            /// <summary>Writes the message and exception to the program's log; category and method name go with the entry.</summary>
            public void LogException(string message, Exception ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string category, string methodName)
            {
                dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, category, methodName);
            }
        }
    }
}
