using System.Runtime.CompilerServices;

namespace ElvoRio
{
    public static partial class BFDebug
    {
        /// <summary>
        /// Writes the message (and the exception, when there is one) to the log, as wITl.VITc does,
        /// with the calling method and line filled in by the compiler.
        /// </summary>
        public static void WriteLine(string message, System.Exception ex, BFPublicEnums.BFLogModeEnum mode, BFPublicEnums.BFLogLevelEnum level, bool showAlertOnFail, bool trimDuplicateEntries, [CallerMemberName] string callingMethodName = "", [CallerLineNumber] int callingMethodLineNumber = 0, [CallerFilePath] string filename = "")
        {
            dITI.wITl.VITc(message, ex, mode, level, showAlertOnFail, trimDuplicateEntries, "", callingMethodName, callingMethodLineNumber, filename);
        }
    }
}
