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
    }
}
