using System;

namespace IIaM
{
    /// <summary>
    /// One of the startup object's services (BFData.qIBc): the constructor makes it in every mode past Helper and
    /// Dispose releases it at exit. The files call nothing else on it, so it holds nothing else.
    /// </summary>
    public sealed partial class pIai : IDisposable
    {
        public pIai(zIfU.BFData bfData)
        {
        }

        public void Dispose()
        {
        }
    }
}
