/*
 * Checks the colour scheme lookups against the blend helper: without a palette a scheme colour
 * falls back to the fixed base and may be lightened or darkened, and an explorer override, while
 * set, supplies the accent, rainbow and fallback colours directly.
 */
using System.Drawing;
using GarneNix;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    // Under Mono there is no Windows version and no accent palette, so the schemes take the
    // program's fixed base colour (16,16,16).
    public class ColourSchemesTests
    {
        private static readonly Color Base = Color.FromArgb(255, 16, 16, 16);

        [Fact]
        public void WithoutPalette_FallbackIsLightened_DarkenBlendsToBlack_AskedPaletteIsNeverLightened()
        {
            Assert.Equal(EW2.WWT.oWv(Base, Color.White, 0.2m, false).ToArgb(), ColourSchemes.GetSchemeColour(4, false, false, true).ToArgb());
            // Lightening the base 20% towards white gives 16 + 0.2 × (255 − 16) = 63.8 per
            // channel, which comes out as 64.
            Assert.Equal(Color.FromArgb(255, 64, 64, 64).ToArgb(), ColourSchemes.GetSchemeColour(4, false, false, true).ToArgb());
            // The darkening flag instead blends the base 28% towards black.
            Assert.Equal(EW2.WWT.oWv(Base, Color.Black, 0.28m, false).ToArgb(), ColourSchemes.GetSchemeColour(5, false, true, false).ToArgb());
            // With the palette asked for, the lightening flag has no effect and the base comes
            // back unchanged.
            Assert.Equal(Base.ToArgb(), ColourSchemes.GetSchemeColour(2, true, false, true).ToArgb());
        }

        [Fact]
        public void ExplorerOverride_GivesItsColours_UntilCleared()
        {
            var colours = new ExplorerAccentOverride.Colours { AccentColour = Color.Red, RainbowColour = Color.Green, FallbackColour = Color.Blue };
            try
            {
                ExplorerAccentOverride.Current.Value = colours;

                Assert.Equal(Color.Red, ColourSchemes.AccentColour.GQV());
                Assert.Equal(Color.Green, ColourSchemes.RainbowColour.GQV());
                Assert.Equal(Color.Blue, ColourSchemes.FallbackColour.GQV());
            }
            finally
            {
                // Cleared in finally so that a failed assertion cannot leave the shared override
                // set for other tests.
                ExplorerAccentOverride.Current.Value = null;
            }

            // Without the override the rainbow colour is the accent blended 20% towards white.
            Color accent = ColourSchemes.AccentColour.GQV();
            Assert.Equal(EW2.WWT.oWv(accent, Color.White, 0.2m, false), ColourSchemes.RainbowColour.GQV());
        }
    }
}
