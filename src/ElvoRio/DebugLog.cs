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
        public static void WriteLineTo(string message, System.Exception ex, BFPublicEnums.BFLogModeEnum mode, BFPublicEnums.BFLogLevelEnum level)
        {
            dITI.wITl.VITc(message, ex, mode, level);
        }
    }
}
