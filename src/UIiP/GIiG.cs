using System;
using System.Threading;

namespace UIiP
{
    /// <summary>
    /// A named lock: Lock(reason) waits for the lock up to the timeout and hands back a handle
    /// (IEeE) that releases it when disposed. A wait that runs out throws, naming the lock, the reason
    /// and the reason it is held for. The same thread may take it again (it is a Monitor).
    /// </summary>
    public partial class GIiG
    {
        /// <summary>The timeout of a lock made without one: 30 seconds.</summary>
        public static readonly FS5.cSh LIiz = FS5.cSh.QSM(30m);

        private readonly object lockObject = new object();
        private readonly string name;
        private readonly FS5.cSh timeout;
        private readonly bool doLogging;
        private readonly bool throwOnTimeout;
        private string currentReason = "";

        /// <param name="name">The lock's name, for the messages.</param>
        /// <param name="timeout">How long Lock waits; null takes LIiz.</param>
        /// <param name="doLogging">Each lock and release is logged.</param>
        /// <param name="throwOnTimeout">A wait that runs out throws; otherwise it logs and goes on without the lock.</param>
        public GIiG(string name, FS5.cSh timeout, bool doLogging, bool throwOnTimeout)
        {
            this.name = name ?? "";
            this.timeout = timeout ?? LIiz;
            this.doLogging = doLogging;
            this.throwOnTimeout = throwOnTimeout;
        }

        /// <summary>
        /// Takes the lock for the reason, waiting up to timeoutOverride (or the lock's own timeout).
        /// </summary>
        public IEeE Lock(string reason, FS5.cSh timeoutOverride = null)
        {
            FS5.cSh wait = timeoutOverride ?? timeout;
            if (!Monitor.TryEnter(lockObject, wait.lgl()))
            {
                string message = "Lock " + name + " not taken within " + wait + " for " + reason + "; held for " + currentReason;
                if (throwOnTimeout)
                {
                    throw new System.TimeoutException(message);
                }
                dITI.wITl.VITc(message, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return new IEeE(null);
            }
            currentReason = reason ?? "";
            if (doLogging)
            {
                dITI.wITl.VITc("Locked " + name + ": " + reason, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
            return new IEeE(this);
        }

        private void Release()
        {
            currentReason = "";
            Monitor.Exit(lockObject);
            if (doLogging)
            {
                dITI.wITl.VITc("Released " + name, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, false, true);
            }
        }

        public sealed class IEeE : IDisposable
        {
            private GIiG owner;

            internal IEeE(GIiG owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                GIiG o = owner;
                owner = null;
                o?.Release();
            }
        }
    }
}
