/*
 * Extension helpers on System.Drawing.Color. They build copies with one channel replaced, compare
 * colours by channel or by packed ARGB value, invert colours, and compute weighted brightness.
 * Other members convert through the tus type or hand the work to other helpers.
 */
namespace mKB
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using tus = DirectNStructure.Colour.RgbColour;

    public static partial class ColorExtensions
    {
        public static string ToColourText(this Color colour)
            => tus.FromColor(colour).Hex;

        public static tus kKO(this Color colour)
            => tus.FromColor(colour);

        /// <summary>
        /// Set the alpha value on a colour
        /// </summary>
        public static Color gK7(this Color targetColour, byte alpha)
            => Color.FromArgb(alpha, targetColour.R, targetColour.G, targetColour.B);

        public static Color WithRed(this Color colour, byte red)
            => Color.FromArgb(colour.A, red, colour.G, colour.B);

        public static Color WithGreen(this Color colour, byte green)
            => Color.FromArgb(colour.A, colour.R, green, colour.B);

        public static Color WithBlue(this Color colour, byte blue)
            => Color.FromArgb(colour.A, colour.R, colour.G, blue);

        /// <summary>
        /// Uses strict less-than on each of R, G and B, and ignores alpha. With tolerance 5, a red
        /// difference of 4 passes but 5 fails, and tolerance 0 never matches.
        /// </summary>
        public static bool IsSimilarTo(this Color colour, Color other, byte tolerance)
            => Math.Abs(colour.R - other.R) < tolerance && Math.Abs(colour.G - other.G) < tolerance && Math.Abs(colour.B - other.B) < tolerance;

        public static string ToColourString(this Color colour)
            => tus.FromColor(colour).Hex;

        public static string ToStringBF(this Color colour)
            => Wma.tme.ymz(colour);

        /// <summary>
        /// ToArgb is a signed int with alpha in the top byte. Any colour with alpha 128 or more is
        /// therefore negative and sorts before more transparent ones.
        /// </summary>
        public static int CompareTo(this Color colour, Color other)
            => colour.ToArgb().CompareTo(other.ToArgb());

        /// <summary>
        /// Compares only the channel bytes, so Color.Red and Color.FromArgb(255, 0, 0) match here,
        /// although Color's == also compares names.
        /// </summary>
        [SuppressMessage("BFT", "BF039:Operator overloads", Justification = "Only to be used in defrag")]
        public static bool IsSameColour(this Color colour, Color other, bool compareAlpha = true)
        {
            if (compareAlpha)
                return colour.R == other.R && colour.A == other.A && colour.G == other.G && colour.B == other.B;
            else
                return colour.R == other.R && colour.G == other.G && colour.B == other.B;
        }

        public static Color IKZ(this Color colour, decimal amount, bool flag)
            => EW2.WWT.oWv(colour, Color.White, amount, flag);

        public static Color QKy(this Color colour, decimal amount, bool flag)
            => EW2.WWT.oWv(colour, Color.Black, amount, flag);

        /// <summary>
        /// XOR with 0x00FFFFFF flips R, G and B and keeps alpha, so (255, 10, 20, 30) becomes (255,
        /// 245, 235, 225).
        /// </summary>
        public static Color Invert(this Color colour)
            => Color.FromArgb(colour.ToArgb() ^ 0x00FFFFFF);

        /// <summary>
        /// The weights sum to 1, so the result runs from 0 for black to 1 for white. The raw bytes
        /// are weighted without gamma linearisation.
        /// </summary>
        public static decimal RelativeLuminance(this Color colour)
            => (0.2126m * colour.R + 0.7152m * colour.G + 0.0722m * colour.B) / 255.0m;

        /// <summary>
        /// Uses a second weighting that also sums to 1. For example, mid grey 128 gives 128/255,
        /// about 0.502.
        /// </summary>
        public static decimal PK1(this Color colour)
            => (0.299m * colour.R + 0.587m * colour.G + 0.114m * colour.B) / 255.0m;
    }
}
