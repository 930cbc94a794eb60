using System.Drawing;
using SkiaSharp;

namespace U6d
{
    public static partial class d66
    {
        /// <summary>The same colour as System.Drawing takes it.</summary>
        public static Color h62(this SKColor colour)
        {
            return Color.FromArgb(colour.Alpha, colour.Red, colour.Green, colour.Blue);
        }
    }
}
