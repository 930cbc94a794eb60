using System;
using static ElvoRio.BFPublicEnums;

namespace BenefactorFactoryTools
{
    /// <summary>
    /// Where the factories log: the current sink hands each entry to the program's logger
    /// (dITI.wITl.VITc).
    /// </summary>
    public partial class BFLogSink
    {
        public static BFLogSink CurrentLogSink { get; set; } = new BFLogSink();

        public virtual void Log(string message, Exception ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
        }
    }
}
