namespace mIj5
{
    public partial class gIjh
    {
        /// <summary>True when no bitmap is held (the icon loaders' name for wIjp).</summary>
        public bool IsEmpty() => wIjp();

        /// <summary>True when a bitmap is held (the icon loaders' name for SIjV).</summary>
        public bool HasBitmap() => SIjV();

        /// <summary>
        /// A wrapper that owns its own copy of the bitmap, so the copy and this wrapper can be
        /// disposed apart (the icon cache keeps one and hands out the other). An empty wrapper
        /// gives an empty one.
        /// </summary>
        public gIjh Clone()
        {
            if (bitmap == null)
            {
                return new gIjh();
            }
            return new gIjh((System.Drawing.Bitmap)bitmap.Clone(), true);
        }
    }
}
