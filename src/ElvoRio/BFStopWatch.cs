using System.Diagnostics;

namespace ElvoRio
{
    /// <summary>
    /// A stopwatch that answers whether a given time has passed since it was (re)started.
    /// </summary>
    public partial class BFStopWatch
    {
        private readonly Stopwatch watch = new Stopwatch();
        public readonly string Name;

        public BFStopWatch(bool start, string name)
        {
            Name = name;
            if (start)
            {
                watch.Start();
            }
        }

        public long ElapsedMilliseconds => watch.ElapsedMilliseconds;

        public void StartWithReset()
        {
            watch.Restart();
        }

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
