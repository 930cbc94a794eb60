namespace DirectNCore
{
    public static partial class L
    {
        /// <summary>
        /// Logs as Log does; with outputToDebugConsole the message also goes to the debugger's
        /// output window.
        /// </summary>
        public static void Log(string message, Exception? ex, BFLogModeEnum logMode, BFLogLevelEnum logLevel, bool outputToDebugConsole)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel);
            if (outputToDebugConsole)
            {
                System.Diagnostics.Debug.WriteLine(message);
            }
        }
    }
}
