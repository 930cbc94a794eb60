using System.Drawing;

namespace GIle
{
    /// <summary>
    /// Outlines drawn in the Debug theme (BFColourControlsThemeEnum.Debug), so that the bounds
    /// each control and text draw uses can be seen.
    /// </summary>
    public static partial class DebugDrawing
    {
        /// <summary>A 1-pixel magenta border just inside rect, blended over what is there.</summary>
        public static void DrawDebugRectangle(oIlp g, Rectangle rect)
        {
            g.DrawBorderInside(rect, 1, Color.FromArgb(160, 255, 0, 255), null, 0, System.Drawing.Drawing2D.DashStyle.Solid, false);
        }
    }
}
