/*
 * Turns a delegate into an IDisposable, so a using block or a Dispose call runs that delegate.
 */
using System;

namespace DisposableTools
{
    public class DisposableCallback : IDisposable
    {
        internal DisposableCallback(UTv.xTF.KEiY methodDispose)
        {
            this.methodDispose = methodDispose;
        }

        public void Dispose()
        {
            // A null delegate makes Dispose do nothing, and each repeated Dispose call runs the
            // delegate again.
            UTv.xTF.KEiY method = this.methodDispose;
            if (method != null)
            {
                method();
            }
        }
        
        private readonly UTv.xTF.KEiY methodDispose;
    }
}
