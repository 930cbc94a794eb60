/*
 * Static helpers for System.Drawing rectangles: orderings that delegate to wiC.RiD.CompareTo, and
 * edge setters that move one side while the opposite side stays put.
 */
using System.Drawing;

namespace GarneNix.Geometry {
    public abstract class RectangleHelper
    {
        // Rectangle Comparer
        public static int CompareRectangles(Rectangle a, Rectangle b) { return wiC.RiD.CompareTo(a, b); }

        // Tuple Comparer
        public static int CompareEntries(
            (uint, Rectangle, Rectangle) a,
            (uint, Rectangle, Rectangle) b)
        {
            // Orders by the third item, falling back to the second only when the third items are
            // equal; the uint item never affects order.
            if (!a.Item3.Equals(b.Item3))
            {
                return wiC.RiD.CompareTo(a.Item3, b.Item3);
            }
            else
            {
                return wiC.RiD.CompareTo(a.Item2, b.Item2);
            }
        }

        /// <summary>
        /// Keeps Right fixed. For example, X=10, Width=20 and b=4 give W=6, X=4, Width=26; returns
        /// false when b reaches Right or equals Left.
        /// </summary>
        public static bool SetLeft(ref Rectangle a, int b) { if (b < a.Right) { if (a.Left - b == 0) { return false; } else { int W; a.X -= W = a.Left - b; a.Width += W; return true; } } else { return false; } }
        public static bool SetRight(ref Rectangle a, int b) { if (b > a.Left) { if (a.Right - b == 0) { return false; } else { int W; a.Width -= W = a.Right - b; return true; } } else { return false; } }
        public static bool SetTop(ref Rectangle a, int b) { if (b < a.Bottom) { if (a.Top - b == 0) { return false; } else { int W; a.Y -= W = a.Top - b; a.Height += W; return true; } } else { return false; } }
        /// <summary>
        /// Keeps Top fixed and changes only Height, like SetRight does with Width.
        /// </summary>
        public static bool SetBottom(ref Rectangle a, int b) { if (b > a.Top) { if (a.Bottom - b == 0) { return false; } else { int W; a.Height -= W = a.Bottom - b; return true; } } else { return false; } }
    }
}
