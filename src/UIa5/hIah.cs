using System;

namespace UIa5
{
    /// <summary>
    /// One of the startup object's services (BFData.WIBj): the constructor makes it in every mode past Helper and
    /// Dispose releases it at exit. The files call nothing else on it, so it holds nothing else.
    /// </summary>
    public sealed partial class hIah : IDisposable
    {
        public hIah()
        {
        }

        public void Dispose()
        {
        }
    }
}
