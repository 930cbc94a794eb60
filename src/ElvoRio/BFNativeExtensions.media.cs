namespace ElvoRio
{
    public static partial class BFNativeExtensions
    {
        /// <summary>The native size as a System.Drawing.Size (cx wide, cy high).</summary>
        public static System.Drawing.Size ToSize(this BFNativeStructs.SIZE size)
        {
            return new System.Drawing.Size(size.cx, size.cy);
        }
    }
}
