using ElvoRio;
using System;

namespace dIh5
{
    /// <summary>
    /// Base of the event log handles (session, log file, query): the wevtapi handle is held in
    /// SIh3 and closed with EvtClose on Dispose.
    /// </summary>
    public partial class lIhh : IDisposable
    {
        public IntPtr SIh3;

        public void Dispose()
        {
            // SIh3 is reset to zero afterwards, so a second Dispose does nothing.
            if (SIh3 != IntPtr.Zero) _ = BFNativeMethods.EvtClose(SIh3);
            SIh3 = IntPtr.Zero;
        }
    }
}
