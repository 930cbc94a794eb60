using System.Drawing;

namespace Q5d
{
    /// <summary>Icon checks.</summary>
    public static partial class h56
    {
        /// <summary>
        /// Whether the icon has been disposed: a disposed icon has no handle any more (reading it
        /// then throws or gives zero).
        /// </summary>
        public static bool IsDisposedBF(this Icon icon)
        {
            try
            {
                return icon.Handle == System.IntPtr.Zero;
            }
            catch (System.ObjectDisposedException)
            {
                return true;
            }
        }
    }
}
