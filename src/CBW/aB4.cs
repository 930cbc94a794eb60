using System;

namespace CBW
{
    /// <summary>
    /// The exception the framework throws for a failed lookup or operation: the message, an
    /// optional detail text, the exception that caused it, and optional context.
    /// </summary>
    public partial class aB4 : Exception
    {
        public string Detail { get; }
        public string Context { get; }
        public object? ContextData { get; }
        public string Hint { get; }

        public aB4(string message, string detail, Exception? innerException, string context, object? contextData, string hint)
            : base(message, innerException)
        {
            Detail = detail ?? "";
            Context = context ?? "";
            ContextData = contextData;
            Hint = hint ?? "";
        }
    }
}
