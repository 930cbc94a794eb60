using System;
using System.Drawing;

namespace OIaj
{
    /// <summary>Rectangle helpers: move one edge and keep the opposite one; order monitors by where they lie.</summary>
    public static partial class iIaI
    {
        /// <summary>Moves the left edge to left; the right edge stays.</summary>
        public static void tIac(ref Rectangle rect, int left)
        {
            rect = Rectangle.FromLTRB(left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>Moves the right edge to right; the left edge stays.</summary>
        public static void XIaY(ref Rectangle rect, int right)
        {
            rect = Rectangle.FromLTRB(rect.Left, rect.Top, right, rect.Bottom);
        }

        /// <summary>Moves the top edge to top; the bottom edge stays.</summary>
        public static void EIa6(ref Rectangle rect, int top)
        {
            rect = Rectangle.FromLTRB(rect.Left, top, rect.Right, rect.Bottom);
        }

        /// <summary>Moves the bottom edge to bottom; the top edge stays.</summary>
        public static void JIad(ref Rectangle rect, int bottom)
        {
            rect = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, bottom);
        }

        /// <summary>
        /// Orders two monitors (id, bounds, bounds of the whole monitor a split belongs to) by
        /// place: whole monitors left to right, then top to bottom, so the splits of one monitor
        /// stay together; within one monitor top to bottom, then left to right; last by id. An
        /// empty whole-monitor bounds counts as the monitor's own bounds.
        /// </summary>
        public static int mIan(ValueTuple<uint, Rectangle, Rectangle> a, ValueTuple<uint, Rectangle, Rectangle> b)
        {
            Rectangle wholeA = a.Item3.IsEmpty ? a.Item2 : a.Item3;
            Rectangle wholeB = b.Item3.IsEmpty ? b.Item2 : b.Item3;
            int c = wholeA.X.CompareTo(wholeB.X);
            if (c != 0) return c;
            c = wholeA.Y.CompareTo(wholeB.Y);
            if (c != 0) return c;
            c = a.Item2.Y.CompareTo(b.Item2.Y);
            if (c != 0) return c;
            c = a.Item2.X.CompareTo(b.Item2.X);
            if (c != 0) return c;
            return a.Item1.CompareTo(b.Item1);
        }
    }
}
