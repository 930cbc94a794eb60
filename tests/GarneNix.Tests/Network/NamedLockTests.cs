/*
 * Tests NamedLock<T>, whose Lock calls hand out disposable handles giving access to one shared
 * value while the lock is held. One test shows re-entry on the owning thread, a timeout that names
 * the lock when another thread asks, and the same value seen once the lock is released. The other
 * shows that a disposed handle refuses its value and accepts a second Dispose.
 */
using System;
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

        // A thread of its own: a task's Result may run the task inline on this thread, which holds the lock.
        private static T OnOtherThread<T>(Func<T> f)
        {
            T result = default;
            var thread = new System.Threading.Thread(() => result = f());
            thread.Start();
            // Join waits for the thread to finish, so result has been set before it is returned.
            thread.Join();
            return result;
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

            // Record.Exception captures the timeout as a value instead of failing the test. The
            // attempt runs on a separate thread because this one holds the lock, and re-entry here
            // would succeed.
            Exception timedOut = OnOtherThread(() => Record.Exception(() => namedLock.Lock("second")));
            Assert.NotNull(timedOut);
            Assert.Contains("test lock", timedOut.Message);

            // Releasing the first handle frees the lock, so the next thread gets it and sees Count
            // still at 5 on the same State instance.
            held.Dispose();
            int seen = OnOtherThread(() =>
            {
                using var handle = namedLock.Lock("after release");
                return handle.Value.Count;
            });
            Assert.Equal(5, seen);
        }

        [Fact]
        public void DisposedHandle_NoLongerGivesTheValue()
        {
            var namedLock = new NamedLock<State>("value lock");
            var handle = namedLock.Lock("read");
            handle.Dispose();

            Assert.ThrowsAny<Exception>(() => handle.Value);
            // A second Dispose on the same handle must not throw.
            handle.Dispose();
        }
    }
}
