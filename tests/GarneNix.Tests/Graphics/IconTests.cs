/*
 * Checks how the program logo draws at a requested size, with and without an overlay, and how the
 * SVG renderer applies a colour replacement list. The logo tests read the rendered bitmap through
 * mIj5.gIjh's LIjm and expect transparent pixels, while the SVG test renders a literal document to
 * an 8x8 bitmap.
 */
using System.Drawing;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Graphics
{
    public class IconTests
    {
        [Fact]
        public void ProgramLogo_HiddenArt_DrawsAsBlankPlaceholderOfTheAskedSize()
        {
            // Program.Main hands this logo to the start-up, which draws it at the size it needs.
            tImq.FIma logo = EIkN.lIkR.vEq5.QEq3();

            // oImV draws a square of one size and reports the size it used through its out
            // argument; KImx below takes a separate width and height, 40 by 24, together with
            // greyscale mode and an overlay at TopLeft.
            using (mIj5.gIjh plain = logo.oImV(48, out Size size, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight))
            using (mIj5.gIjh withOverlay = logo.KImx(40, 24, out Size overlaidSize, true, BFImageColourModeEnum.Greyscale, EIkN.lIkR.PEVq.UEVV(), tImq.FIma.FEer.TopLeft))
            {
                Assert.Equal(new Size(48, 48), size);
                Assert.Equal(new Size(48, 48), plain.LIjm.Size);
                // The centre pixel is transparent: the logo draws as a blank placeholder of the
                // requested size.
                Assert.Equal(0, plain.LIjm.GetPixel(24, 24).A);

                Assert.Equal(new Size(40, 24), overlaidSize);
                Assert.Equal(new Size(40, 24), withOverlay.LIjm.Size);
                Assert.Equal(0, withOverlay.LIjm.GetPixel(5, 5).A);
            }
        }

        [Fact]
        public void SvgColourList_ReplacesANestedColourOnce()
        {
            const string svg = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"8\" height=\"8\" viewBox=\"0 0 8 8\"><g><g><rect width=\"8\" height=\"8\" fill=\"#ff0000\"/></g></g></svg>";
            // Red maps to blue and blue maps to lime; each colour is replaced only once, so the
            // red rectangle ends up blue and does not go on to lime.
            var colours = new System.Collections.Generic.List<(Color ColourBefore, Color ColourAfter)> { (Color.Red, Color.Blue), (Color.Blue, Color.Lime) };

            using (Bitmap bitmap = TIkc.AIkn.RenderProcessedSvgDataToBitmapWorkerDONOTUSE_THROWS(svg, new Size(8, 8), false, BFSvgColourModeEnum.NULL, colours, false))
            {
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(4, 4).ToArgb());
            }
        }
    }
}
