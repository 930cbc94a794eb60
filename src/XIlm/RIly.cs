using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace XIlm
{
    /// <summary>
    /// Sets up GDI+ drawing for what is about to be drawn.
    /// </summary>
    public static partial class RIly
    {
        /// <summary>
        /// What the drawing that follows is: lines and shapes, images or text, and whether it
        /// blends with what is there (SourceOver) or overwrites it, alpha included (SourceCopy).
        /// </summary>
        public enum LEms
        {
            LinesBlend,
            LinesOverwrite,
            ImagesBlend,
            ImagesOverwrite,
            TextBlendClearType,
            TextBlendAntiAliasGridFitNODOTUSE,
            TextBlendAntiAliasNoGridNODOTUSE,
        }

        /// <summary>Sets the graphics' compositing, smoothing, sampling and text modes for the mode.</summary>
        public static void SetupGraphics(Graphics g, LEms mode)
        {
            switch (mode)
            {
                case LEms.LinesBlend:
                case LEms.LinesOverwrite:
                    g.CompositingMode = mode == LEms.LinesBlend ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    break;
                case LEms.ImagesBlend:
                case LEms.ImagesOverwrite:
                    g.CompositingMode = mode == LEms.ImagesBlend ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    break;
                case LEms.TextBlendClearType:
                    g.CompositingMode = CompositingMode.SourceOver;
                    g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    break;
                case LEms.TextBlendAntiAliasGridFitNODOTUSE:
                    g.CompositingMode = CompositingMode.SourceOver;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    break;
                case LEms.TextBlendAntiAliasNoGridNODOTUSE:
                    g.CompositingMode = CompositingMode.SourceOver;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// A Graphics on the image, set up for the mode and cleared to the colour (Transparent
        /// gives a fully transparent image). The caller disposes it.
        /// </summary>
        public static Graphics zIlk(Image image, LEms mode, Color colourClear)
        {
            Graphics g = Graphics.FromImage(image);
            SetupGraphics(g, mode);
            g.Clear(colourClear);
            return g;
        }

        /// <summary>The sides of a rectangle that a border is drawn on.</summary>
        [Flags]
        public enum IEmK
        {
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
            All = Top | Bottom | Left | Right,
        }

        /// <summary>Fills the rectangle with the colour, blending it over what is there.</summary>
        public static void DrawFilledRectangle(Graphics g, Color colour, Rectangle rect)
        {
            using (var brush = new SolidBrush(colour))
            {
                g.FillRectangle(brush, rect);
            }
        }
    }
}
