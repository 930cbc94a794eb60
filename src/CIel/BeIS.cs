using System;
using ElvoRio;

namespace CIel
{
    /// <summary>The log calls of the toast, sound-device and settings-cache helpers, through the program's logger (dITI.wITl).</summary>
    public abstract partial class BeIS
    {
        public static void WriteLogMessage(string message, Exception ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
        }
    }
}
