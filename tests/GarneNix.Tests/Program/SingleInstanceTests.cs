/*
 * Tests the single-instance guard xIce by creating guards with the same unique name inside one
 * process. The first guard sees no other copy. The second sees the first and sends
 * Environment.CommandLine to the first's Handler, and its constructor finishes even when that
 * handler throws. A command line that arrives before Handler is set is delivered once a handler is
 * assigned, and the name is free again after the first guard is disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GarneNix.Tests.Program
{
    public class SingleInstanceTests
    {
        [Fact]
        public void SecondCopy_FindsTheFirst_AndHandsOverItsCommandLine()
        {
            // A fresh Guid in the name keeps each test's guard apart from the other tests and from
            // any running copy of the program.
            string name = "garnenix-test-" + Guid.NewGuid().ToString("N");
            var received = new List<string>();
            using (var first = new wIca.xIce(null, name, true, out bool firstSawOther))
            {
                Assert.False(firstSawOther);
                first.Handler = commandLine =>
                {
                    // The list is locked because the handler can run on a thread other than the
                    // test's.
                    lock (received) received.Add(commandLine);
                    return Task.FromResult(true);
                };

                using (new wIca.xIce(null, name, true, out bool secondSawOther))
                {
                    Assert.True(secondSawOther);
                }
                // The second copy returns only after the first has handled its command line.
                lock (received)
                {
                    Assert.Single(received);
                    Assert.Equal(Environment.CommandLine, received[0]);
                }
            }

            // Once the first copy has gone, the next one holds the guard itself.
            using (new wIca.xIce(null, name, true, out bool afterSawOther))
            {
                // Disposing the first guard released the name, so this guard sees no other copy.
                Assert.False(afterSawOther);
            }
        }

        [Fact]
        public void SecondCopy_StillExits_WhenTheFirstCopysHandlerFails()
        {
            string name = "garnenix-test-" + Guid.NewGuid().ToString("N");
            using (var first = new wIca.xIce(null, name, true, out _))
            {
                // The handler throws; the test passes only if creating and disposing the second
                // guard still completes without that exception reaching it.
                first.Handler = commandLine => throw new InvalidOperationException("handler failed");

                using (new wIca.xIce(null, name, true, out bool secondSawOther))
                {
                    Assert.True(secondSawOther);
                }
            }
        }

        [Fact]
        public void CommandLine_ThatComesBeforeTheHandler_ReachesItOnceSet()
        {
            string name = "garnenix-test-" + Guid.NewGuid().ToString("N");
            var received = new List<string>();
            using (var first = new wIca.xIce(null, name, true, out _))
            {
                using (new wIca.xIce(null, name, true, out bool secondSawOther))
                {
                    Assert.True(secondSawOther);
                }

                // Without a synchronization context the handler runs at once, on this thread.
                SynchronizationContext.SetSynchronizationContext(null);
                first.Handler = commandLine =>
                {
                    received.Add(commandLine);
                    return Task.FromResult(true);
                };
                // Assigning Handler delivered the waiting command line exactly once.
                Assert.Equal(new[] { Environment.CommandLine }, received);
            }
        }
    }
}
