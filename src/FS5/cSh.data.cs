using System;
using System.Threading;

namespace FS5
{
    /// <summary>
    /// A length of time (timeouts, intervals). Made by the factories OSi (milliseconds),
    /// QSM (seconds), MSZ (minutes), ESy (days) and rSa (no limit); two values are equal when they
    /// are the same length.
    /// </summary>
    public partial class cSh : IEquatable<cSh>
    {
        private readonly TimeSpan span;

        private cSh(TimeSpan span)
        {
            this.span = span;
        }

        /// <summary>The given number of milliseconds.</summary>
        public static cSh OSi(decimal milliseconds) => new cSh(TimeSpan.FromTicks((long)(milliseconds * TimeSpan.TicksPerMillisecond)));

        /// <summary>The given number of seconds.</summary>
        public static cSh QSM(decimal seconds) => new cSh(TimeSpan.FromTicks((long)(seconds * TimeSpan.TicksPerSecond)));

        /// <summary>The given number of minutes.</summary>
        public static cSh MSZ(decimal minutes) => new cSh(TimeSpan.FromTicks((long)(minutes * TimeSpan.TicksPerMinute)));

        /// <summary>The given number of days.</summary>
        public static cSh ESy(decimal days) => new cSh(TimeSpan.FromTicks((long)(days * TimeSpan.TicksPerDay)));

        /// <summary>No limit: a wait with this timeout waits as long as it takes.</summary>
        public static cSh rSa() => new cSh(Timeout.InfiniteTimeSpan);

        /// <summary>No time at all.</summary>
        public static cSh Empty => new cSh(TimeSpan.Zero);

        /// <summary>The length as a TimeSpan (Timeout.InfiniteTimeSpan for rSa), as Monitor.TryEnter takes it.</summary>
        public TimeSpan lgl() => span;

        /// <summary>The length as a TimeSpan, as HttpClient.Timeout takes it.</summary>
        public TimeSpan JgN() => span;

        /// <summary>The length in milliseconds (-1 for rSa, as WaitOne takes it).</summary>
        public decimal mSb() => span == Timeout.InfiniteTimeSpan ? -1m : (decimal)span.Ticks / TimeSpan.TicksPerMillisecond;

        /// <summary>The length in whole seconds (-1 for rSa).</summary>
        public int dgY() => span == Timeout.InfiniteTimeSpan ? -1 : (int)Math.Min(int.MaxValue, span.Ticks / TimeSpan.TicksPerSecond);

        /// <summary>The length as text, for the log.</summary>
        public string LgK() => ToString();

        public bool Equals(cSh other) => !(other is null) && span == other.span;

        public override bool Equals(object obj) => obj is cSh other && Equals(other);

        public override int GetHashCode() => span.GetHashCode();

        public static bool operator ==(cSh a, cSh b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(cSh a, cSh b) => !(a == b);

        public override string ToString() => span == Timeout.InfiniteTimeSpan ? "infinite" : span.ToString();
    }
}
