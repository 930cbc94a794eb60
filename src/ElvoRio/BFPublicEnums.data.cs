using System;

namespace ElvoRio
{
    /// <summary>
    /// Enums of the data part (text, registry) that no file held.
    /// </summary>
    public partial class BFPublicEnums
    {
        /// <summary>
        /// Options of the HTML-to-text conversion (qMW.QM4.RemoveHtmlTHROWS, jSu.BSW).
        /// </summary>
        [Flags]
        public enum BFHtmlOptionsEnum
        {
            None = 0,
            ReplaceBrTagsWithNewLine = 1,
            FormatLinksWithSquareBrackets = 2,
            NeverStripExtraLineBreaks = 4
        }

        /// <summary>
        /// The registry hives the registry helpers open. LocalMachine32 and LocalMachine64 pin the
        /// 32-bit or 64-bit view of HKEY_LOCAL_MACHINE; HKEY_LOCAL_MACHINE is the other name of
        /// LocalMachine.
        /// </summary>
        public enum BFRegistryHiveEnum
        {
            ClassesRoot = 0,
            CurrentUser = 1,
            LocalMachine = 2,
            Users = 3,
            PerformanceData = 4,
            CurrentConfig = 5,
            LocalMachine32 = 6,
            LocalMachine64 = 7,
            HKEY_LOCAL_MACHINE = LocalMachine
        }

        /// <summary>
        /// The answer of a registry existence check: NULL when the check itself failed.
        /// </summary>
        public enum BFRegistryExistsEnum
        {
            NULL = 0,
            Exists = 1,
            NotExists = 2
        }

        /// <summary>
        /// How often dated entries come, as DateTimeTools estimates it from their dates.
        /// </summary>
        public enum DateIntervalEnum
        {
            Unknown = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            Quarterly = 4,
            Yearly = 5
        }

        /// <summary>
        /// The kind of an item kept on the server (sent as its number with the item requests); NULL
        /// is none.
        /// </summary>
        public enum BFAPIItemTypeIDEnum
        {
            NULL = 0,
            VoiceBot_Profile = 1,
        }

        /// <summary>
        /// The server API functions the client calls; NULL is none. The cache keeps answers per function.
        /// </summary>
        public enum BFAPIFunctionEnum
        {
            NULL = 0,
            Authenticate,
            DeleteAllItems,
            GetFunction,
            GetFunctions,
            GetItems,
            GetLicenses,
            GetTags,
            ServiceCheck,
            SyncItems,
            UpdateCheck,
        }

        /// <summary>
        /// Whether a size is wider than tall (Landscape), taller than wide (Portrait) or neither.
        /// </summary>
        public enum BFOrientationEnum
        {
            Square = 0,
            Landscape = 1,
            Portrait = 2
        }

        /// <summary>
        /// The layout of a formatted date (jOF.UOg.QO4): MonthDayYearWords writes the month as a
        /// word, e.g. "March 5, 2024".
        /// </summary>
        public enum DateFormattingFormatEnum
        {
            MonthDayYearWords = 0
        }

        /// <summary>
        /// How much of the moment a formatted date shows: Day is the date without the time.
        /// </summary>
        public enum DateFormattingModeEnum
        {
            Day = 0
        }

        /// <summary>
        /// Whether a formatted date names its day of the week: None leaves it out.
        /// </summary>
        public enum DayOfWeekOptionEnum
        {
            None = 0
        }

        /// <summary>
        /// What starting the debug output watcher (GarneNix.DebugWatcher.DebugOutputWatcher.Start) came to.
        /// </summary>
        public enum BFDebugWatcherStartResultEnum
        {
            Started = 0,
            AlreadyRunningThisInstance = 1,
            AlreadyRunningSomewhereElse = 2,
            UnknownError = 3
        }

        /// <summary>Whether a process whose main file matches a pattern is running (aIRq.lIRa.IsProcessRunning).</summary>
        public enum BFProcessHelpersIsProcessRunningEnum
        {
            ProcessIsNotRunning = 0,
            ProcessIsRunning = 1,
            Error = 2
        }

        /// <summary>The outcome of BFBuildNumberHelpers.GetUniqueMachineIdentifier.</summary>
        public enum BFBNGetUniqueMachineIdentifierReply
        {
            OK = 0,
            NoMachineGuid = 1,
            Error = 2
        }
    }
}
