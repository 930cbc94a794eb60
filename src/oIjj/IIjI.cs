namespace oIjj
{
    /// <summary>
    /// Makes new identifiers.
    /// </summary>
    public abstract partial class IIjI
    {
        /// <summary>
        /// A new random Guid. With a time, its ticks take the first 8 bytes (highest first), so
        /// Guids made for later times compare as greater byte by byte.
        /// </summary>
        public static Guid sIjE(DateTime? time = null)
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            if (time.HasValue)
            {
                long ticks = time.Value.Ticks;
                for (int i = 0; i < 8; i++)
                {
                    bytes[i] = (byte)(ticks >> (56 - 8 * i));
                }
            }
            return new Guid(bytes);
        }
    }
}
