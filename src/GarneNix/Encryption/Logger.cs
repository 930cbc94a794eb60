using System;
using System.IO;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Encryption
{
    /// <summary>
    /// The log call of the encryption files: the program's logger (dITI.wITl) under the name they use.
    /// </summary>
    public abstract class Logger
    {
        public static void Write(string message, Exception ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries);
        }
    }
}
