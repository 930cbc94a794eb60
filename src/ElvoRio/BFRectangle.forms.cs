namespace ElvoRio
{
    public partial struct BFRectangle
    {
        /// <summary>
        /// The share of this rectangle's area that lies inside the other one: 1 when fully inside,
        /// 0 when apart (or when this rectangle has no area).
        /// </summary>
        public decimal IntersectsWithPercent(BFRectangle other)
        {
            long area = (long)Width * Height;
            if (area <= 0 || !IntersectsWith(other))
            {
                return decimal.Zero;
            }
            long width = System.Math.Min(Right, other.Right) - System.Math.Max(X, other.X);
            long height = System.Math.Min(Bottom, other.Bottom) - System.Math.Max(Y, other.Y);
            return (decimal)(width * height) / area;
        }

        /// <summary>The rectangle as a System.Drawing.Rectangle.</summary>
        public System.Drawing.Rectangle ToSystemDrawingRectangle() => new System.Drawing.Rectangle(X, Y, Width, Height);

        /// <summary>Whether the point lies inside (Contains for its X and Y).</summary>
        public bool Contains(BFPoint point) => Contains(point.X, point.Y);

        /// <summary>Whether the mouse cursor (screen coordinates) lies inside this screen rectangle.</summary>
        public bool ContainsMouseCursor() => Contains(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
    }
}
