using System.Drawing;
using System.Drawing.Imaging;

namespace mIj5
{
    /// <summary>
    /// A GDI+ bitmap together with whether this wrapper owns it. An owned bitmap is disposed with
    /// the wrapper; a borrowed one (a cached or shared image) is left alone. A wrapper may hold
    /// no bitmap at all.
    /// </summary>
    public partial class gIjh : IDisposable
    {
        private Bitmap bitmap;
        private bool ownsBitmap;

        /// <summary>An empty wrapper, holding no bitmap.</summary>
        public gIjh()
        {
        }

        /// <summary>Wraps the bitmap; disposeWithWrapper says whether the wrapper owns it.</summary>
        public gIjh(Bitmap bitmap, bool disposeWithWrapper)
        {
            this.bitmap = bitmap;
            ownsBitmap = disposeWithWrapper;
        }

        /// <summary>A new, transparent bitmap of the size and format, owned by the wrapper.</summary>
        public gIjh(int width, int height, PixelFormat format)
            : this(new Bitmap(width, height, format), true)
        {
        }

        /// <summary>The wrapped bitmap, or null.</summary>
        public Bitmap LIjm => bitmap;

        /// <summary>The wrapped bitmap, or null.</summary>
        public Bitmap aIji()
        {
            return bitmap;
        }

        /// <summary>True when a bitmap is held.</summary>
        public bool SIjV()
        {
            return bitmap != null;
        }

        /// <summary>True when no bitmap is held.</summary>
        public bool wIjp()
        {
            return bitmap == null;
        }

        /// <summary>True when no bitmap is held.</summary>
        public bool pIjo()
        {
            return bitmap == null;
        }

        public int Width => bitmap?.Width ?? 0;

        public int Height => bitmap?.Height ?? 0;

        public Size Size => bitmap?.Size ?? Size.Empty;

        public void Dispose()
        {
            if (ownsBitmap)
            {
                bitmap?.Dispose();
            }
            bitmap = null;
        }
    }
}
