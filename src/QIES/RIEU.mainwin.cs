using System.Drawing.Imaging;

namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// The colour matrix of a colour mode (greyscale for a disabled button's image) under the
        /// name the controls call: GetColorMatrix.
        /// </summary>
        public static ColorMatrix tIEg(ElvoRio.BFPublicEnums.BFImageColourModeEnum colourMode, decimal percentAlpha = 100M, bool noiseIsWhiteNotColour = false)
            => GetColorMatrix(colourMode, percentAlpha, noiseIsWhiteNotColour);
    }
}
