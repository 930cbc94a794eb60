using System;

namespace wn4
{
    /// <summary>
    /// A service call that failed with a known status: UnW is the status, xnu the server's message
    /// (base64, as the reply carries it; "" when none).
    /// </summary>
    public partial class AnL : Exception
    {
        public readonly BFAPIResponseStatusEnum UnW;
        public readonly string xnu;
        public readonly string Details;
        public readonly bool LogOnly;

        public AnL(BFAPIResponseStatusEnum status, string messageBase64, string details, bool logOnly)
            : base(status.ToString())
        {
            UnW = status;
            xnu = messageBase64 ?? "";
            Details = details ?? "";
            LogOnly = logOnly;
        }
    }
}
