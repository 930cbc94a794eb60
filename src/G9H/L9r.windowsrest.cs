namespace G9H
{
    partial class L9r
    {
        /// <summary>
        /// The colour whose four bytes stand in the number in memory order red, green, blue, alpha
        /// (as Windows keeps a COLORREF with alpha in the registry: 0xAABBGGRR).
        /// </summary>
        public static System.Drawing.Color UIntToColourRGBA(uint value)
        {
            return System.Drawing.Color.FromArgb((int)((value >> 24) & 0xFF), (int)(value & 0xFF), (int)((value >> 8) & 0xFF), (int)((value >> 16) & 0xFF));
        }
    
        /// <summary>
        /// The same colour with its alpha replaced by the given one (for numbers stored without a
        /// usable alpha byte).
        /// </summary>
        public static System.Drawing.Color UIntToColourRGBA(uint value, byte alpha)
        {
            return System.Drawing.Color.FromArgb(alpha, UIntToColourRGBA(value));
        }
    }
}
