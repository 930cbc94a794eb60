namespace XI11
{
    public abstract partial class nI1k
    {
        /// <summary>
        /// The current thread's managed id; a form keeps the one of the thread that made it.
        /// </summary>
        public static int GetCurrentThreadID()
        {
            return Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment; any other apartment is logged as a
        /// failure with the caller's reason.
        /// </summary>
        public static void CheckThreadApartmentForUI(string reason)
        {
            ApartmentState state = Thread.CurrentThread.GetApartmentState();
            if (state != ApartmentState.STA)
            {
                dITI.wITl.VITc(reason + ": " + GetCurrentThreadName() + " is " + state, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
