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

        /// <summary>The length as a TimeSpan (Timeout.InfiniteTimeSpan for rSa), as Monitor.TryEnter takes it.</summary>
        public TimeSpan lgl() => span;

        public bool Equals(cSh other) => !(other is null) && span == other.span;

        public override bool Equals(object obj) => obj is cSh other && Equals(other);

        public override int GetHashCode() => span.GetHashCode();

        public static bool operator ==(cSh a, cSh b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(cSh a, cSh b) => !(a == b);

        public override string ToString() => span == Timeout.InfiniteTimeSpan ? "infinite" : span.ToString();
    }
}
