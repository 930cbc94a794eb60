namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// The startup thread's synchronization context: continuations of the startup's awaits
        /// are queued to it and run on that thread by RunUntilCompleted, until Complete is called.
        /// It does what a WPF dispatcher frame did here, with the framework's own threading only
        /// (the dispatcher is not there under Mono). A form's message loop that the startup runs
        /// (Application.Run) installs the Windows Forms context for its own duration.
        /// </summary>
        internal sealed class UiThreadContext : SynchronizationContext
        {
            private readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> queue = new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();
            private readonly int threadId = Thread.CurrentThread.ManagedThreadId;
            private volatile bool completed;

            /// <summary>Makes a context for the calling thread and sets it as that thread's current one.</summary>
            internal static UiThreadContext InstallOnCurrentThread()
            {
                UiThreadContext context = new UiThreadContext();
                SetSynchronizationContext(context);
                return context;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Add(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            /// <summary>Runs d on the context's thread and waits for it (at once when called from that thread).</summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread.ManagedThreadId == threadId)
                {
                    d(state);
                    return;
                }
                using (ManualResetEventSlim done = new ManualResetEventSlim(false))
                {
                    Exception error = null;
                    Post(_ =>
                    {
                        try
                        {
                            d(state);
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        finally
                        {
                            done.Set();
                        }
                    }, null);
                    done.Wait();
                    if (error != null)
                    {
                        throw new TargetInvocationException(error);
                    }
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            /// <summary>Ends RunUntilCompleted once the work queued before this call has run.</summary>
            internal void Complete()
            {
                queue.Add(new KeyValuePair<SendOrPostCallback, object>(_ => completed = true, null));
            }

            /// <summary>Runs the queued work on the calling (the context's) thread until Complete is called.</summary>
            internal void RunUntilCompleted()
            {
                while (!completed)
                {
                    KeyValuePair<SendOrPostCallback, object> item = queue.Take();
                    item.Key(item.Value);
                }
            }
        }
    }
}
