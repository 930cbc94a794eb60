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
    }
}
