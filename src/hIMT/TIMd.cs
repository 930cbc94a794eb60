using System;

namespace hIMT
{
    /// <summary>
    /// A value guarded by a named lock: the value (a new T) is reached only through the token that
    /// Lock(reason) hands back, and disposing the token releases the lock. The waiting, timeout and
    /// logging are those of the named lock UIiP.GIiG.
    /// </summary>
    public partial class TIMd<T> where T : new()
    {
        private readonly UIiP.GIiG lockNamed;
        private readonly T value;

        /// <param name="name">The lock's name, for the messages.</param>
        /// <param name="timeout">How long Lock waits; null takes the named lock's default.</param>
        /// <param name="doLogging">Each lock and release is logged.</param>
        public TIMd(string name, FS5.cSh timeout, bool doLogging)
        {
            lockNamed = new UIiP.GIiG(name, timeout, doLogging, true);
            value = new T();
        }

        /// <summary>Takes the lock for the reason; the token gives the value until it is disposed.</summary>
        public rEec Lock(string reason)
        {
            return new rEec(this, lockNamed.Lock(reason));
        }

        public sealed class rEec : IDisposable
        {
            private TIMd<T> owner;
            private UIiP.GIiG.IEeE handle;

            internal rEec(TIMd<T> owner, UIiP.GIiG.IEeE handle)
            {
                this.owner = owner;
                this.handle = handle;
            }

            /// <summary>The guarded value; throws once the token is disposed.</summary>
            public T hEe6()
            {
                if (owner == null)
                    throw new ObjectDisposedException(nameof(rEec));
                return owner.value;
            }

            public void Dispose()
            {
                UIiP.GIiG.IEeE h = handle;
                handle = null;
                owner = null;
                h?.Dispose();
            }
        }
    }
}
