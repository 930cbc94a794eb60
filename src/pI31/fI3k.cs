namespace pI31
{
    /// <summary>
    /// Measures the time since it was started.
    /// </summary>
    public partial class fI3k
    {
        private readonly Stopwatch watch = new Stopwatch();

        public readonly string Name;

        public fI3k(bool abStartTimerNow, string name = "")
        {
            this.Name = name;
            if (abStartTimerNow)
            {
                this.watch.Start();
            }
        }

        /// <summary>
        /// True once more than that many seconds have passed since the start.
        /// </summary>
        public bool kI3a(long seconds)
        {
            return this.watch.Elapsed.TotalSeconds > seconds;
        }
    }
}
