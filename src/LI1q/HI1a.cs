using System.Threading;

namespace LI1q
{
    /// <summary>
    /// The program's thread manager: starts named background threads and tells which names are
    /// running.
    /// </summary>
    public partial class HI1a
    {
        /// <summary>
        /// One thread the manager started.
        /// </summary>
        public sealed partial class Qnnu
        {
            internal readonly Thread Thread;
            public readonly string Name;
            public readonly string ExtraInfo;

            internal Qnnu(Thread thread, string name, string extraInfo)
            {
                this.Thread = thread;
                this.Name = name;
                this.ExtraInfo = extraInfo;
            }

            public bool IsAlive => this.Thread.IsAlive;
        }

        private readonly object sync = new object();
        private readonly List<Qnnu> threads = new List<Qnnu>();

        /// <summary>
        /// Starts the job on a new background thread in a single-threaded apartment (for COM and
        /// window work), under that name. With NoDuplicatesThrowException, a name that is still
        /// running throws instead. A failure inside the job is logged; it does not end the program.
        /// </summary>
        public Qnnu AddThreadSta(UTv.xTF.KEiY method, string name, BFThreadManagerDuplicateModeEnum duplicateMode = BFThreadManagerDuplicateModeEnum.AllowDuplicates, string extraInfo = "")
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }
            lock (this.sync)
            {
                this.threads.RemoveAll(t => !t.Thread.IsAlive);
                if (duplicateMode == BFThreadManagerDuplicateModeEnum.NoDuplicatesThrowException && this.threads.Any(t => t.Name == name))
                {
                    throw new InvalidOperationException("A thread of this name is already running: " + name);
                }
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        method();
                    }
                    catch (Exception ex)
                    {
                        dITI.wITl.VITc(name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                    }
                });
                thread.IsBackground = true;
                thread.Name = name;
                thread.SetApartmentState(ApartmentState.STA);
                Qnnu entry = new Qnnu(thread, name, extraInfo);
                this.threads.Add(entry);
                thread.Start();
                return entry;
            }
        }

        /// <summary>
        /// How many threads of that name are running. The manager does not watch threads for
        /// hanging, so none counts as frozen and abIgnoreFrozen_ changes nothing.
        /// </summary>
        public int IsThreadRunning(bool abIgnoreFrozen_, string name)
        {
            lock (this.sync)
            {
                return this.threads.Count(t => t.Name == name && t.Thread.IsAlive);
            }
        }
    }
}
