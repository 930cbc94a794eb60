namespace mIj5
{
    public partial class gIjh
    {
        /// <summary>
        /// The bitmap in 32bpp ARGB, for drawing. A bitmap in another format is converted once and
        /// the wrapper keeps (and owns) the converted copy. Throws when no bitmap is held.
        /// </summary>
        public System.Drawing.Bitmap GetBitmapARGB32THROWS()
        {
            if (bitmap == null)
            {
                throw new Exception("The wrapper holds no bitmap.");
            }
            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                return bitmap;
            }
            System.Drawing.Bitmap converted = QIES.RIEU.GetBitmapFromBitmapARGB32THROWS(false, bitmap);
            if (ownsBitmap)
            {
                bitmap.Dispose();
            }
            bitmap = converted;
            ownsBitmap = true;
            return bitmap;
        }
    }
}
