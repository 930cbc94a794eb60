/*
 * Entry points for writing a log line: each overload packs its arguments into a LoggingRecord and
 * hands it straight to Log2 on the calling thread, the second overload describing a slice of a
 * datagram string.
 */
using System.Runtime.CompilerServices;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>
        /// filename comes from CallerFilePath; callingMethodName and callingMethodLineNumber are
        /// not filled by the compiler, so they stay "" and LineNumberWeb unless passed.
        /// </summary>
        public static void VITc(string messageToWrite, System.Exception? ex = null, BFLogModeEnum logMode = BFLogModeEnum.FailCrashAttachDebugger, BFLogLevelEnum logLevel = BFLogLevelEnum.None, bool showAlertOnFail = false, bool trimDuplicateEntries = true, string userComment = "", string callingMethodName = "", int callingMethodLineNumber = LineNumberWeb, [CallerFilePath] string filename = "")
        {
            Action a = delegate
            {
                LoggingRecord record = new LoggingRecord(filename, callingMethodName, callingMethodLineNumber, userComment, messageToWrite, ex, logMode, logLevel);
                Log2(record, trimDuplicateEntries, showAlertOnFail);
            };

            {
                // The delegate runs at once on the calling thread, so Log2 has returned when VITc
                // does.
                a();
            }
        }
        /// <summary>
        /// Same path as above; the record's second constructor turns the datagram slice into the
        /// message text.
        /// </summary>
        public static void VITc(string entireDatagram, int startPosition, int length, long loggingOwnerID, string userComment = "", int byteLocation = 0, BFLogModeEnum logMode = BFLogModeEnum.FailCrashAttachDebugger, BFLogLevelEnum logLevel = BFLogLevelEnum.None, bool showAlertOnFail = false, bool trimDuplicateEntries = true, string callingMethodName = "", int callingMethodLineNumber = LineNumberWeb, [CallerFilePath] string filename = "")
        {
            Action a = delegate
            {
                LoggingRecord record = new LoggingRecord(filename, callingMethodName, callingMethodLineNumber, userComment, entireDatagram, startPosition, length, byteLocation, loggingOwnerID, logMode, logLevel);
                Log2(record, trimDuplicateEntries, showAlertOnFail);
            };
            {
                a();
            }
        }
    }
}
