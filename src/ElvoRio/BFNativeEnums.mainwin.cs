namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>What FindFirstFileEx returns per file: standard, or basic without the short name.</summary>
        public enum FINDEX_INFO_LEVELS
        {
            FindExInfoStandard = 0,
            FindExInfoBasic = 1
        }

        /// <summary>What FindFirstFileEx matches: every name, or only folders where the file system can.</summary>
        public enum FINDEX_SEARCH_OPS
        {
            FindExSearchNameMatch = 0,
            FindExSearchLimitToDirectories = 1,
            FindExSearchLimitToDevices = 2
        }
    }
}
