using System.Threading;
using UH9;
using Xunit;

namespace GarneNix.Tests.Start
{
    // UH9.rHA.xHR: another copy is running when the copies' named mutex already exists.
    public class InstanceCheckTests
    {
        private static readonly string MutexName = InH5.AnHh.KnQX("1177449649");

        [Fact]
        public void OtherCopyHoldingTheMutex_IsSeen_AndNotAfterItLetsGo()
        {
            Assert.False(rHA.xHR());
            using (Mutex held = new Mutex(true, MutexName))
            {
                Assert.True(rHA.xHR());
                // The probe releases its handle, so asking again gives the same answer.
                Assert.True(rHA.xHR());
                held.ReleaseMutex();
            }
            Assert.False(rHA.xHR());
        }

        [Fact]
        public void SkipFlag_ReportsNoOtherCopy()
        {
            using (Mutex held = new Mutex(true, MutexName))
            {
                rHA.YHN = true;
                try
                {
                    Assert.False(rHA.xHR());
                }
                finally
                {
                    rHA.YHN = false;
                    held.ReleaseMutex();
                }
            }
        }
    }
}
