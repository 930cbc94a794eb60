namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// True while logging is on (the log level is above disabled), so a caller can skip
        /// gathering text that only a log entry would use.
        /// </summary>
        public static bool eITD() => GetLogLevel() != ElvoRio.BFPublicEnums.BFLogLevelEnum.L0_Disabled;
    }
}
