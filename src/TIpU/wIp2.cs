using System;
using System.Threading;
using System.Threading.Tasks;
using Timer = System.Threading.Timer;
using static ElvoRio.BFPublicEnums;

namespace TIpU
{
    /// <summary>
    /// A repeating timer. The callback runs where the timer was made: on the UI thread for a timer
    /// made there (through its synchronization context), else on a worker thread (a thread of its
    /// own when threadIsLongRunning). A failing callback is logged and the timer goes on.
    /// </summary>
    public partial class wIp2 : IDisposable
    {
        private readonly object sync = new object();

        private readonly string name;

        private readonly bool threadIsLongRunning;

        private readonly BFTimerModeEnum mode;

        private readonly UTv.xTF.KEiY callback;

        private readonly SynchronizationContext? context;

        private FS5.cSh interval;

        private Timer? timer;

        // Raised on every stop and start, so a tick or a callback of an earlier run does nothing.
        private int generation;

        private bool disposed;

        public wIp2(zIfU.BFData owner, string name, bool threadIsLongRunning, FS5.cSh interval, BFTimerModeEnum mode, UTv.xTF.KEiY callback)
        {
            this.name = name ?? "";
            this.threadIsLongRunning = threadIsLongRunning;
            this.interval = interval;
            this.mode = mode;
            this.callback = callback;
            context = SynchronizationContext.Current;
        }

        /// <summary>True from Start until Stop (or Dispose).</summary>
        public bool IsRunning
        {
            get
            {
                lock (sync)
                {
                    return timer != null;
                }
            }
        }

        /// <summary>The interval the timer counts.</summary>
        public FS5.cSh pIp9()
        {
            lock (sync)
            {
                return interval;
            }
        }

        /// <summary>
        /// Starts the timer. A running timer goes on counting as it was unless forceStart, which
        /// starts the count again from now.
        /// </summary>
        public void Start(bool forceStart)
        {
            lock (sync)
            {
                StartLocked(forceStart);
            }
        }

        /// <summary>
        /// Sets the interval, then starts as Start(forceStart) does.
        /// </summary>
        public void Start(FS5.cSh interval, bool forceStart)
        {
            lock (sync)
            {
                this.interval = interval;
                StartLocked(forceStart);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                StopLocked();
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                StopLocked();
                disposed = true;
            }
        }

        private void StartLocked(bool forceStart)
        {
            if (disposed || (timer != null && !forceStart))
            {
                return;
            }

            StopLocked();
            int run = generation;
            TimeSpan due = Due();
            // PauseDuringCallbacks arms one tick at a time and arms the next when the callback has
            // returned; StayRunning ticks on its own beat.
            timer = new Timer(_ => Tick(run), null, due, mode == BFTimerModeEnum.StayRunning ? due : Timeout.InfiniteTimeSpan);
        }

        private void StopLocked()
        {
            generation++;
            timer?.Dispose();
            timer = null;
        }

        private TimeSpan Due()
        {
            TimeSpan due = interval == null ? TimeSpan.Zero : interval.lgl();
            return due < TimeSpan.Zero && due != Timeout.InfiniteTimeSpan ? TimeSpan.Zero : due;
        }

        private void Tick(int run)
        {
            lock (sync)
            {
                if (run != generation || timer == null)
                {
                    return;
                }
            }

            if (context != null)
            {
                context.Post(_ => Run(run), null);
            }
            else if (threadIsLongRunning)
            {
                Task.Factory.StartNew(() => Run(run), TaskCreationOptions.LongRunning);
            }
            else
            {
                Run(run);
            }
        }

        private void Run(int run)
        {
            lock (sync)
            {
                if (run != generation || timer == null)
                {
                    return;
                }
            }

            try
            {
                callback?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, name, nameof(Run), 0);
            }

            if (mode == BFTimerModeEnum.PauseDuringCallbacks)
            {
                lock (sync)
                {
                    // A callback that stopped or restarted the timer has ended this run.
                    if (run == generation && timer != null)
                    {
                        timer.Change(Due(), Timeout.InfiniteTimeSpan);
                    }
                }
            }
        }
    }
}
