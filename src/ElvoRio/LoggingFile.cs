/*
 * Buffers and writes one thread's log lines. TryWriteLine formats a LoggingRecord into one line
 * and drops it when it repeats the last line; otherwise it either stores the line in linesToWrite
 * and flushes, or stores it in untrimmedLinesToWrite without flushing. A flush writes the session
 * temp file, then the committed temp file, then appends both buffers to the main log file and
 * empties them. The path and mode fields are copied in Init from a LoggingFile built by the static
 * CreateNewLogger delegate, and one static lock serializes file access across all instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        private partial class LoggingFile
        {
            /// <summary>
            /// A null delegate is treated as not playback by GetLastCommittedTempFileContents.
            /// </summary>
            internal static Func<bool>? isPlayback;
            /// <summary>
            /// Builds a LoggingFile whose paths and mode Init copies; while it is unset, Init
            /// fails.
            /// </summary>
            internal static Func<string?, bool, bool, bool, LoggingFile?>? CreateNewLogger;
            /// <summary>
            /// Shared by every thread's instance; each file read and write in this class runs while
            /// holding it.
            /// </summary>
            private static readonly object lockMe = new();

            /// <summary>
            /// Holds this thread's log lines that are ready but not yet written
            /// </summary>
            List<string> linesToWrite = new();

            /// <summary>
            /// Holds this thread's untrimmed log lines until so we know there will actually be a log file to trim
            /// </summary>
            List<string> untrimmedLinesToWrite = new();
            /// <summary>
            /// Main log file; while it is null, FlushData writes nothing and WriteTempFile returns
            /// false.
            /// </summary>
            private string? filePath;
            /// <summary>
            /// Read for duplicate checks and rewritten with only the pending lines on each flush.
            /// </summary>
            private string lastComittedTempFile = "";
            /// <summary>
            /// Grows over the session, since each write keeps its existing contents and appends the
            /// pending lines.
            /// </summary>
            private string tempFileForThisSession = "";
            private bool isPlaybackData = false;
            public string TempFileForThisSession => this.tempFileForThisSession;

            public bool Init(string? sessionDescription, bool isPlaybackData)
            {
                if (CreateNewLogger == null)
                {
                    return false;
                }
                // The returned instance only supplies its four fields; this instance keeps its own
                // empty buffers.
                var ret = CreateNewLogger(sessionDescription, isPlaybackData, false, true);
                if (ret == null)
                {
                    return false;
                }
                this.filePath = ret.filePath;
                this.lastComittedTempFile = ret.lastComittedTempFile;
                this.tempFileForThisSession = ret.tempFileForThisSession;
                this.isPlaybackData = ret.isPlaybackData;
                return true;
            }
            
            public bool TryWriteLine(LoggingRecord record, bool trim)
            {
                string? userComment = record.userComment;
                var logLevel = record.logLevel;
                string messageToWrite = record.messageToWrite ?? "";
                int lineNumber = record.sourceLineNumber;
                string methodName = record.methodName;
                string fileName = record.fileName;
                
                try
                {
                    // Without a debugger attached, nothing is buffered unless the committed temp
                    // file read gives a non-empty result; an empty or unreadable file makes the
                    // call return false.
                    if (Debugger.IsAttached == false)
                    {
                        string lastWriteWorked = GetLastCommittedTempFileContents();
                        if (lastWriteWorked == "")
                        { //does not have check of "windows temp file removed" because then it would not matter
                            return false;
                        }
                    }

                    if (trim)
                    {
                        // Duplicate checks compare against the last pending line, or the last line
                        // of the committed temp file when nothing is pending.
                        var lastLine = GetLastCommittedLine();

                        if (string.IsNullOrWhiteSpace(userComment) == false)
                        {
                            // With a user comment, the message must equal the last line, ignoring
                            // outer whitespace, to be dropped.
                            if (EqualsNoWhiteSpace(messageToWrite, lastLine) == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // Without one, either string starting with the other drops the
                            // message: last line "abc def" and message "abc" return true without
                            // writing, as do a blank message and a blank last line.
                            bool test = StartsWithNoWhiteSpace(messageToWrite, lastLine);
                            bool test2 = StartsWithNoWhiteSpace(lastLine, messageToWrite);
                            if (test || test2)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // any error here is not a problem, so write the exception
                    messageToWrite = "(exception trimming) " + GetType().ToString() + " | " + e.ToString();
                }

                // Builds a header such as "L:L1_Important/<SBT>/L42/<tid> | Foo->Bar()"; a level
                // above 100 prints "!!!", and PadRight(3) only pads names shorter than three
                // characters.
                string header = $"L:{((int)logLevel>100?"!!!":logLevel.ToString()).PadRight(3," "[0])}/" +
                                $"{SharedOrBackgroundThread.SBT}/" +
                                $"L{lineNumber.ToString()}/" +
                                $"{GetTidOnly()}"+" | ";
                header += fileName;
                // The method part is left out for a blank name or the text "null".
                if ((string.IsNullOrWhiteSpace(methodName) == false) && (methodName != "null"))
                {
                    header += "->" + methodName + "()";
                }

                string meat = messageToWrite.Trim();
                if (string.IsNullOrWhiteSpace(userComment) == false)
                {
                    meat += " --- [" + userComment + "]";
                }
                meat = meat.TrimEnd();

                string subLine;
                // Header and message are joined only when both the method name and the message are
                // present; otherwise the message stands alone, or the header when the message is
                // blank.
                if (string.IsNullOrWhiteSpace(methodName) == false && string.IsNullOrWhiteSpace(meat) == false)
                {
                    subLine = header + " | " + meat;
                }
                else
                {
                    subLine = string.IsNullOrWhiteSpace(meat) == false ? meat : header;
                }
                try
                {
                    if (trim)
                    {
                        this.linesToWrite.Add(subLine);
                    }
                    else
                    {
                        this.untrimmedLinesToWrite.Add(subLine);
                    }
                }
                catch (Exception e)
                {
                    // If adding fails, the exception text goes into linesToWrite instead.
                    subLine = GetType().ToString() + " | " + e.ToString();
                    this.linesToWrite.Add(subLine);
                }

                if (trim)
                {
                    // Returns FlushData's result, which is true without writing anything when
                    // TimerToFlushToDisk is set.
                    return this.FlushData(false);
                }
                else
                {
                    //do not flush here, this is a performance optimization
                    //caller should call FlushData(true) via this.Flush() to force the data out
                    return true;
                }
            }

            /// <summary>
            /// WARNING, never call this in the constructor.
            /// Called by this class., NEVER RETURNS NULL
            /// </summary>
            /// <returns></returns>
            /// <exception cref="Exception"></exception>
            private string GetLastCommittedTempFileContents()
            {
                // In NoLog mode the file path itself is returned, so the emptiness test in
                // TryWriteLine passes whenever a path is set.
                if (BFLogger.BFLogSettings.BFMasterModeBehavior == BFMasterModeEnum.NoLog)
                {
                    return filePath ?? "";
                }
                //even in playback, last session is still sort of valid
                if (BFLogger.BFLogSettings.BFMasterModeBehavior == BFMasterModeEnum.ForceToReflectPrimaryProcess)
                {
                    // A playback instance in ForceToReflectPrimaryProcess mode gets an empty
                    // result, which makes TryWriteLine return false when no debugger is attached.
                    if (isPlayback != null && isPlayback() == true)
                    {
                        return "";
                    }
                }

                var file = this.lastComittedTempFile;

                lock (LoggingFile.lockMe)
                {
                    return this.TryReadAllText(file);
                }
            }
            
            private string GetLastCommittedLine()
            {
                string[] temp;
                // Pending lines are newer than the file, so the last pending line wins.
                if (this.linesToWrite.Count > 0)
                {
                    return this.linesToWrite[this.linesToWrite.Count - 1];
                }

                string allOfIt = GetLastCommittedTempFileContents();
                if (string.IsNullOrWhiteSpace(allOfIt) == false)
                {
                    // Empty entries are removed, so trailing line breaks do not make the last line
                    // blank.
                    temp = allOfIt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if ((temp?.Length??0) > 0)
                    {
                        return temp[temp.Length - 1];
                    }
                }

                return "";
            }

            /// <summary>
            /// With TimerToFlushToDisk set, only a forced call writes; other lines wait for
            /// FlushEvent. When writing, the order is the session temp file, then the committed
            /// temp file (only with lines pending, so it is never left empty), then the main file,
            /// which empties the buffer.
            /// </summary>
            private bool FlushData(bool forceFlush)
            {
                if (BFLogger.BFLogSettings.TimerToFlushToDisk && forceFlush == false)
                {
                    return true;
                }

                try
                {
                    lock (LoggingFile.lockMe)
                    {
                        if (this.filePath != null)
                        {
                            this.WriteTempFile(this.tempFileForThisSession);
                            if (InternalFlags.Runtime.Global_fDisableTrimmedFileWriting == false && this.linesToWrite.Count > 0)
                            {
                                //needs to always be false
                                this.WriteTempFile(this.lastComittedTempFile);
                            }
                            this.WriteFileWithRetry();
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // A failure leaves the exception text in linesToWrite for the next flush and
                    // returns false.
                    this.linesToWrite.Add(this.GetType().ToString() + " | " + e.ToString());
                }
                return false;
            }

            private void WriteFileWithRetry()
            {
                if (this.filePath == null)
                {
                    return;
                }
                try
                {
                    // Appends trimmed lines first, then untrimmed ones; the true argument opens
                    // the file for appending.
                    using (StreamWriter sw = new StreamWriter(this.filePath, true))
                    {
                        foreach (var line in this.linesToWrite)
                        {
                            sw.WriteLine(line);
                        }
                        foreach (var line in this.untrimmedLinesToWrite)
                        {
                            sw.WriteLine(line);
                        }
                    }
                }
                catch (Exception e)
                {
                    this.linesToWrite.Add(this.GetType().ToString() + " | Failed to write file with retry, adding to output buffer: " + e.ToString());
                }
                // From here both buffers end empty whether or not the write succeeded, including
                // any error line just added.
                this.linesToWrite.AddRange(this.untrimmedLinesToWrite);
                this.untrimmedLinesToWrite.Clear();

                //sanity check , everything SHOULD be written now
                if (this.linesToWrite.Count > 0)
                {
                    this.linesToWrite.Clear();
                }
            }

            /// <summary>
            /// Text of this instance's most recent temp-file write, used to skip rewriting
            /// identical content.
            /// </summary>
            string? lastValueWritten;
            /// <summary>
            /// The committed temp file receives only the pending lines. Any other temp file
            /// receives its current contents plus the pending lines. The last element is dropped
            /// before joining only when it is the empty piece after a final newline. A write is
            /// skipped when the text equals the last text this instance wrote.
            /// </summary>
            private bool WriteTempFile(string filePath)
            {
                string[] temp;
                if (this.filePath == null)
                {
                    return false;
                }
                try
                {
                    if (filePath == this.lastComittedTempFile)
                    {
                        temp = this.linesToWrite.ToArray();
                    }
                    else
                    {
                        // Other temp files keep what they already hold, with the pending lines
                        // appended after it.
                        temp = this.TryReadAllText(filePath).Split(LoggingNewline);
                        temp = temp.Concat(this.linesToWrite.ToArray()).ToArray();
                    }
                    // Existing pieces ["x", ""] with no pending lines give ["x"]; with pending
                    // ["y"] they give ["x", "", "y"] and keep the blank line, because the last
                    // element is then not empty.
                    var temp2 = new string[temp.Length > 0 && temp[temp.Length - 1] == "" ? temp.Length - 1 : temp.Length]; //remove last empty item (there's a new one an the end)
                    Array.Copy(temp, temp2, temp2.Length);
                    var x = string.Join(Environment.NewLine, temp2);
                    if(lastValueWritten != x)
                    {
                        // Global_lastLogWrittenValue changes only when a write actually happens.
                        InternalFlags.Runtime.Global_lastLogWrittenValue = x;
                        LeakyFiles.BFEWriteAllText(filePath, x);
                        lastValueWritten = x;
                    }
                    return true;
                }
                catch (Exception e)
                {
                    this.linesToWrite.Add(this.GetType().ToString() + " | LeakyFiles failed, adding to output buffer: " + e.ToString());
                }
                return false;
            }

            private string TryReadAllText(string file)
            {
                // A null or empty path reads as "" without touching the file system.
                if(file == null || file == "")
                {
                    return "";
                }
                
                Exception? e = null;
                // i starts at 1 and drops by 1000 after one pass, so exactly one attempt is made;
                // a failure is recorded in linesToWrite before "" is returned.
                int i = 1;
                while (i > 0)
                {
                    try
                    {
                        // FileShare.ReadWrite lets the read go ahead while other handles have the
                        // file open for reading or writing.
                        using (FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (StreamReader sr = new StreamReader(fs))
                            {
                                return sr.ReadToEnd();
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        e = x;
                    }
                    i = i - 1000; // non starter
                    if (i < 0)
                    {
                        this.linesToWrite.Add(this.GetType().ToString() + " | Problem writing: " + e.ToString());
                    }
                }
                return "";
            }

            bool EqualsNoWhiteSpace(string? a, string? b)
            {
                // Two blank strings count as equal and one blank string does not; otherwise outer
                // whitespace is ignored.
                if (string.IsNullOrWhiteSpace(a) == true && string.IsNullOrWhiteSpace(b) == true)
                {
                    return true;
                }
                if (string.IsNullOrWhiteSpace(a) == true || string.IsNullOrWhiteSpace(b) == true)
                {
                    return false;
                }
                if ((a??"").Trim() == (b??"").Trim())
                {
                    return true;
                }
                return false;
            }

            bool StartsWithNoWhiteSpace(string? motherString, string? prefix)
            {
                // Two blank strings count as a match and one blank string does not; otherwise the
                // trimmed motherString must begin with the trimmed prefix under culture-sensitive
                // StartsWith.
                if (string.IsNullOrWhiteSpace(motherString) == true && string.IsNullOrWhiteSpace(prefix) == true)
                {
                    return true;
                }
                if (string.IsNullOrWhiteSpace(motherString) == true || string.IsNullOrWhiteSpace(prefix) == true)
                {
                    return false;
                }
                if ((motherString??"").Trim().StartsWith((prefix??"").Trim()))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
