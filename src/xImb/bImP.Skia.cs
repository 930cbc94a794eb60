/*
 * Renders the three-bitmap image on the Skia path, picking the bitmap by the smaller side of the
 * requested size.
 */
namespace xImb
{
    public partial class bImP
    {
#pragma warning disable CS0618 // The copy is what the caller owns.
        public override VALLATRO.KYu RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(ElvoRio.BFSize size, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
        {
            // A 20x30 request uses side 20, so Pick chooses the 16-pixel bitmap when it is
            // present.
            return VALLATRO.KYu.FromBFBitmap(Pick(System.Math.Min(size.Width, size.Height)));
        }
#pragma warning restore CS0618
    }
}
