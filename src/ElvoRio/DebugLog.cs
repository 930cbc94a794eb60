using System.Collections.Generic;

namespace ElvoRio
{
    /// <summary>
    /// The debug messages that the program collects in memory for its troubleshooting report.
    /// </summary>
    public static partial class DebugLog
    {
        public static readonly List<string> Messages = new List<string>();
    }

    /// <summary>
    /// Debug output that goes to the program's log.
    /// </summary>
    public static partial class BFDebug
    {
        /// <summary>Logs the message, or the exception, in the mode and at the level given.</summary>
        public static void Log(string message, System.Exception? ex, BFPublicEnums.BFLogModeEnum mode, BFPublicEnums.BFLogLevelEnum level = BFPublicEnums.BFLogLevelEnum.L1_Important, bool showAlertOnFail = true, bool trimDuplicateEntries = true)
        {
            BFLog.Log(message, ex, mode, level, showAlertOnFail, trimDuplicateEntries);
        }

        public static void WriteLineTo(string message, System.Exception ex, BFPublicEnums.BFLogModeEnum mode, BFPublicEnums.BFLogLevelEnum level)
        {
            dITI.wITl.VITc(message, ex, mode, level);
        }
    }
}
