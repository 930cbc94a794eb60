namespace VALLATRO
{
    public partial class KYu
    {
        /// <summary>The point of a rectangle that a rotated drawing turns about.</summary>
        public enum PE3w
        {
            Centre,
        }

        /// <summary>Which sides of a rectangle a border is drawn on.</summary>
        [System.Flags]
        public enum XE3k
        {
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
            All = Top | Bottom | Left | Right,
        }

        /// <summary>The direction an arrow (triangle) points.</summary>
        public enum tE31
        {
            Up,
            Down,
            Left,
            Right,
        }

        /// <summary>
        /// The transparent margins of an image, filled side by side by the measuring steps of
        /// GetBitmapPadding.
        /// </summary>
        private struct bc
        {
            public System.Windows.Forms.Padding padding;
        }
    }
}
