using SkiaSharp;
using Topten.RichTextKit;

namespace TmU
{
    /// <summary>
    /// A font for the Skia text drawing: family, size in pixels and style.
    /// </summary>
    public partial class Am2
    {
        /// <summary>Style flags, as System.Drawing's FontStyle has them.</summary>
        [Flags]
        public enum LEyd
        {
            Regular = 0,
            Bold = 1,
            Italic = 2,
            Underline = 4,
            Strikeout = 8,
        }

        private readonly string familyName;
        private readonly decimal sizePixels;
        private readonly LEyd style;

        public Am2(string familyName, decimal sizePixels, LEyd style)
        {
            FnLg.znLS.zY7Q();
            this.familyName = familyName;
            this.sizePixels = sizePixels;
            this.style = style;
        }

        /// <summary>The font family's name.</summary>
        public string UmF => familyName;

        /// <summary>The size in pixels.</summary>
        public decimal Nmv => sizePixels;

        /// <summary>
        /// The text style for this font in the colour, with the letter spacing, line height
        /// (a multiple of the normal one), direction and halo (a blurred outline; width 0 is none).
        /// </summary>
        public Style umS(SKColor colour, float letterSpacing, float lineHeightMultiplier, TextDirection direction, float haloBlur, float haloWidth, SKColor? haloColour)
        {
            var textStyle = new Style
            {
                FontFamily = familyName,
                FontSize = (float)sizePixels,
                FontWeight = (style & LEyd.Bold) != 0 ? 700 : 400,
                FontItalic = (style & LEyd.Italic) != 0,
                Underline = (style & LEyd.Underline) != 0 ? UnderlineStyle.Solid : UnderlineStyle.None,
                StrikeThrough = (style & LEyd.Strikeout) != 0 ? StrikeThroughStyle.Solid : StrikeThroughStyle.None,
                TextColor = colour,
                LetterSpacing = letterSpacing,
                LineHeight = lineHeightMultiplier,
                TextDirection = direction,
            };
            if (haloColour.HasValue && haloWidth > 0f)
            {
                textStyle.HaloColor = haloColour.Value;
                textStyle.HaloWidth = haloWidth;
                textStyle.HaloBlur = haloBlur;
            }
            return textStyle;
        }
    }
}
