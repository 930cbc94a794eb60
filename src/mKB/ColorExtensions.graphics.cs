using System.Drawing;

namespace mKB
{
    public static partial class ColorExtensions
    {
        /// <summary>
        /// The colour that stands out most against this one: black on a light colour (luma above
        /// one half), white on a dark one. Alpha is kept.
        /// </summary>
        public static Color GetOppositeForeColorForColor(this Color colour)
            => colour.PK1() > 0.5m ? Color.FromArgb(colour.A, 0, 0, 0) : Color.FromArgb(colour.A, 255, 255, 255);
    }
}
