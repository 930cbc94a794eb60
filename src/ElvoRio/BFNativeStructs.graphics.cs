/*
 * Declares the native POINT, with X then Y laid out sequentially. It is partial, so the forms file
 * adds its BFPoint conversion.
 */
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>The Windows POINT structure.</summary>
        [System.Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public partial struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }
    }
}
