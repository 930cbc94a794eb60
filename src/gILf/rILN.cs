namespace gILf
{
    /// <summary>
    /// The word-packing macros of window messages.
    /// </summary>
    public static partial class rILN
    {
        /// <summary>
        /// The signed low word of a message parameter: the x of a mouse message (GET_X_LPARAM).
        /// </summary>
        public static int BILe(System.IntPtr lParam)
        {
            return unchecked((short)(long)lParam);
        }

        /// <summary>
        /// The signed high word of a message parameter: the y of a mouse message (GET_Y_LPARAM).
        /// </summary>
        public static int YIL8(System.IntPtr lParam)
        {
            return unchecked((short)((long)lParam >> 16));
        }

        /// <summary>
        /// A message parameter made of a low and a high word (MAKELPARAM).
        /// </summary>
        public static System.IntPtr iILi(int low, int high)
        {
            return new System.IntPtr(unchecked((int)(((ushort)high << 16) | (ushort)low)));
        }
    
        /// <summary>
        /// A point as a mouse message's lParam: x in the low word, y in the high word.
        /// </summary>
        public static System.IntPtr kILM(System.Drawing.Point point)
        {
            return iILi(point.X, point.Y);
        }
    }
}
