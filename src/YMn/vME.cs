using System.Drawing;

namespace YMn
{
    /// <summary>
    /// Helpers for System.Drawing sizes.
    /// </summary>
    public static partial class vME
    {
        /// <summary>The size as the framework's Skia drawing code takes it.</summary>
        public static ElvoRio.BFSize NMc(this Size size)
        {
            return new ElvoRio.BFSize(size.Width, size.Height);
        }

        /// <summary>The size as text for logs: "widthxheight".</summary>
        public static string ToStringBF(Size size)
        {
            return size.Width + "x" + size.Height;
        }
    }
}
