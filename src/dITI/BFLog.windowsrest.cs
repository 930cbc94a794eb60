namespace dITI
{
    public static partial class BFLog
    {
        /// <summary>Writes the message and exception to the log at the important level (wITl.VITc).</summary>
        public static void Write(string message, System.Exception? ex, ElvoRio.BFPublicEnums.BFLogModeEnum logMode)
        {
            wITl.VITc(message, ex, logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }
}
