namespace cINy
{
    /// <summary>
    /// The process tools under the name most callers use: GarneNix.ProcessTools's static members
    /// (StartProcessDirect, StartProcessShellExecuteNoWait, StartProcessAsAdministrator…).
    /// </summary>
    public abstract partial class lINZ : GarneNix.ProcessTools
    {
        /// <summary>The pause after a process is started (SleepAfterProcessStart).</summary>
        public static void hINk() => SleepAfterProcessStart();
    }
}
