namespace ElvoRio
{
    public partial struct BFRectangle
    {
        /// <summary>True when left, top, width and height each differ from the other's by at most delta.</summary>
        public bool IsEqualWithDelta(BFRectangle other, int delta)
        {
            return Math.Abs(X - other.X) <= delta && Math.Abs(Y - other.Y) <= delta
                && Math.Abs(Width - other.Width) <= delta && Math.Abs(Height - other.Height) <= delta;
        }
    }
}
