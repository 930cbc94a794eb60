using System.Drawing;

namespace mIj5
{
    public partial class gIjh
    {
        /// <summary>True when no bitmap is held (the image helpers' name for wIjp).</summary>
        public bool IsNull => wIjp();

        /// <summary>The wrapped bitmap, or null (the image helpers' name for aIji).</summary>
        public Bitmap? AsNullable() => aIji();
    }
}
