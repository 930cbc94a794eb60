namespace CIiv
{
    /// <summary>
    /// A rough clock: AIi3 holds the milliseconds since the program started, kept current by the
    /// startup object's rough timer thread, so code that only needs a coarse time reads it
    /// without asking the system.
    /// </summary>
    public partial struct vIiF
    {
        private static long current;

        /// <summary>Milliseconds since the program started, as the rough timer last set them.</summary>
        public static long AIi3
        {
            get => Interlocked.Read(ref current);
            set => Interlocked.Exchange(ref current, value);
        }
    }
}
