using System;

namespace aB0
{
    /// <summary>
    /// The exception the web client throws when a reply reports an error: the reply text, a
    /// detail, the HTTP error that caused it and optional context (as CBW.aB4, without a hint).
    /// </summary>
    public partial class jBC : CBW.aB4
    {
        public jBC(string message, string detail, Exception? innerException, string context, object? contextData)
            : base(message, detail, innerException, context, contextData, "")
        {
        }
    }
}
