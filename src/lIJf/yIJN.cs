using System.Runtime.InteropServices;

namespace lIJf
{
    /// <summary>
    /// COM object lifetime.
    /// </summary>
    public static partial class yIJN
    {
        /// <summary>
        /// Releases a COM object now rather than at the next garbage collection; anything that is
        /// no COM object (or null) is left alone.
        /// </summary>
        public static void fIJs(object? value)
        {
            if (value != null && Marshal.IsComObject(value))
            {
                Marshal.ReleaseComObject(value);
            }
        }
    }
}
