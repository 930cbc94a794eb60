namespace ViU
{
    public static partial class ii2
    {
        /// <summary>The System.Drawing point as the framework's BFPoint.</summary>
        public static ElvoRio.BFPoint xiS(System.Drawing.Point point)
        {
            return new ElvoRio.BFPoint(point);
        }
    }
}
