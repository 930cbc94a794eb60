/*
 * Packs one log call into an immutable struct that LoggingFile later formats. The first
 * constructor carries a message; the second builds a multi-line text dump of a slice of a datagram
 * string. Both reduce the caller's path to a bare file name and fetch a datagram id. A default
 * instance, as sent on each flush, has null strings and zero values.
 */
using System;
using System.Text;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>
        /// consolodates log values into a single struct for performance
        /// </summary>
        private readonly struct LoggingRecord
        {
            public readonly bool trim;
            public readonly bool showAlertOnFail;
            public readonly BFLogModeEnum logMode;
            public readonly BFLogLevelEnum logLevel;

            public readonly string? userComment;
            public readonly Exception? exceptionCanBeNull;
            public readonly string messageToWrite;
            public readonly string logUniqueDatagramID;
            public readonly string methodName;
            public readonly int sourceLineNumber;
            public readonly string methodFileName;
            public readonly string fileName;

            public LoggingRecord(string filename, string callingMethodName, int callingMethodLineNumber, string userComment, string messageToWrite, Exception? exceptionCanBeNull = null, BFLogModeEnum logMode = BFLogModeEnum.FailCrashAttachDebugger, BFLogLevelEnum logLevel = BFLogLevelEnum.None, bool showAlertOnFail = false, bool trimDuplicateEntries = true)
            {
                // Playback instances mark every message with a leading P, so "started" becomes
                // "Pstarted".
                if (BFLogSettings.IsPlaybackInstance() == true)
                {
                    messageToWrite = "P" + messageToWrite;
                }

                // When trimming, a non-blank comment is moved into the message as a new line of
                // "userComment" padded to 20 characters, ": " and the comment, and the field is
                // cleared, so LoggingFile's duplicate check treats the whole text with its prefix
                // test.
                if (trimDuplicateEntries == true && string.IsNullOrWhiteSpace(userComment) == false)
                {
                    messageToWrite ??=  "" ;
                    messageToWrite += Environment.NewLine;
                    messageToWrite += "userComment".PadRight(20) + ": " + userComment;
                    userComment = "";
                }

                this.logMode = logMode;
                this.logLevel = logLevel;
                this.userComment = userComment;

                this.exceptionCanBeNull = exceptionCanBeNull;
                this.messageToWrite = messageToWrite ?? "";
                this.logUniqueDatagramID = LogUniqueDatagramIDHolder.GetLogUniqueDatagramID();
                this.methodName = callingMethodName;
                this.sourceLineNumber = callingMethodLineNumber;
                this.methodFileName = filename;

                // Keeps only the name without directory or extension: "C:\src\Foo.cs" becomes
                // "Foo", while methodFileName keeps the full path.
                this.fileName = null == filename ? "" : System.IO.Path.GetFileNameWithoutExtension(filename);
                this.trim = trimDuplicateEntries;
                this.showAlertOnFail = showAlertOnFail;
            }

            public LoggingRecord(string filename, string callingMethodName, int callingMethodLineNumber, string userComment, string entireDatagram, int startPosition, int length, int byteLocation, long loggingOwnerID, BFLogModeEnum logMode = BFLogModeEnum.FailCrashAttachDebugger, BFLogLevelEnum logLevel = BFLogLevelEnum.None, bool showAlertOnFail = false, bool trimDuplicateEntries = true)
            {
                string messageToWrite;
                try
                {
                    StringBuilder builder = new StringBuilder();

                    byte[] datagram = Encoding.Latin1.GetBytes(entireDatagram);
                    // Indents the banner by byteLocation minus 35 spaces, floored at 0:
                    // byteLocation 40 gives 5 spaces, and 20 gives none.
                    builder.Append(' ', Math.Max(byteLocation - 35, 0)).Append("---___Snippet for Logging___---");
                    builder.AppendLine();

                    builder.Append("Datagram for Logging ".PadRight(25, '.')).AppendLine($" {entireDatagram.TrimEnd().ToBase64MMD()}");
                    // The later marker lines indent by byteLocation minus 30, or minus length,
                    // each floored at 0 in the same way.
                    builder.Append("Datagram with Position .").Append(' ', Math.Max(byteLocation - 30, 0)).Append('|').AppendLine();
                    builder.Append("Substring for Logging .").AppendLine($" |Datg: \"{entireDatagram.TruncateToLength(startPosition, length)}\"|");
                    builder.Append("Substring for Logging .").Append(' ', Math.Max(byteLocation - length, 0)).AppendLine($" | |Len: {length}|");
                    builder.Append("Substring for Logging .").Append(' ', Math.Max(byteLocation - 30, 0)).Append($" |{startPosition.ToString("HHH")}|");
                    builder.AppendLine();
                    // Substring throws when startPosition and length fall outside the string; the
                    // catch then makes the exception text the whole message.
                    builder.Append("Snippet for Logging ".PadRight(25, '.')).Append(" ").AppendLine(entireDatagram.Substring(startPosition, length));
                    builder.AppendLine($"Snippet for Logging {((userComment??"").Trim() != "" ? "-> " + userComment : "")}");
                    builder.AppendLine($"{loggingOwnerID.ToString("X").PadText("Owner ID", 64)}");
                    builder.AppendLine($"{LogUniqueDatagramIDHolder.GetLogUniqueDatagramID().PadText("LogUniqueDatagramID", 64)}");

                    builder.AppendLine($"{length.ToString().PadText("length", 64)}");
                    builder.AppendLine($"{startPosition.ToString().PadText("position", 64)}");

                    builder.Append("Snippet for Logging ".PadRight(66, '^')).AppendLine("^^^");
                    builder.AppendLine();
                    messageToWrite = builder.ToString();
                }
                catch (Exception e)
                {
                    messageToWrite = e.ToString();
                }

                this.logMode = logMode;
                this.logLevel = logLevel;
                this.userComment = userComment;

                // This form never carries an exception object, and userComment stays in its field
                // instead of being folded into the message.
                this.exceptionCanBeNull = null;
                this.messageToWrite = messageToWrite;
                this.logUniqueDatagramID = LogUniqueDatagramIDHolder.GetLogUniqueDatagramID();
                this.methodName = callingMethodName;
                this.sourceLineNumber = callingMethodLineNumber;
                this.methodFileName = filename;

                // GetFileNameWithoutExtension returns null for a null filename here, where the
                // first constructor stores "".
                this.fileName = System.IO.Path.GetFileNameWithoutExtension(filename);
                this.trim = trimDuplicateEntries;
                this.showAlertOnFail = showAlertOnFail;
            }
        }
    }
}
