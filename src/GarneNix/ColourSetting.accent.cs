using System.Drawing;

namespace GarneNix
{
    public partial class ColourSetting
    {
        /// <summary>
        /// The accent colour as it shows: the stored colour made opaque (a stored alpha is only
        /// the DWM's blend strength); Transparent while no colour is set.
        /// </summary>
        public Color ToRealAccentColour()
        {
            Color colour = PnDx();
            return colour == Color.Transparent ? Color.Transparent : Color.FromArgb(255, colour.R, colour.G, colour.B);
        }
    }
}
