/*
 * Translates a ContentAlignment value into the two kinds of text alignment settings that WinForms
 * drawing uses: a StringFormat's line and horizontal alignment, and TextFormatFlags position bits.
 * Each method reads the vertical part from the row (top, middle, bottom) and the horizontal part
 * from the column (left, center, right), in two separate checks.
 */
namespace TKp
{
    using System.Drawing;
    using System.Windows.Forms;

    public static class ContentAlignmentExtensions
    {
        // ReSharper disable once BadParensSpaces
        public static void ApplyToStringFormat(this ContentAlignment alignment, ref StringFormat format)
        {
            // A value outside the nine named alignments matches no branch here or below, so the
            // format keeps whatever alignment it already had on that axis.
            if (alignment is ContentAlignment.TopLeft or ContentAlignment.TopCenter or ContentAlignment.TopRight)
                format.LineAlignment = StringAlignment.Near;
            else if (alignment is ContentAlignment.MiddleLeft or ContentAlignment.MiddleCenter or ContentAlignment.MiddleRight)
                format.LineAlignment = StringAlignment.Center;
            else if (alignment is ContentAlignment.BottomLeft or ContentAlignment.BottomCenter or ContentAlignment.BottomRight)
                format.LineAlignment = StringAlignment.Far;

            if (alignment is ContentAlignment.TopLeft or ContentAlignment.MiddleLeft or ContentAlignment.BottomLeft)
                format.Alignment = StringAlignment.Near;
            else if (alignment is ContentAlignment.TopCenter or ContentAlignment.MiddleCenter or ContentAlignment.BottomCenter)
                format.Alignment = StringAlignment.Center;
            else if (alignment is ContentAlignment.TopRight or ContentAlignment.MiddleRight or ContentAlignment.BottomRight)
                format.Alignment = StringAlignment.Far;
        }

        public static void ApplyToTextFormatFlags(this ContentAlignment alignment, ref TextFormatFlags flags)
        {
            // TextFormatFlags.Top and Left are zero, so OR-ing them in changes nothing. Clearing
            // the four nonzero position bits first is what makes a top or left alignment take
            // effect. For example, flags already holding Bottom | Right become top-left for
            // TopLeft. An unrecognised value likewise ends up top-left.
            flags &= ~(TextFormatFlags.Bottom | TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.HorizontalCenter);

            if (alignment is ContentAlignment.TopLeft or ContentAlignment.TopCenter or ContentAlignment.TopRight)
                flags |= TextFormatFlags.Top;
            else if (alignment is ContentAlignment.MiddleLeft or ContentAlignment.MiddleCenter or ContentAlignment.MiddleRight)
                flags |= TextFormatFlags.VerticalCenter;
            else if (alignment is ContentAlignment.BottomLeft or ContentAlignment.BottomCenter or ContentAlignment.BottomRight)
                flags |= TextFormatFlags.Bottom;

            if (alignment is ContentAlignment.BottomLeft or ContentAlignment.MiddleLeft or ContentAlignment.TopLeft)
                flags |= TextFormatFlags.Left;
            else if (alignment is ContentAlignment.BottomCenter or ContentAlignment.MiddleCenter or ContentAlignment.TopCenter)
                flags |= TextFormatFlags.HorizontalCenter;
            else if (alignment is ContentAlignment.BottomRight or ContentAlignment.MiddleRight or ContentAlignment.TopRight)
                flags |= TextFormatFlags.Right;
        }
    }
}
