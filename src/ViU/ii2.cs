using System.Drawing;

namespace ViU
{
    /// <summary>Helpers for System.Drawing points.</summary>
    public static partial class ii2
    {
        /// <summary>The point as text for logs: "x,y" (as YMn.vME writes a size).</summary>
        public static string ToStringBF(this Point point)
        {
            return point.X + "," + point.Y;
        }
    }
}
