namespace NIix
{
    /// <summary>
    /// Switches for tracing the program's own plumbing.
    /// </summary>
    public static partial class WIi8
    {
        /// <summary>
        /// When set, a named lock that was made with logging writes each lock and release to the
        /// log. Off unless something sets it.
        /// </summary>
        public static bool eIio;
    }
}
