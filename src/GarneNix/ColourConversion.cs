using System.Drawing;

namespace GarneNix
{
    /// <summary>Colours kept as numbers by Windows.</summary>
    public static class ColourConversion
    {
        /// <summary>
        /// The colour whose four bytes stand in the number in memory order blue, green, red, alpha
        /// (0xAARRGGBB, as DwmGetColorizationColor gives it).
        /// </summary>
        public static Color UIntToColourBGRA(uint value)
        {
            return Color.FromArgb((int)((value >> 24) & 0xFF), (int)((value >> 16) & 0xFF), (int)((value >> 8) & 0xFF), (int)(value & 0xFF));
        }
    }
}
