/*
 * Checks FPSCalculatorAndMaster's starting state and its constructor guard: four frames measure
 * nothing yet, the calculated ratio starts at one, and a target of one is refused.
 */
using System;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Media
{
    public class FpsCalculatorTests
    {
        [Fact]
        public void BeforeAnyMeasurement_TheRatioIsOne_AndFewFramesMeasureNothing()
        {
            var fps = new FPSCalculatorAndMaster(60M);
            for (int i = 0; i < 4; i++)
            {
                fps.OneFrameDone();
            }

            Assert.Equal(0M, fps.FPS);
            Assert.Equal(1M, fps.FPSCalculated);
        }

        [Fact]
        public void ATargetOfOneOrLess_IsRefused()
        {
            // The check accepts any exception type, so it fixes only that construction fails, not
            // the kind of failure.
            Assert.ThrowsAny<Exception>(() => new FPSCalculatorAndMaster(1M));
        }
    }
}
