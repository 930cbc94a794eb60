namespace dIWx
{
    public partial class vIW8
    {
        /// <summary>The window's width, from the bounds it keeps (GetStoredBounds).</summary>
        public int Width => GetStoredBounds().Width;

        /// <summary>The window's height, from the bounds it keeps (GetStoredBounds).</summary>
        public int Height => GetStoredBounds().Height;
    }
}
