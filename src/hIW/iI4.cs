namespace hIW
{
    /// <summary>
    /// The main window's cancel request and the window itself. nI0(true) asks a running job to
    /// stop; the job sees it at its next pIC() check and clears it with nI0(false) when it starts.
    /// </summary>
    public abstract partial class iI4
    {
        private static volatile bool cancelRequested;

        /// <summary>
        /// The main window that Program created, which shows the progress of a running job.
        /// </summary>
        internal static nu.KW FormMain => GarneNix.Program.FormMain;

        public static void nI0(bool cancel)
        {
            cancelRequested = cancel;
        }

        public static bool pIC()
        {
            return cancelRequested;
        }
    }
}
