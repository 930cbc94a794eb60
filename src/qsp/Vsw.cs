using System;

namespace qsp
{
    /// <summary>
    /// A friendly-message exception that also carries the input that failed, as bytes, with a
    /// note on what they are (the HTML of jSu.BSW, the XML of JsonUtil).
    /// </summary>
    public partial class Vsw : ElvoRio.Utf.Exception__WithFriendlyMessageForUser
    {
        /// <summary>The failed input.</summary>
        public byte[] InputBytes { get; }

        /// <summary>What InputBytes holds.</summary>
        public string DataDescription { get; }

        public Vsw(string message, string friendlyMessage, Exception? inner, string details, byte[] data, string dataDescription)
            : base(message, friendlyMessage, inner, details, null)
        {
            InputBytes = data ?? new byte[0];
            DataDescription = dataDescription ?? "";
        }
    }
}
