namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// Writes one log record from the log-file code itself (isInternalCall: the record must
        /// not be handed back to the log-file writer that made it), with the caller's comment,
        /// method and line, as VITc does.
        /// </summary>
        public static void eITd(Exception exceptionCanBeNull, bool isInternalCall, string userComment, string callingMethodName, int callingMethodLineNumber, string messageToWrite, bool showAlertOnFail, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool trimDuplicateEntries)
        {
            VITc(messageToWrite, exceptionCanBeNull, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, userComment, callingMethodName, callingMethodLineNumber);
        }

        /// <summary>A log line as the console shows it: without trailing line breaks, with tabs as spaces.</summary>
        public static string UITT(string line)
        {
            return (line ?? "").TrimEnd('\r', '\n').Replace("\t", "    ");
        }

        /// <summary>Sends a log line to an attached debugger's output as well.</summary>
        public static void qITj(string line)
        {
            System.Diagnostics.Debug.WriteLine(line ?? "");
        }

        /// <summary>Writes one log record about owner (named before the message when given), as VITc does.</summary>
        public static void CITY(object owner, string messageToWrite, Exception exceptionCanBeNull, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool showAlertOnFail, bool trimDuplicateEntries, string userComment, string callingMethodName, int callingMethodLineNumber)
        {
            VITc(owner != null ? owner + ": " + messageToWrite : messageToWrite, exceptionCanBeNull, logMode, logLevel, showAlertOnFail, trimDuplicateEntries, userComment, callingMethodName, callingMethodLineNumber);
        }

        /// <summary>A detailed-level log line about a part of the program (category), e.g. ("PushNotification", "Pull").</summary>
        public static void qIT6(string category, string message)
        {
            VITc(category + ": " + message, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
        }
    }
}
