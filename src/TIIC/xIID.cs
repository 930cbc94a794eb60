/*
 * Holds how a text is placed in its rectangle (two alignments, wrapping, what '&' does,
 * right-to-left) and turns those settings into either TextRenderer flags or a GDI+ StringFormat,
 * so both drawing paths lay the text out alike. The parameterless constructor gives Near/Near,
 * SingleLine, no prefix handling and left-to-right. rII0 and oII7 change fields afterwards, while
 * the reading direction is fixed at construction. GetTextFormatFlags and GetStringFormat read the
 * fields at each call, so a change shows from the next call on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TIIC
{
    /// <summary>
    /// How a text is placed in its rectangle: horizontal and vertical alignment, wrapping, the
    /// hotkey prefix ('&amp;') and right-to-left reading. It gives the flags for TextRenderer and the
    /// StringFormat for Graphics.DrawString.
    /// </summary>
    public partial class xIID
    {
        /// <summary>Alignment on one axis.</summary>
        public enum NEmO
        {
            /// <summary>
            /// Near maps to Left or Top in the flags and to StringAlignment.Near in the format; Far
            /// maps to Right or Bottom and to StringAlignment.Far.
            /// </summary>
            Near = 0,
            Centre = 1,
            Far = 2
        }

        /// <summary>Wrapping of the text.</summary>
        public enum wEm7
        {
            /// <summary>
            /// Only WrapTextIfNeeded makes AllowReplaceEmptyLineWithSpace return false; both
            /// single-line modes return true.
            /// </summary>
            SingleLine = 0,
            SingleLineWithEllipsisEnd = 1,
            WrapTextIfNeeded = 2
        }

        /// <summary>What an '&amp;' in the text does.</summary>
        public enum cEmJ
        {
            /// <summary>Drawn as it is.</summary>
            None = 0,
            /// <summary>Underlines the next character.</summary>
            Show = 1,
            /// <summary>Hidden, the next character not underlined.</summary>
            Hide = 2
        }

        private NEmO horizontal;
        private NEmO vertical;
        private wEm7 wrap;
        private cEmJ hotkeyPrefix;
        /// <summary>
        /// Readonly, unlike the other fields: no method of the class can change the reading
        /// direction once it is constructed.
        /// </summary>
        private readonly bool rightToLeft;

        public xIID()
            : this(NEmO.Near, NEmO.Near, wEm7.SingleLine, cEmJ.None, false)
        {
        }

        public xIID(NEmO horizontal, NEmO vertical, wEm7 wrap, cEmJ hotkeyPrefix = cEmJ.None, bool rightToLeft = false)
        {
            this.horizontal = horizontal;
            this.vertical = vertical;
            this.wrap = wrap;
            this.hotkeyPrefix = hotkeyPrefix;
            this.rightToLeft = rightToLeft;
        }

        /// <summary>Takes both alignments from a control's ContentAlignment.</summary>
        public void rII0(ContentAlignment alignment)
        {
            // A value outside these nine cases matches no case and leaves both alignments as they
            // were.
            switch (alignment)
            {
                case ContentAlignment.TopLeft: horizontal = NEmO.Near; vertical = NEmO.Near; break;
                case ContentAlignment.TopCenter: horizontal = NEmO.Centre; vertical = NEmO.Near; break;
                case ContentAlignment.TopRight: horizontal = NEmO.Far; vertical = NEmO.Near; break;
                case ContentAlignment.MiddleLeft: horizontal = NEmO.Near; vertical = NEmO.Centre; break;
                case ContentAlignment.MiddleCenter: horizontal = NEmO.Centre; vertical = NEmO.Centre; break;
                case ContentAlignment.MiddleRight: horizontal = NEmO.Far; vertical = NEmO.Centre; break;
                case ContentAlignment.BottomLeft: horizontal = NEmO.Near; vertical = NEmO.Far; break;
                case ContentAlignment.BottomCenter: horizontal = NEmO.Centre; vertical = NEmO.Far; break;
                case ContentAlignment.BottomRight: horizontal = NEmO.Far; vertical = NEmO.Far; break;
            }
        }

        /// <summary>Sets the wrapping.</summary>
        public void oII7(wEm7 wrap)
        {
            this.wrap = wrap;
        }

        /// <summary>A single-line text has its line breaks drawn as spaces.</summary>
        public bool AllowReplaceEmptyLineWithSpace()
        {
            return wrap != wEm7.WrapTextIfNeeded;
        }

        public TextFormatFlags GetTextFormatFlags()
        {
            // NoPadding goes into every result, so TextRenderer adds no side padding and the text
            // starts at the rectangle's edge.
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            switch (horizontal)
            {
                case NEmO.Near: flags |= TextFormatFlags.Left; break;
                case NEmO.Centre: flags |= TextFormatFlags.HorizontalCenter; break;
                case NEmO.Far: flags |= TextFormatFlags.Right; break;
            }
            switch (vertical)
            {
                case NEmO.Near: flags |= TextFormatFlags.Top; break;
                case NEmO.Centre: flags |= TextFormatFlags.VerticalCenter; break;
                case NEmO.Far: flags |= TextFormatFlags.Bottom; break;
            }
            switch (wrap)
            {
                case wEm7.SingleLine: flags |= TextFormatFlags.SingleLine; break;
                case wEm7.SingleLineWithEllipsisEnd: flags |= TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis; break;
                case wEm7.WrapTextIfNeeded: flags |= TextFormatFlags.WordBreak; break;
            }
            // Show adds no flag because TextRenderer already underlines the character after '&'
            // when neither NoPrefix nor HidePrefix is set.
            switch (hotkeyPrefix)
            {
                case cEmJ.None: flags |= TextFormatFlags.NoPrefix; break;
                case cEmJ.Hide: flags |= TextFormatFlags.HidePrefix; break;
            }
            if (rightToLeft)
                flags |= TextFormatFlags.RightToLeft;
            return flags;
        }

        public StringFormat GetStringFormat()
        {
            // Each call makes a new StringFormat, which is IDisposable; the caller owns it and
            // must dispose it.
            StringFormat format = new StringFormat();
            format.Alignment = ToStringAlignment(horizontal);
            format.LineAlignment = ToStringAlignment(vertical);
            switch (wrap)
            {
                case wEm7.SingleLine:
                    // NoWrap keeps the text on one line, and StringTrimming.None means an overflow
                    // is cut off without an ellipsis.
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                    format.Trimming = StringTrimming.None;
                    break;
                case wEm7.SingleLineWithEllipsisEnd:
                    // Like SingleLine, but EllipsisCharacter ends an overflowing line with '…',
                    // which matches EndEllipsis in GetTextFormatFlags.
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    break;
                case wEm7.WrapTextIfNeeded:
                    // Wrapping is the StringFormat default, so no flag is added; Word trimming
                    // ends an overflowing last line at a word boundary.
                    format.Trimming = StringTrimming.Word;
                    break;
            }
            switch (hotkeyPrefix)
            {
                case cEmJ.None: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None; break;
                case cEmJ.Show: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show; break;
                case cEmJ.Hide: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide; break;
            }
            if (rightToLeft)
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            return format;
        }

        private static StringAlignment ToStringAlignment(NEmO alignment)
        {
            switch (alignment)
            {
                case NEmO.Centre: return StringAlignment.Center;
                case NEmO.Far: return StringAlignment.Far;
                // Covers Near and also any undefined value, so an unexpected alignment falls back
                // to Near rather than throwing.
                default: return StringAlignment.Near;
            }
        }
    }
}
