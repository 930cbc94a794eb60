using System.Drawing;
using System.Drawing.Imaging;

namespace tImq
{
    /// <summary>
    /// An image source the program draws: an SVG icon (TIkc.AIkn) or a bitmap (VALLATRO.KYu). A
    /// subclass renders itself at a size; this class adds the colour mode and an overlay image
    /// drawn in one corner.
    /// </summary>
    public abstract partial class FIma
    {
        /// <summary>The corner that an overlay image is drawn in.</summary>
        public enum FEer
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
        }

        /// <summary>The image's name, for logs.</summary>
        public abstract string GnWe();

        /// <summary>The image's key: the same image always gives the same key.</summary>
        public abstract string CnWa();

        /// <summary>
        /// Renders the image at the size as a GDI+ bitmap. The result may be a shared (cached)
        /// bitmap that the wrapper does not own.
        /// </summary>
        public abstract mIj5.gIjh RenderSvgToBitmapWorkerCoreDONOTUSE(Size size, out Size sizeReturnedImage, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false);
    }
}
