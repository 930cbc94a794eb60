namespace mIj5
{
    public partial class gIjh
    {
        /// <summary>The bitmap held (LIjm).</summary>
        public Bitmap Bitmap => LIjm;
    }
}
