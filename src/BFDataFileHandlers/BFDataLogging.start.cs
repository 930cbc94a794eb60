namespace BFDataFileHandlers
{
    public abstract partial class BFDataLogging
    {
        /// <summary>Extended logging is on (log lines then carry the thread's block info).</summary>
        public static bool FITt() => IsExtendedLogging;

        /// <summary>Trims the log file at path, of the given length, to its last part (TrimLogFile).</summary>
        public static void QITM(string path, long length) => TrimLogFile(path, length);
    }
}
