/*
 * Converts between System.Drawing font styles and TmU.Am2.LEyd style flags, and builds a TmU.Am2
 * from a Font. Each style converter ORs in one flag for each of Bold, Italic, Strikeout and
 * Underline that is set, and drops any other bits; ToTextFont reuses ToTextStyle.
 */
using System.Drawing;

namespace GarneNix.Helpers {
    public static class FontStyleExtensions
    {
        [zcq.Gca]
        public static TmU.Am2.LEyd ToTextStyle(this FontStyle style)
        {
            TmU.Am2.LEyd result = TmU.Am2.LEyd.Regular;
            if (style.HasFlag(FontStyle.Bold))
            {
                result |= TmU.Am2.LEyd.Bold;
            }
            if (style.HasFlag(FontStyle.Italic))
            {
                result |= TmU.Am2.LEyd.Italic;
            }
            if (style.HasFlag(FontStyle.Strikeout))
            {
                result |= TmU.Am2.LEyd.Strikeout;
            }
            if (style.HasFlag(FontStyle.Underline))
            {
                result |= TmU.Am2.LEyd.Underline;
            }
            return result;
        }

        [zcq.Gca]
        public static FontStyle ToFontStyle(this TmU.Am2.LEyd style)
        {
            // FontStyle.Regular is zero, so the result holds only the flags added below; for
            // example, Bold|Underline in gives Bold|Underline out.
            FontStyle result = FontStyle.Regular;
            if (style.HasFlag(TmU.Am2.LEyd.Bold))
            {
                result |= FontStyle.Bold;
            }
            if (style.HasFlag(TmU.Am2.LEyd.Italic))
            {
                result |= FontStyle.Italic;
            }
            if (style.HasFlag(TmU.Am2.LEyd.Strikeout))
            {
                result |= FontStyle.Strikeout;
            }
            if (style.HasFlag(TmU.Am2.LEyd.Underline))
            {
                result |= FontStyle.Underline;
            }
            return result;
        }

        [zcq.Gca]
        public static TmU.Am2 ToTextFont(this Font font)
        {
            // The size comes from WmB.zms.GetFontSizePixelsAsDecimal, not font.Size, whose unit
            // depends on the Font's GraphicsUnit.
            return new TmU.Am2(font.FontFamily.Name, 
                WmB.zms.GetFontSizePixelsAsDecimal(font),
                ToTextStyle(font.Style));
        }
    }
}
