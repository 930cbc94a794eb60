using System.Drawing;

namespace SWG
{
    /// <summary>
    /// Drawing aids of the Debug theme.
    /// </summary>
    public static partial class DWo
    {
        /// <summary>
        /// Outlines a layout rectangle (an image's or a text's bounds) so it can be checked by eye.
        /// </summary>
        public static void jWb(GIle.oIlp g, Rectangle rectangle)
        {
            g.DrawBorderInside(rectangle, 1, Color.Magenta);
        }
    }
}
