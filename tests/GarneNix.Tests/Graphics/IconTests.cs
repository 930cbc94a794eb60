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

            using (mIj5.gIjh plain = logo.oImV(48, out Size size, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight))
            using (mIj5.gIjh withOverlay = logo.KImx(40, 24, out Size overlaidSize, true, BFImageColourModeEnum.Greyscale, EIkN.lIkR.PEVq.UEVV(), tImq.FIma.FEer.TopLeft))
            {
                Assert.Equal(new Size(48, 48), size);
                Assert.Equal(new Size(48, 48), plain.LIjm.Size);
                Assert.Equal(0, plain.LIjm.GetPixel(24, 24).A);

                Assert.Equal(new Size(40, 24), overlaidSize);
                Assert.Equal(new Size(40, 24), withOverlay.LIjm.Size);
                Assert.Equal(0, withOverlay.LIjm.GetPixel(5, 5).A);
            }
        }
    }
}
