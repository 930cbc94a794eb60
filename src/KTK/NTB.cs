namespace KTK
{
    /// <summary>
    /// Reads of the work-area reservations that docked windows keep in their window properties
    /// (a width in pixels per monitor edge; a window property that is not set reads as 0).
    /// </summary>
    public static partial class NTB
    {
        /// <summary>The reservation a stored value stands for: its pixels, none (0) for a value below 0.</summary>
        public static int bT7(int storedValue)
        {
            return storedValue < 0 ? 0 : storedValue;
        }

        /// <summary>True when the reservation is empty (0 pixels), so the edge keeps its area.</summary>
        public static bool ETy(int reservation)
        {
            return reservation == 0;
        }
    }
}
