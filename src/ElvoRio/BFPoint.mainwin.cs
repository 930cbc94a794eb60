namespace ElvoRio
{
    public partial struct BFPoint
    {
        /// <summary>The point of a mouse position (screen or client) given as a System.Drawing.Point.</summary>
        public static BFPoint FromMouse(Point point) => new BFPoint(point);
    }
}
