namespace ElvoRio
{
    /// <summary>
    /// Helpers that build the exceptions the web and display tools throw, and the marker
    /// attributes they put on their methods.
    /// </summary>
    public static partial class BFExceptionTools
    {
        /// <summary>
        /// The exception a failed web action is rethrown as: it names the address that failed and
        /// carries the original failure as its inner exception.
        /// </summary>
        public static Exception CreateActionInvalidException(string url, Exception innerException)
        {
            return new InvalidOperationException("The action on " + (url ?? "null") + " failed: " + (innerException?.Message ?? ""), innerException);
        }

        /// <summary>
        /// Marker attributes that tell how a method deals with exceptions.
        /// </summary>
        public static class Throw
        {
            /// <summary>
            /// The method catches (and logs) its own exceptions instead of throwing them to the caller.
            /// </summary>
            [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, Inherited = false)]
            public sealed class BFCatchAttribute : Attribute
            {
            }
        }
    }
}
