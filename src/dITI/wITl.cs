namespace dITI
{
    /// <summary>
    /// The logger under the name that most files call it by; its body is ElvoRio.BFLogger.
    /// </summary>
    public partial class wITl : ElvoRio.BFLogger
    {
        /// <summary>
        /// The role of this process in what it logs.
        /// </summary>
        public enum rEm1
        {
            Client = 0,
            Server = 1
        }

        private static rEm1 role = rEm1.Client;

        private wITl()
        {
        }

        /// <summary>
        /// The level that records must not exceed to be written.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFLogLevelEnum IITF() => GetLogLevel();

        public static void qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum level) => SetLogLevel(level);

        /// <summary>
        /// This process's role.
        /// </summary>
        public static rEm1 IITU() => role;

        /// <summary>
        /// The current thread's log file.
        /// </summary>
        public static string BIT4() => GetLogFilePath();
    }
}
