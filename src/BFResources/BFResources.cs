using System.Drawing;
using System.Drawing.Imaging;

namespace BFResources
{
    /// <summary>
    /// The framework's built-in pictures. Their art is not part of the sources, so each is a
    /// blank (transparent) placeholder of its size, made once and shared: callers must not
    /// dispose them.
    /// </summary>
    public static partial class BFResources
    {
        private static readonly Lazy<Bitmap> debug = new Lazy<Bitmap>(() => Blank(16, 16));
        private static readonly Lazy<Bitmap> blank16 = new Lazy<Bitmap>(() => Blank(16, 16));
        private static readonly Lazy<Bitmap> blank24 = new Lazy<Bitmap>(() => Blank(24, 24));
        private static readonly Lazy<Bitmap> blank32 = new Lazy<Bitmap>(() => Blank(32, 32));
        private static readonly Lazy<Bitmap> loading200 = new Lazy<Bitmap>(() => Blank(200, 200));
        private static readonly Lazy<Bitmap> loading96 = new Lazy<Bitmap>(() => Blank(96, 96));

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        /// <summary>Shown where an image failed to render.</summary>
        public static Bitmap DEBUG => debug.Value;

        public static Bitmap Blank16 => blank16.Value;

        public static Bitmap Blank24 => blank24.Value;

        public static Bitmap Blank32 => blank32.Value;

        public static Bitmap BFPictureBoxAnimated_Loading_200x200 => loading200.Value;

        public static Bitmap BFPictureBoxAnimated_Loading_96x96 => loading96.Value;
    }
}
