namespace ElvoRio
{
    public static partial class WBF1
    {
        /// <summary>
        /// The client id under which EdgeUpdate registers the WebView2 runtime
        /// (…\EdgeUpdate\Clients\{id}, value "pv" holds the installed version).
        /// </summary>
        public const string webviewClsid = "{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
    }
}
