using System;

namespace qsp
{
    /// <summary>
    /// A friendly-message exception for input that failed to convert (the HTML of jSu.BSW, the
    /// XML of JsonUtil).
    /// </summary>
    public partial class Vsw : ElvoRio.Utf.Exception__WithFriendlyMessageForUser
    {
        public Vsw(string message, string friendlyMessage, Exception? inner, string details, byte[] data, string dataDescription)
            : base(message, friendlyMessage, inner, details, null)
        {
        }
    }
}
