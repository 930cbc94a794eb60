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

        /// <summary>
        /// Where the next page loaded is scrolled to once it has loaded (Point.Empty: left at the
        /// top). The offset is used once and then cleared.
        /// </summary>
        private System.Drawing.Point savedScrollOffset;

        /// <summary>Keeps the offset the next loaded page is scrolled to (usually GetScrollOffsetAsync's, taken before a reload).</summary>
        public void SetSavedScrollOffset(System.Drawing.Point offset)
        {
            savedScrollOffset = offset;
        }

        /// <summary>
        /// How far the page shown is scrolled (x across, y down, in page pixels); Point.Empty when
        /// there is no page or the browser can't tell.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Drawing.Point> GetScrollOffsetAsync()
        {
            try
            {
                if (webView?.CoreWebView2 == null)
                {
                    return System.Drawing.Point.Empty;
                }
                // The script's result comes back as JSON: a quoted "x,y" string.
                string result = await webView.CoreWebView2.ExecuteScriptAsync("Math.round(window.scrollX) + ',' + Math.round(window.scrollY)");
                string[] parts = (result ?? "").Trim('"').Split(',');
                if (parts.Length == 2 && int.TryParse(parts[0], out int x) && int.TryParse(parts[1], out int y))
                {
                    return new System.Drawing.Point(x, y);
                }
                return System.Drawing.Point.Empty;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("gIaz.GetScrollOffsetAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                return System.Drawing.Point.Empty;
            }
        }

        /// <summary>
        /// Shows the HTML as the page; baseUrl, when given, is the address its relative links start
        /// from. With hide-when-loading on, the browser is hidden until the page has loaded.
        /// </summary>
        public System.Threading.Tasks.Task LoadHtmlAsync(string html, string baseUrl)
        {
            try
            {
                if (webView?.CoreWebView2 == null)
                {
                    throw new System.Exception("gIaz.LoadHtmlAsync: the browser is not ready");
                }
                if (hideWhenLoading)
                {
                    webView.Visible = false;
                }
                string page = html ?? "";
                if (!string.IsNullOrEmpty(baseUrl))
                {
                    page = "<base href=\"" + System.Net.WebUtility.HtmlEncode(baseUrl) + "\">" + page;
                }
                webView.CoreWebView2.NavigateToString(page);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("gIaz.LoadHtmlAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Scrolls the page just loaded to the saved offset, if one was kept, and clears it.</summary>
        private void ApplySavedScrollOffset()
        {
            System.Drawing.Point offset = savedScrollOffset;
            if (offset == System.Drawing.Point.Empty || webView?.CoreWebView2 == null)
            {
                return;
            }
            savedScrollOffset = System.Drawing.Point.Empty;
            _ = webView.CoreWebView2.ExecuteScriptAsync("window.scrollTo(" + offset.X + "," + offset.Y + ");");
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
