using System;
using BFClientTools.BFPublicEnums;

namespace AIdU
{
    /// <summary>The language helpers' log calls, through the program's logger (dITI.wITl).</summary>
    internal static class Logging
    {
        /// <summary>
        /// Error troubleshooting mode: while it is on, language texts are checked for placeholder
        /// counts that do not match their arguments. Off until something turns it on.
        /// </summary>
        internal static bool ErrorTroubleshootingEnabled;

        internal static bool IsErrorTroubleshootingEnabled()
        {
            return ErrorTroubleshootingEnabled;
        }

        internal static void Write(string message, Exception ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
        }
    }
}
