namespace ElvoRio
{
    /// <summary>
    /// The framework's shared objects: Logger writes to the program's log.
    /// </summary>
    public static partial class BFSingleton
    {
        public static readonly BFSingletonLogger Logger = new BFSingletonLogger();

        /// <summary>The shared logger object; its messages go through the program's log.</summary>
        public sealed partial class BFSingletonLogger
        {
            /// <summary>Writes the message and the exception (null for a plain message) to the log.</summary>
            public void BFLog(string message, System.Exception? ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel)
            {
                dITI.wITl.VITc(message, ex, logMode, logLevel);
            }
        }
    }
}
