using System.Drawing;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>
        /// The size scaled, keeping its proportions, to fit inside maximumSize less padding on
        /// each side. A size that already fits keeps its size unless enlarge is set, which scales
        /// it up to fill the space. A result smaller than minimumSize on both sides is raised to
        /// it (still fitting, proportions kept) when enlarge is set. An empty size gives Size.Empty.
        /// </summary>
        public static Size GUi(Size size, Size minimumSize, Size maximumSize, int padding, bool enlarge)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                return Size.Empty;
            }
            decimal maxWidth = System.Math.Max(1, maximumSize.Width - padding * 2);
            decimal maxHeight = System.Math.Max(1, maximumSize.Height - padding * 2);
            decimal scale = System.Math.Min(maxWidth / size.Width, maxHeight / size.Height);
            if (!enlarge && scale > 1m)
            {
                scale = 1m;
            }
            var fitted = new Size(System.Math.Max(1, (int)(size.Width * scale)), System.Math.Max(1, (int)(size.Height * scale)));
            if (enlarge && minimumSize.Width > 0 && minimumSize.Height > 0 && fitted.Width < minimumSize.Width && fitted.Height < minimumSize.Height)
            {
                decimal raise = System.Math.Min((decimal)minimumSize.Width / fitted.Width, (decimal)minimumSize.Height / fitted.Height);
                fitted = new Size((int)(fitted.Width * raise), (int)(fitted.Height * raise));
            }
            return fitted;
        }
    }
}
