using System.Drawing;
using DirectNStructure.Colour;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    public class ColourTests
    {
        [Theory]
        [InlineData(255, 0, 0)]
        [InlineData(0, 255, 0)]
        [InlineData(0, 0, 255)]
        [InlineData(255, 255, 0)]
        [InlineData(0, 255, 255)]
        [InlineData(255, 255, 255)]
        [InlineData(0, 0, 0)]
        public void Hsl_RoundTripsPureColours(int r, int g, int b)
        {
            Color back = new HslColour(Color.FromArgb(r, g, b)).ToColor(255);

            Assert.Equal((r, g, b), (back.R, back.G, back.B));
        }

        [Fact]
        public void Hsl_HueSaturationLightness_GiveTheExpectedRgb_AndKeepTheAlpha()
        {
            // Hue 0.5 is cyan; saturation 1, lightness 0.25 gives half-strength cyan.
            Color colour = new HslColour(0.5m, 1m, 0.25m).ToColor(77);

            Assert.Equal(77, colour.A);
            Assert.Equal(0, colour.R);
            Assert.Equal(127, colour.G);
            Assert.Equal(127, colour.B);
        }

        [Fact]
        public void Hsl_Grey_TruncatesLightness_AndZeroLightnessIsBlack()
        {
            Assert.Equal(Color.FromArgb(255, 127, 127, 127), new HslColour(0.3m, 0m, 0.5m).ToColor(255));
            Assert.Equal(Color.FromArgb(255, 0, 0, 0), new HslColour(0.3m, 1m, 0m).ToColor(255));
        }

        [Fact]
        public void Hsl_ClampsComponentsIntoZeroToOne()
        {
            HslColour colour = new HslColour(1.5m, -1m, 2m);

            Assert.Equal((1m, 0m, 1m), (colour.Hue, colour.Saturation, colour.Lightness));
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), colour.ToColor(255));
        }
    }
}
