using System;

namespace CBW
{
    /// <summary>
    /// The exception the framework throws for a failed lookup or operation: the message and the
    /// exception that caused it.
    /// </summary>
    public partial class aB4 : Exception
    {
        public aB4(string message, string detail, Exception? innerException, string context, object? contextData, string hint)
            : base(message, innerException)
        {
        }
    }
}
