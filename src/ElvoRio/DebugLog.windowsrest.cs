namespace ElvoRio
{
    public static partial class BFDebug
    {
        /// <summary>The program's log under the name the native wrappers call it by.</summary>
        public static class BFLog
        {
            public static void Log(string message, System.Exception? ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
            {
                dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
            }
        }
    }
}
