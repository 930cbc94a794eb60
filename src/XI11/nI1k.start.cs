using System;
using System.Threading;

namespace XI11
{
    public abstract partial class nI1k
    {
        /// <summary>
        /// Names the current thread for logs and the debugger. A thread keeps its first name, so a
        /// thread that is already named is left as it is (logged).
        /// </summary>
        public static void SetCurrentThreadName(string name)
        {
            Thread current = Thread.CurrentThread;
            if (current.Name == null)
            {
                current.Name = name;
                return;
            }
            dITI.wITl.VITc("Thread already named " + current.Name + ", not " + name, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
        }

        /// <summary>Sleep for a time span (whole milliseconds, at most uint.MaxValue).</summary>
        public static void Sleep(FS5.cSh time, bool abPumpMessages = false)
        {
            double ms = Math.Max(0d, Math.Min(uint.MaxValue, time.lgl().TotalMilliseconds));
            Sleep((uint)ms, abPumpMessages);
        }
    }
}
