namespace hIql
{
    /// <summary>
    /// The page host's members the settings window calls: the title of the page it shows, going to
    /// a page, and letting go of the browser and its panel.
    /// </summary>
    public partial class gIaz : System.IDisposable
    {
        /// <summary>The title of the page shown; "" when there is none.</summary>
        public string GetDocumentTitle() => webView?.CoreWebView2?.DocumentTitle ?? "";

        public System.Threading.Tasks.Task GoToURLAsync(string url)
        {
            LoadUrl(url);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Dispose()
        {
            try
            {
                webView?.Dispose();
                webView = null;
                addressTextBox?.Dispose();
                addressTextBox = null;
                hostPanel?.Dispose();
                hostPanel = null;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("gIaz.Dispose", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }
    }
}
