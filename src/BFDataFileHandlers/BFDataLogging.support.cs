namespace BFDataFileHandlers
{
    public abstract partial class BFDataLogging
    {
        /// <summary>The log file's path (GetLogPath), user or machine level, as the support form reads it.</summary>
        public static string wITy(BFData bfData, bool includeFileName, bool machineLevel)
        {
            return GetLogPath(bfData, includeFileName, machineLevel);
        }
    }
}
