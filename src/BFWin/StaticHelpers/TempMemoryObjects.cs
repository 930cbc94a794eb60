using System;
using System.Collections.Concurrent;
using System.Text;

namespace BFWin.StaticHelpers
{
    /// <summary>Short-lived buffers lent out and taken back, so busy helpers do not allocate each call.</summary>
    public static partial class TempMemoryObjects
    {
        /// <summary>A pool of StringBuilders: Lease hands one out empty; disposing the lease returns it.</summary>
        public static partial class FTS4BKupLease
        {
            private static readonly ConcurrentBag<StringBuilder> pool = new ConcurrentBag<StringBuilder>();

            public static IDisposable Lease(out StringBuilder builder)
            {
                if (!pool.TryTake(out builder))
                {
                    builder = new StringBuilder();
                }
                builder.Clear();
                return new Returner(builder);
            }

            private sealed class Returner : IDisposable
            {
                private StringBuilder builder;

                public Returner(StringBuilder builder)
                {
                    this.builder = builder;
                }

                public void Dispose()
                {
                    StringBuilder b = System.Threading.Interlocked.Exchange(ref builder, null);
                    if (b != null)
                    {
                        b.Clear();
                        pool.Add(b);
                    }
                }
            }
        }
    }
}
