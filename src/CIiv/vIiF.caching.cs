namespace CIiv
{
    public partial struct vIiF
    {
        /// <summary>The rough clock (AIi3) when this stamp was taken, in milliseconds since the program started.</summary>
        private readonly long taken;

        /// <summary>A stamp of the rough clock: taken now when takeNow is set, else at 0 (the program's start).</summary>
        public vIiF(bool takeNow)
        {
            taken = takeNow ? AIi3 : 0L;
        }

        /// <summary>Milliseconds that passed on the rough clock since the stamp was taken.</summary>
        private long AgeMilliseconds => AIi3 - taken;

        /// <summary>
        /// True while the stamp is no older than maxAge (an infinite maxAge never runs out).
        /// </summary>
        public bool FIiW(FS5.cSh maxAge)
        {
            decimal maxMilliseconds = maxAge.mSb();
            return maxMilliseconds < 0m || AgeMilliseconds <= maxMilliseconds;
        }

        /// <summary>True once the stamp is older than maxAge (never for an infinite maxAge).</summary>
        public bool BIir(FS5.cSh maxAge)
        {
            return !FIiW(maxAge);
        }

        /// <summary>When the stamp was taken, as time since the program started ("00:01:23.4560000").</summary>
        public string OIi7()
        {
            return System.TimeSpan.FromMilliseconds(taken).ToString("c", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
