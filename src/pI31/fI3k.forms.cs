namespace pI31
{
    public partial class fI3k
    {
        public bool IsRunning => watch.IsRunning;

        /// <summary>True while fewer than the given seconds have passed since the start.</summary>
        public bool HI3x(long seconds)
        {
            return watch.Elapsed.TotalSeconds < seconds;
        }

        /// <summary>True once more than that many milliseconds have passed since the start.</summary>
        public bool WI3p(long milliseconds)
        {
            return watch.ElapsedMilliseconds > milliseconds;
        }
    }
}
