namespace XI11
{
    /// <summary>
    /// Helpers for the current thread.
    /// </summary>
    public abstract partial class nI1k
    {
        /// <summary>
        /// Blocks the current thread for that many milliseconds; with abPumpMessages, window
        /// messages are handled every few milliseconds while waiting.
        /// </summary>
        public static void Sleep(uint milliseconds, bool abPumpMessages = false)
        {
            if (!abPumpMessages)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(milliseconds));
                return;
            }
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(Math.Min(10, (int)(milliseconds - watch.ElapsedMilliseconds)));
            }
        }
        /// <summary>
        /// The current thread's name, or its managed id when it has none ("Thread 7").
        /// </summary>
        public static string GetCurrentThreadName()
        {
            Thread thread = Thread.CurrentThread;
            return string.IsNullOrEmpty(thread.Name) ? "Thread " + thread.ManagedThreadId.ToString(System.Globalization.CultureInfo.InvariantCulture) : thread.Name!;
        }
    }
}
