using System;

namespace ElvoRio.Utf
{
    /// <summary>
    /// An exception whose message can be shown to the user as it is.
    /// </summary>
    public class Exception__WithFriendlyMessageForUser : Exception
    {
        public string FriendlyMessage { get; private set; }
        public string WebExceptionResponseStreamString { get; }

        public Exception__WithFriendlyMessageForUser(string message, string friendlyMessage, Exception? inner, string details, object? tag) : base(message, inner)
        {
            FriendlyMessage = string.IsNullOrEmpty(friendlyMessage) ? message : friendlyMessage;
            WebExceptionResponseStreamString = inner is System.Net.WebException ? Melvorix.WebErrors.ReadWebExceptionResponseStreamString(inner) : "";
        }

        /// <summary>
        /// Adds the server's reply to the friendly message.
        /// </summary>
        public void ApplyResponseDetails(string response)
        {
            if (!string.IsNullOrWhiteSpace(response))
            {
                FriendlyMessage = FriendlyMessage + Environment.NewLine + response.Trim();
            }
        }
    }
}
