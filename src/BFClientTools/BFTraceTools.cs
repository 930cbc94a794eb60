namespace BFClientTools
{
    /// <summary>
    /// Debug and Trace in global.cs stand for this class: the debug checks and trace calls that the
    /// files make.
    /// </summary>
    public static partial class BFTraceTools
    {
        public static void Assert(bool condition)
        {
            System.Diagnostics.Debug.Assert(condition);
        }

        /// <summary>
        /// Logs a caught exception with its message, the way the files' own catch blocks do
        /// (logged as info unless it is an exception, then as a failure, with an alert).
        /// </summary>
        public static void Exception(string message, System.Exception exception)
        {
            dITI.wITl.VITc(message, exception, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }
    }
}
