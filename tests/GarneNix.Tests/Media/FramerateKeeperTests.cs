/*
 * Exercises BFFramerateKeeper's gate. A keeper built with a per-second count of 3 allows three
 * IsAllowed calls in a row and refuses the fourth. A keeper with the gap flag set reports a sleep
 * interval and refuses its very first call, and a count of zero fails construction.
 */
using System;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Media
{
    public class FramerateKeeperTests
    {
        [Fact]
        public void IsAllowed_AllowsFramesPerSecondCallsInOneWindow_ThenRefuses()
        {
            var keeper = new BFFramerateKeeper("test", 3, false);
            Assert.True(keeper.IsAllowed());
            Assert.True(keeper.IsAllowed());
            Assert.True(keeper.IsAllowed());
            Assert.False(keeper.IsAllowed());
        }

        [Fact]
        public void IsAllowed_WithGap_RefusesACallBeforeTheGapHasPassed()
        {
            var keeper = new BFFramerateKeeper("gap", 1, true);
            // With a count of 1 and the gap flag on, the keeper reports a 600 millisecond sleep,
            // and the call that follows at once is refused.
            Assert.Equal(600, keeper.SleepMilliseconds);
            Assert.False(keeper.IsAllowed());
        }

        [Fact]
        public void FramesPerSecondBelowOne_IsRefused()
        {
            // Assert.Throws demands exactly the type Exception, not a subclass, so a more specific
            // exception would fail this test.
            Assert.Throws<Exception>(() => new BFFramerateKeeper("bad", 0, false));
        }
    }
}
