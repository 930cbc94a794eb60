namespace ErrorHandling
{
    /// <summary>Catches what no other handler caught, so it reaches the log before the process ends.</summary>
    public static partial class GlobalErrorHandler
    {
        private static int installed;

        /// <summary>
        /// Logs every exception that goes unhandled on any thread of the application domain (as a
        /// failure). Installed once; later calls do nothing.
        /// </summary>
        public static void SetupGlobalErrorHandler_AppDomain()
        {
            if (Interlocked.Exchange(ref installed, 1) == 1)
            {
                return;
            }
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                dITI.wITl.VITc("Unhandled exception" + (e.IsTerminating ? " (terminating)" : ""), e.ExceptionObject as Exception, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, false);
            };
        }
    }
}
