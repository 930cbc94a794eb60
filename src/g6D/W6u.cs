namespace g6D
{
    /// <summary>
    /// How text is laid out in its box for the Skia text drawing: horizontal and vertical
    /// alignment, line mode and reading direction.
    /// </summary>
    public partial class W6u
    {
        /// <summary>Alignment along one axis: start (left/top), centre or end (right/bottom).</summary>
        public enum UE3P
        {
            Near,
            Centre,
            Far,
        }

        /// <summary>One line (cut, or ended with an ellipsis) or several (wrapped, or ended with an ellipsis).</summary>
        public enum uE3b
        {
            SingleLine,
            SingleLineWithEllipsisEnd,
            MultilineWithEllipsisEnd,
            WrapTextIfNeeded,
        }

        private readonly UE3P horizontal;
        private readonly UE3P vertical;
        private readonly uE3b lineMode;
        private readonly bool rightToLeft;

        public W6u(UE3P horizontalAlignment, UE3P verticalAlignment, uE3b lineMode, bool rightToLeft)
        {
            FnLg.znLS.zY7Q();
            horizontal = horizontalAlignment;
            vertical = verticalAlignment;
            this.lineMode = lineMode;
            this.rightToLeft = rightToLeft;
        }

        /// <summary>The horizontal alignment.</summary>
        public UE3P F6R() => horizontal;

        /// <summary>The vertical alignment.</summary>
        public UE3P i6s() => vertical;

        /// <summary>The line mode.</summary>
        public uE3b z6O() => lineMode;

        /// <summary>True for right-to-left text.</summary>
        public bool c6h() => rightToLeft;

        /// <summary>True when the text is laid out on one line (either single-line mode).</summary>
        public bool u6i() => lineMode == uE3b.SingleLine || lineMode == uE3b.SingleLineWithEllipsisEnd;
    }
}
