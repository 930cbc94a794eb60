using SkiaSharp;

namespace VALLATRO
{
    public partial class KYu
    {
        /// <summary>Whether a plain Dispose releases the pixels (read by xY3, set by YYi).</summary>
        private bool f6c;

        /// <summary>
        /// A new image with the margins cut away, each shrunk by the buffer (a margin smaller than
        /// the buffer keeps all of it). Margins that leave nothing give the empty image.
        /// </summary>
        public KYu TrimTransparent(System.Windows.Forms.Padding margins, int buffer)
        {
            int left = Math.Max(0, margins.Left - buffer);
            int top = Math.Max(0, margins.Top - buffer);
            int right = Math.Max(0, margins.Right - buffer);
            int bottom = Math.Max(0, margins.Bottom - buffer);
            int width = Width - left - right;
            int height = Height - top - bottom;
            if (width <= 0 || height <= 0)
            {
                return dYC();
            }
            KYu image = FromNewBlankImage(width, height, f6c);
            using (rE3p canvas = image.zYN())
            {
                canvas.DrawBitmap(this, new ElvoRio.BFRectangle(0, 0, width, height), new ElvoRio.BFRectangle(left, top, width, height), false);
            }
            return image;
        }
    }
}
