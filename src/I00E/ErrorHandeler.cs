using System.Runtime.CompilerServices;

namespace I00E
{
    /// <summary>
    /// The error handler under the names the fading image control (GarneNix.UserControls) calls:
    /// its hidden strings and its log go through the program's own (InH5.AnHh, dITI.wITl).
    /// </summary>
    public static class ErrorHandeler
    {
        public static class BFError
        {
            /// <summary>The hidden string with that id: InH5.AnHh.KnQX's placeholder.</summary>
            public static string TcGd(int id)
            {
                return InH5.AnHh.KnQX(id);
            }

            /// <summary>Writes the message and exception to the log (dITI.wITl.VITc).</summary>
            public static void VTdM(string messageToWrite, System.Exception? ex, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string userComment, string callingMethodName, int callingMethodLineNumber, [CallerFilePath] string filename = "")
            {
                dITI.wITl.VITc(messageToWrite, ex, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, userComment, callingMethodName, callingMethodLineNumber, filename);
            }
        }
    }
}
