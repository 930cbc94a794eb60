/*
 * Gives blank-art icons a Skia rendering that ignores colour mode and theme and returns an empty
 * image of the requested size.
 */
namespace EIkN
{
	public static partial class lIkR
	{
		public abstract partial class BlankArtIcon
		{
			public override VALLATRO.KYu RenderSvgToBitmapSkiaWorkerCoreDONOTUSE(ElvoRio.BFSize size, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
			{
				return VALLATRO.KYu.FromNewBlankImage(size.Width, size.Height, true);
			}
		}
	}
}
