namespace ElvoRio
{
    public partial class BFLogger
    {
        /// <summary>Writes the message and the exception (null for a plain message) to the log.</summary>
        public void BFLog(string message, System.Exception? ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel)
        {
            VITc(message, ex, logMode, logLevel);
        }
    }
}
