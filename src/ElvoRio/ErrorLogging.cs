using System.Runtime.CompilerServices;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    /// <summary>
    /// The logger under the name the notification files call it by; it writes through BFLogger.VITc.
    /// </summary>
    public static class ErrorLogging
    {
        /// <summary>
        /// Writes the message (and the exception, when there is one) to the log file, with the
        /// calling method and line filled in by the compiler.
        /// </summary>
        public static void LogMessageToFile(string messageToWrite, Exception? exceptionCanBeNull, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, [CallerMemberName] string callingMethodName = "", [CallerLineNumber] int callingMethodLineNumber = 0, [CallerFilePath] string filename = "")
        {
            BFLogger.VITc(messageToWrite, exceptionCanBeNull, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, "", callingMethodName, callingMethodLineNumber, filename);
        }
    }
}
