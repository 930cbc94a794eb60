using System;
using System.IO;
using System.Threading;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    /// <summary>
    /// The members that the logger's files call and that no file held: where a record goes, the
    /// settings it reads, and how each thread's log file is made.
    /// </summary>
    public partial class BFLogger
    {
        /// <summary>
        /// Line number given when a caller passes none.
        /// </summary>
        public const int LineNumberWeb = 0;

        private static int OriginalThreadID;
        private static string LastCommittedLogLine = "";
        private static BFLogLevelEnum CurrentLogLevel = BFLogLevelEnum.L1_Important;

        public static Action<string> SetLastCommittedLogLineCallback;
        public static Func<string> GetLastCommittedLogLineCallback;

        private static void SetLastCommittedLogLine(string line) => LastCommittedLogLine = line ?? "";
        private static string GetLastCommittedLogLine() => LastCommittedLogLine;

        /// <summary>
        /// The level of detail that callers log at.
        /// </summary>
        public static BFLogLevelEnum GetLogLevel() => CurrentLogLevel;
        public static void SetLogLevel(BFLogLevelEnum level) => CurrentLogLevel = level;

        /// <summary>
        /// The log file that the current thread writes to.
        /// </summary>
        public static string GetLogFilePath() => ThreadLog.FilePath ?? "";

        /// <summary>
        /// Hands a record, with its exception's text, to the calling thread's log file. A failing
        /// record is traced as an error where the caller asks for the alert.
        /// </summary>
        private static void Log2(LoggingRecord record, bool trimDuplicateEntries, bool showAlertOnFail)
        {
            string text = record.messageToWrite;
            if (record.exceptionCanBeNull != null)
            {
                text = (text + Environment.NewLine + Melvorix.ExceptionHelper.Es9(record.exceptionCanBeNull, false, true, true, 0)).Trim();
            }
            LoggingRecord full = new LoggingRecord(record.methodFileName, record.methodName, record.sourceLineNumber, record.userComment ?? "", text, record.exceptionCanBeNull, record.logMode, record.logLevel, showAlertOnFail, false);
            if (ThreadLog.TryWriteLine(full, trimDuplicateEntries))
            {
                SetLastCommittedLogLineCallback?.Invoke(text);
            }
            if (showAlertOnFail && IsFailMode(record.logMode, record.exceptionCanBeNull))
            {
                System.Diagnostics.Trace.TraceError(text);
            }
        }

        /// <summary>
        /// Fail modes always count as failures; InfoUnlessExceptionThenFail counts only when an
        /// exception came with the record.
        /// </summary>
        private static bool IsFailMode(BFLogModeEnum mode, Exception exceptionCanBeNull)
        {
            switch (mode)
            {
                case BFLogModeEnum.Fail:
                case BFLogModeEnum.ManagedFail:
                case BFLogModeEnum.FailCrashAttachDebugger:
                    return true;
                case BFLogModeEnum.InfoUnlessExceptionThenFail:
                    return exceptionCanBeNull != null;
                default:
                    return false;
            }
        }

        private static string GetCurrentThreadDescription()
        {
            Thread t = Thread.CurrentThread;
            return string.IsNullOrWhiteSpace(t.Name) ? "T" + t.ManagedThreadId : t.Name + " T" + t.ManagedThreadId;
        }

        private static string GetTidOnly() => Environment.CurrentManagedThreadId.ToString();

        private const string LoggingNewline = "\n";

        public partial class BFLogSettings
        {
            private static bool PlaybackInstance = false;

            public static bool IsPlaybackInstance() => PlaybackInstance;

            /// <summary>
            /// Reads a global setting by its number; an unknown number gives null.
            /// </summary>
            public static int? GetIntValueLaundered(int setting)
            {
                switch ((BFGlobalValueSetting)setting)
                {
                    case BFGlobalValueSetting.LACHS_IntBFLoggingRecordCountFlushMinimum:
                        return 20;
                    default:
                        return null;
                }
            }
        }

        private static class LogUniqueDatagramIDHolder
        {
            private static long lastID;
            public static string GetLogUniqueDatagramID() => Interlocked.Increment(ref lastID).ToString("X8");
        }

        private static class SharedOrBackgroundThread
        {
            /// <summary>
            /// "S" on the thread that started the logger, "B" on any other.
            /// </summary>
            public static string SBT => Environment.CurrentManagedThreadId == OriginalThreadID ? "S" : "B";
        }

        private partial class LoggingFile
        {
            public string? FilePath => this.filePath;

            /// <summary>
            /// Makes the files for one session in the log folder: the log itself, the session's
            /// temp copy, and the committed temp file that holds the last lines written. The
            /// committed file starts with its header line, so the first record finds it written.
            /// </summary>
            internal static LoggingFile? CreateInFolder(string? sessionDescription, bool isPlaybackData, bool existingOnly, bool create)
            {
                string folder = BFLogSettings.BFSpecialLogPath ?? Path.GetTempPath();
                string prefix = (BFLogSettings.BFLogAppFilePrefix ?? "log") + (isPlaybackData ? "_P" : "");
                string session = string.IsNullOrWhiteSpace(sessionDescription) ? "main" : sessionDescription!;
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    session = session.Replace(c, '_');
                }
                var ret = new LoggingFile
                {
                    filePath = Path.Combine(folder, prefix + "_" + session + ".log"),
                    tempFileForThisSession = Path.Combine(folder, prefix + "_" + session + ".session.tmp"),
                    lastComittedTempFile = Path.Combine(folder, prefix + "_" + session + ".last.tmp"),
                    isPlaybackData = isPlaybackData
                };
                if (create)
                {
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(ret.lastComittedTempFile, prefix + " " + session + " " + DateTime.Now.ToString("s") + Environment.NewLine);
                }
                return ret;
            }
        }
    }

    /// <summary>
    /// Flags that the logger reads at start.
    /// </summary>
    public static class InternalFlags
    {
        public static class Runtime
        {
            public static BFMasterModeEnum Local_BFMasterModeBehaviorDuringInit = BFMasterModeEnum.Normal;
            public static bool Local_BFTimerToFlushToDiskDuringInit = false;
            public static bool Global_fDisableTrimmedFileWriting = false;
            public static string Global_lastLogWrittenValue = "";
        }
    }

    /// <summary>
    /// Where the program keeps its own data.
    /// </summary>
    public static class BasicPlatformInteract
    {
        public class AppPackageData
        {
            public string AppTempDataDirectory { get; set; } = "";
        }

        public static class BasicPlatformInteractClient
        {
            public static AppPackageData? BasicAppPackageData { get; } = new AppPackageData
            {
                AppTempDataDirectory = Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + "_logs")
            };
        }
    }

    public static class OperatingSystemTools
    {
        /// <summary>
        /// True when the process runs outside a signed-in desktop session (a service).
        /// </summary>
        public static bool IsTLDOutsideLoginContext => !Environment.UserInteractive;
    }

    public static class LeakyFiles
    {
        public static void BFEWriteAllText(string path, string text)
        {
            File.WriteAllText(path, text);
        }
    }
}
