using System.Diagnostics;

namespace pI31
{
    public partial class fI3k
    {
        /// <summary>The milliseconds passed since the start.</summary>
        public long ElapsedMilliseconds => watch.ElapsedMilliseconds;

        /// <summary>
        /// True once at least the given milliseconds have passed.
        /// </summary>
        public bool HasLongEnoughElapsed(long milliseconds) => watch.ElapsedMilliseconds >= milliseconds;

        /// <summary>
        /// The same check, measured in microseconds from the high-resolution ticks.
        /// </summary>
        public bool HasMicrosecondsElapsed(long milliseconds) => watch.ElapsedTicks * 1000000L / Stopwatch.Frequency >= milliseconds * 1000L;
    }
}
