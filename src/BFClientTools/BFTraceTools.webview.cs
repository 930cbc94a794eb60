namespace BFClientTools
{
    public static partial class BFTraceTools
    {
        /// <summary>Writes a trace line to the log at the level given.</summary>
        public static void Trace(string message, ElvoRio.BFPublicEnums.BFLogLevelEnum inLogLevel = ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important)
        {
            dITI.wITl.VITc(message, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Info, inLogLevel);
        }

        /// <summary>Logs a failed debug check (a case that should not happen) as a failure.</summary>
        public static void Fail(string message)
        {
            dITI.wITl.VITc(message, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
        }

        /// <summary>
        /// Logs the caught exception; when the process is a test run (a test framework assembly
        /// is loaded), rethrows it as well, so that a test sees the failure instead of the
        /// caller's fallback result.
        /// </summary>
        public static void ThrowIfTestAssemblyRequired(System.Exception exception)
        {
            Exception("", exception);
            if (exception != null && IsTestRun())
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
            }
        }

        private static bool IsTestRun()
        {
            foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                string name = assembly.GetName().Name ?? "";
                if (name.StartsWith("xunit", System.StringComparison.OrdinalIgnoreCase) || name.StartsWith("nunit", System.StringComparison.OrdinalIgnoreCase) || name.StartsWith("Microsoft.VisualStudio.TestPlatform", System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
