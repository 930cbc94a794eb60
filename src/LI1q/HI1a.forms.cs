namespace LI1q
{
    public partial class HI1a
    {
        /// <summary>
        /// AddThreadSta with the callers' three extra arguments: a method run after the job ended
        /// well, one run after it failed (the failure is logged either way), and whether the caller
        /// blocks until the thread has ended. The thread's name and duplicate rule are as in the
        /// four-argument form.
        /// </summary>
        public Qnnu AddThreadSta(UTv.xTF.KEiY method, string name, BFThreadManagerDuplicateModeEnum duplicateMode, string extraInfo, UTv.xTF.KEiY methodDone, UTv.xTF.KEiY methodFailed, bool waitForThreadToEnd)
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }
            Qnnu entry = AddThreadSta(() =>
            {
                try
                {
                    method();
                }
                catch
                {
                    methodFailed?.Invoke();
                    throw;
                }
                methodDone?.Invoke();
            }, name, duplicateMode, extraInfo);
            if (waitForThreadToEnd)
            {
                entry.Thread.Join();
            }
            return entry;
        }

        public sealed partial class Qnnu
        {
            /// <summary>
            /// Waits until the thread has ended or the timeout has passed, pumping this thread's
            /// window messages meanwhile so that its windows stay responsive. True when the thread
            /// ended; elapsedMs is how long the wait took.
            /// </summary>
            public bool ThreadWaitWithMessagePump(FS5.cSh timeout, out long elapsedMs)
            {
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                decimal limitMs = timeout.mSb();
                while (!this.Thread.Join(10))
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (limitMs >= 0 && watch.ElapsedMilliseconds >= limitMs)
                    {
                        elapsedMs = watch.ElapsedMilliseconds;
                        return false;
                    }
                }
                elapsedMs = watch.ElapsedMilliseconds;
                return true;
            }
        }
    }
}
