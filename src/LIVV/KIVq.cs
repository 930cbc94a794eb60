using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace LIVV
{
    /// <summary>
    /// A browser window (WebView2) that opens one address and tells its caller about every page
    /// it finishes loading: the address, the page title and the page's HTML. The OAuth sign-in
    /// of CalroRel reads its redirect from these calls and closes the window itself.
    /// </summary>
    public class KIVq : ValtaRel.ThemedForm
    {
        /// <summary>A page finished loading in the browser window.</summary>
        public delegate void nncy(KIVq browser, Uri uri, string documentTitle, string documentHTML);

        private readonly Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private readonly Guid engineId;
        private readonly string startUrl;
        private readonly nncy loadCompleteHandler;

        private KIVq(zIfU.BFData bfData, string title, Guid engineId, string url, bool isResizable, Point location, nncy loadCompleteHandler) : base(bfData, nameof(KIVq), false)
        {
            this.engineId = engineId;
            this.startUrl = url ?? "";
            this.loadCompleteHandler = loadCompleteHandler;

            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.SuspendLayout();
            this.webView.Dock = DockStyle.Fill;
            this.Controls.Add(this.webView);
            this.Size = Jd3.AppConstants.MinimumViableSize;
            this.Text = title ?? "";
            this.FormBorderStyle = isResizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            this.MaximizeBox = isResizable;
            // UndefinedPoint means no position was asked for, so the window is centred instead.
            if (location != Jd3.AppConstants.UndefinedPoint)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = location;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterParent;
            }
            this.Load += this.KIVq_Load;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Opens url in a browser window on the engine's own profile. Modal: blocks until the
        /// window closes and returns how it closed (owned by owner when that is a usable form).
        /// Otherwise the window is shown and None comes back at once.
        /// </summary>
        public static DialogResult ShowWebBrowser(zIfU.BFData bfData, ValtaRel.ThemedForm owner, string title, Guid engineId, string url, bool isModal, bool isResizable, Point location, nncy loadCompleteHandler)
        {
            KIVq browser = new KIVq(bfData, title, engineId, url, isResizable, location, loadCompleteHandler);
            if (!isModal)
            {
                browser.Show(owner);
                return DialogResult.None;
            }
            using (browser)
            {
                return ValtaRel.ThemedForm.CkZ(owner) ? browser.ShowDialog(owner) : browser.ShowDialog();
            }
        }

        private async void KIVq_Load(object sender, EventArgs e)
        {
            try
            {
                // Each engine keeps its cookies in its own folder, so one sign-in does not leak
                // into another.
                string userDataFolder = hIql.gIaz.GetEngineUserDataFolder(vpT, engineId);
                CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
                await webView.EnsureCoreWebView2Async(environment);
                webView.CoreWebView2.NavigationCompleted += this.CoreWebView2_NavigationCompleted;
                webView.CoreWebView2.Navigate(startUrl);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(startUrl, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private async void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                if (loadCompleteHandler == null || IsDisposed)
                {
                    return;
                }
                CoreWebView2 core = webView.CoreWebView2;
                // The script's result is the HTML as a JSON string.
                string json = await core.ExecuteScriptAsync("document.documentElement.outerHTML");
                string html = string.IsNullOrEmpty(json) || json == "null" ? "" : Newtonsoft.Json.JsonConvert.DeserializeObject<string>(json) ?? "";
                loadCompleteHandler(this, new Uri(core.Source), core.DocumentTitle ?? "", html);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(startUrl, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
