using System;

namespace mITB
{
    /// <summary>
    /// One of the startup object's services (BFData.fIB2): the constructor makes it in the full mode (yepQ) only and
    /// Dispose releases it at exit. The files call nothing else on it, so it holds nothing else.
    /// </summary>
    public sealed partial class pITs : IDisposable
    {
        public pITs(zIfU.BFData bfData)
        {
        }

        public void Dispose()
        {
        }
    }
}
