namespace ClientRuntime
{
    /// <summary>
    /// The running program's state that the analytics client asks on every call: whether analytics
    /// is blocked right now. It can change while the program runs.
    /// </summary>
    public partial class AppRuntime
    {
        public static AppRuntime Current { get; } = new AppRuntime();

        private volatile bool analyticsBlocked;

        /// <summary>Blocks (true) or allows (false) analytics from now on.</summary>
        public void SetAnalyticsBlocked(bool blocked)
        {
            analyticsBlocked = blocked;
        }

        public bool IsAnalyticsBlocked()
        {
            return analyticsBlocked;
        }
    }
}
