using System;
using System.Threading;

namespace LI1q
{
    public partial class HI1a
    {
        /// <summary>
        /// Runs the job on a thread-pool thread, for short work that needs no thread of its own
        /// (the device and network cache refreshes). A failure inside the job is logged under the
        /// name; it does not end the program.
        /// </summary>
        public void AddThreadPooled(UTv.xTF.KEiY method, string name)
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    method();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(name, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            });
        }
    }
}
