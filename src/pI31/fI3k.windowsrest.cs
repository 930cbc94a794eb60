namespace pI31
{
    public partial class fI3k
    {
        /// <summary>
        /// True while the time since the start is still within the timeout (always for a timeout
        /// without limit); the loop of a wait runs while this holds.
        /// </summary>
        public bool DI3V(FS5.cSh timeout)
        {
            return !MI3w(timeout);
        }

        /// <summary>
        /// True once the time since the start is past the timeout (never for a timeout without
        /// limit).
        /// </summary>
        public bool MI3w(FS5.cSh timeout)
        {
            if (timeout.lgl() == System.Threading.Timeout.InfiniteTimeSpan)
            {
                return false;
            }
            return watch.Elapsed > timeout.lgl();
        }
    }
}

namespace pI31
{
    public partial class fI3k
    {
        /// <summary>True while fewer than that many milliseconds have passed since the start (nI3t).</summary>
        public bool IsWithinMilliseconds(long milliseconds) => nI3t(milliseconds);

        /// <summary>True while fewer than that many milliseconds have passed since the start (nI3t).</summary>
        public bool IsElapsedBelow(long milliseconds) => nI3t(milliseconds);

        /// <summary>True while fewer than that many milliseconds have passed since the start (nI3t).</summary>
        public bool IsWithin(long milliseconds) => nI3t(milliseconds);

        /// <summary>The time passed since the start as text for logs (WIid), e.g. "57ms".</summary>
        public string GetElapsedText() => WIid();
    }
}

namespace pI31
{
    public partial class fI3k
    {
        /// <summary>True once more than that many seconds have passed since the start (kI3a).</summary>
        public bool HasElapsedSeconds(long seconds) => kI3a(seconds);

        /// <summary>The stopwatch for logs: its name (when it has one) and the time passed.</summary>
        public string Describe() => (Name.Length > 0 ? Name + " " : "") + WIid();
    }
}
