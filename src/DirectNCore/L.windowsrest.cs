/*
 * Adds a Log overload that passes showAlertOnFail and trimDuplicateEntries on to VITc unchanged.
 */
namespace DirectNCore
{
    public static partial class L
    {
        public static void Log(string message, Exception? ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
        }
    }
}
