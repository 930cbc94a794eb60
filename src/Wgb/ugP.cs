using System;

namespace Wgb
{
    /// <summary>
    /// One of the startup object's services (BFData.nIse()): the constructor makes it in every mode past Minimal and
    /// Dispose releases it at exit. The files call nothing else on it, so it holds nothing else.
    /// </summary>
    public sealed partial class ugP : IDisposable
    {
        public ugP(zIfU.BFData bfData)
        {
        }

        public void Dispose()
        {
        }
    }
}
