namespace ElvoRio
{
    /// <summary>Runs an action once after a delay, on the program's window thread.</summary>
    public static class DelayedAction
    {
        /// <summary>
        /// After the delay the action is handed to the program's window thread (without waiting
        /// for it); with no window the action is not run and that is logged. Failures are logged.
        /// </summary>
        public static void Start(zIfU.BFData bfData, FS5.cSh delay, string name, Action action)
        {
            System.Threading.Timer? timer = null;
            timer = new System.Threading.Timer(_ =>
            {
                try
                {
                    timer?.Dispose();
                    ValtaRel.ThemedForm? window = bfData.FormInvokeGUIThread;
                    if (window == null)
                    {
                        throw new Exception("No window thread to run the delayed action on: " + name);
                    }
                    window.BeginInvokeCustomVoid(name, new UTv.xTF.KEiY(action));
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }
            }, null, delay.lgl(), System.Threading.Timeout.InfiniteTimeSpan);
        }
    }
}
