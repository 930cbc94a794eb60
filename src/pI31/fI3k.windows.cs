namespace pI31
{
    public partial class fI3k
    {
        /// <summary>Starts the measuring again from zero.</summary>
        public void StartWithReset()
        {
            watch.Restart();
        }

        /// <summary>Stops the measuring and sets it back to zero.</summary>
        public void StopWithReset()
        {
            watch.Reset();
        }

        /// <summary>True while fewer than that many milliseconds have passed since the start.</summary>
        public bool nI3t(long milliseconds)
        {
            return watch.ElapsedMilliseconds < milliseconds;
        }
    }
}
