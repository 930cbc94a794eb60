using System;
using System.Threading.Tasks;
using GarneNix.Classes;
using Xunit;

namespace GarneNix.Tests.Network
{
    public class NamedLockTests
    {
        private sealed class State
        {
            public int Count;
        }

        [Fact]
        public void SecondThread_TimesOutWhileHeld_ThenGetsTheSameValueOnceReleased()
        {
            var namedLock = new NamedLock<State>("test lock", FS5.cSh.OSi(100m));

            var held = namedLock.Lock("first");
            held.Value.Count = 5;
            // The owning thread may take it again (a Monitor is re-entrant).
            using (var again = namedLock.Lock("re-entry"))
            {
                Assert.Equal(5, again.Value.Count);
            }

            Exception timedOut = Task.Run(() => Record.Exception(() => namedLock.Lock("second"))).Result;
            Assert.NotNull(timedOut);
            Assert.Contains("test lock", timedOut.Message);

            held.Dispose();
            int seen = Task.Run(() =>
            {
                using var handle = namedLock.Lock("after release");
                return handle.Value.Count;
            }).Result;
            Assert.Equal(5, seen);
        }

        [Fact]
        public void DisposedHandle_NoLongerGivesTheValue()
        {
            var namedLock = new NamedLock<State>("value lock");
            var handle = namedLock.Lock("read");
            handle.Dispose();

            Assert.ThrowsAny<Exception>(() => handle.Value);
            handle.Dispose();
        }
    }
}
