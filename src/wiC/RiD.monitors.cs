using System.Drawing;

namespace wiC
{
    public static partial class RiD
    {
        /// <summary>The rectangle turned a quarter: same top left corner, width and height swapped (a monitor rotated by 90 or 270 degrees).</summary>
        public static Rectangle Qi9(Rectangle rect)
        {
            return new Rectangle(rect.X, rect.Y, rect.Height, rect.Width);
        }
    }
}
