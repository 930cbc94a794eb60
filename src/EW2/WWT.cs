using System.Drawing;

namespace EW2
{
    /// <summary>
    /// Colour mixing.
    /// </summary>
    public static partial class WWT
    {
        /// <summary>
        /// The colour moved towards the target by the amount, channel by channel (alpha too): 0
        /// keeps the colour, 1 gives the target. With amountIsPercent the amount runs from 0 to
        /// 100 instead. Amounts outside the range are clamped.
        /// </summary>
        public static Color oWv(Color colour, Color target, decimal amount, bool amountIsPercent)
        {
            decimal fraction = amountIsPercent ? amount / 100m : amount;
            fraction = Math.Max(0m, Math.Min(1m, fraction));
            return Color.FromArgb(
                Mix(colour.A, target.A, fraction),
                Mix(colour.R, target.R, fraction),
                Mix(colour.G, target.G, fraction),
                Mix(colour.B, target.B, fraction));
        }

        private static int Mix(int from, int to, decimal fraction)
        {
            return (int)Math.Round(from + (to - from) * fraction, 0, MidpointRounding.AwayFromZero);
        }
    }
}
