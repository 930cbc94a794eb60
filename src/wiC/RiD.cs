using System.Drawing;

namespace wiC
{
    /// <summary>
    /// Helpers for System.Drawing rectangles.
    /// </summary>
    public static partial class RiD
    {
        /// <summary>
        /// Orders rectangles top to bottom, then left to right, then by width and height.
        /// </summary>
        public static int CompareTo(Rectangle a, Rectangle b)
        {
            int result = a.Y.CompareTo(b.Y);
            if (result == 0)
            {
                result = a.X.CompareTo(b.X);
            }
            if (result == 0)
            {
                result = a.Width.CompareTo(b.Width);
            }
            if (result == 0)
            {
                result = a.Height.CompareTo(b.Height);
            }
            return result;
        }

        /// <summary>True when the point lies inside the rectangle (right and bottom edges excluded).</summary>
        public static bool Contains(Rectangle rectangle, Point point)
        {
            return rectangle.Contains(point);
        }

        /// <summary>The rectangle as the framework's Skia drawing code takes it.</summary>
        public static ElvoRio.BFRectangle Dis(Rectangle rectangle)
        {
            return new ElvoRio.BFRectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        /// <summary>Half the width: the centre's offset from the left edge.</summary>
        public static int tiB(Rectangle rectangle)
        {
            return rectangle.Width / 2;
        }

        /// <summary>Half the height: the centre's offset from the top edge.</summary>
        public static int hiK(Rectangle rectangle)
        {
            return rectangle.Height / 2;
        }

        /// <summary>The area, in pixels, that the two rectangles share; 0 when they don't meet.</summary>
        public static int PiO(Rectangle a, Rectangle b)
        {
            Rectangle shared = Rectangle.Intersect(a, b);
            return shared.Width * shared.Height;
        }

        /// <summary>The rectangle as text for logs: "x,y widthxheight".</summary>
        public static string ToStringBF(Rectangle rectangle)
        {
            return rectangle.X + "," + rectangle.Y + " " + rectangle.Width + "x" + rectangle.Height;
        }
    }
}
