namespace BenefactorFactoryTools
{
    /// <summary>How GraphicsFactory lays text out in its rectangle: horizontal and vertical alignment and line mode.</summary>
    public class TextFormatting
    {
        /// <summary>Alignment on one axis: start (left/top), centre or end (right/bottom).</summary>
        public enum Alignment
        {
            Near,
            Centre,
            Far,
        }

        /// <summary>One line (clipped, unclipped, or cut with an ellipsis) or several, wrapped.</summary>
        public enum LineMode
        {
            SingleLine,
            SingleLineNoClipping,
            SingleLineWithEllipsisEnd,
            SingleLineWithEllipsisMiddle,
            MultiLine,
        }

        private readonly Alignment horizontal;
        private readonly Alignment vertical;
        private readonly LineMode lineMode;

        public TextFormatting(Alignment horizontalAlignment, Alignment verticalAlignment, LineMode lineMode)
        {
            horizontal = horizontalAlignment;
            vertical = verticalAlignment;
            this.lineMode = lineMode;
        }

        public Alignment GetHorizontalAlignment() => horizontal;

        public Alignment GetVerticalAlignment() => vertical;

        public LineMode GetLineMode() => lineMode;
    }
}
