namespace pI31
{
    public partial class fI3k
    {
        /// <summary>True while fewer than that many milliseconds have passed since the start.</summary>
        public bool HasNotExpired(long milliseconds) => nI3t(milliseconds);

        /// <summary>True while fewer than that many milliseconds have passed since the start.</summary>
        public bool ElapsedLessThan(long milliseconds) => nI3t(milliseconds);

        /// <summary>The milliseconds passed since the start.</summary>
        public long GetElapsedMilliseconds() => UIil();

        /// <summary>The seconds passed since the start, with their fraction (milliseconds exact).</summary>
        public decimal eIin() => UIil() / 1000M;
    }
}
