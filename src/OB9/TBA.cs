using System;

namespace OB9
{
    /// <summary>
    /// A JSON text that did not parse: the text and the parser's error.
    /// </summary>
    public partial class TBA : Exception
    {
        /// <summary>The text that did not parse.</summary>
        public string Json { get; }

        public TBA(string json, Exception parseError)
            : base("The JSON text could not be parsed: " + (parseError?.Message ?? ""), parseError)
        {
            Json = json ?? "";
        }
    }
}
