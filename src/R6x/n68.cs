using System.Drawing;

namespace R6x
{
    /// <summary>
    /// Gathers rectangles into the one rectangle that bounds them all (the whole desktop from the
    /// monitors). With none processed, every result is empty.
    /// </summary>
    public partial class n68
    {
        private bool any;
        private int left, top, right, bottom;

        /// <summary>Widens the bounds so that they take in the rectangle.</summary>
        public void Process(Rectangle rect)
        {
            if (!any)
            {
                left = rect.Left; top = rect.Top; right = rect.Right; bottom = rect.Bottom;
                any = true;
                return;
            }
            if (rect.Left < left) left = rect.Left;
            if (rect.Top < top) top = rect.Top;
            if (rect.Right > right) right = rect.Right;
            if (rect.Bottom > bottom) bottom = rect.Bottom;
        }

        /// <summary>The top left corner of the bounds.</summary>
        public Point G6o()
        {
            return any ? new Point(left, top) : Point.Empty;
        }

        /// <summary>The bottom right corner of the bounds (Right, Bottom).</summary>
        public Point E6P()
        {
            return any ? new Point(right, bottom) : Point.Empty;
        }

        /// <summary>The rectangle that bounds every rectangle processed.</summary>
        public Rectangle Bounds
        {
            get { return any ? Rectangle.FromLTRB(left, top, right, bottom) : Rectangle.Empty; }
        }
    }
}
