namespace ElvoRio
{
    public partial struct BFPoint
    {
        /// <summary>The point as a System.Drawing.Point.</summary>
        public Point ToSystemDrawingPoint() => new Point(X, Y);
    }
}
