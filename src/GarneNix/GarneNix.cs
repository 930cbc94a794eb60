/*
 * Hosts a WebView2 browser control in a panel and runs HTML and scripts through it.
 * RunHtmlAndGetResultAsync packs the HTML, script and timeout into a context, starts its timer,
 * and passes the context's RunScript to RunHeadlessAsync. RunHeadlessAsync either starts a new STA
 * background thread and blocks on Join, or awaits the context directly when the calling thread is
 * already STA. ExecuteScriptAsync and ScrollToXYAsync need InitializeWebViewAsync to have set
 * webView first; otherwise they log and do nothing useful. Errors are logged through GlobalTools
 * and then become false, an empty string, a DiagnosticException or nothing at all.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace hIql
{
    public partial class gIaz : IDisposable
    {
        /// <summary>
        /// Returns false when an exception is caught here or when the STA thread's context reports
        /// failure. It returns true when the current-thread path finishes without throwing.
        /// </summary>
        public async static Task<bool> RunHeadlessAsync(Guid engineId, string htmlForLogging, string reason, MethodRunHeadlessAsync methodRunHeadlessAsync)
        {
            RunHeadlessContext context = new RunHeadlessContext();
            context.engineId = engineId;
            context.methodRunHeadlessAsync = methodRunHeadlessAsync;
            context.reason = reason;
            context.htmlForLogging = htmlForLogging;
            try
            {
                GlobalTools.WriteAllLogLines("GarneNix.RunHeadlessAsync" + context.reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, logSimpleLineByThisClassesLLFailure: true, logSimpleLineByParentFailure: true, "GarneNix_822_1", "GarneNix_822_2");
                // CurrentDispatcher belongs to the calling thread, so this tests the caller's own
                // apartment state. WebView2 controls must run on an STA thread.
                if (System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread.GetApartmentState() != ApartmentState.STA)
                {
                    Thread engineThread = new Thread(context.RunOnStaThread);
                    engineThread.SetApartmentState(ApartmentState.STA);
                    // As a background thread it does not keep the process alive if the app exits
                    // during the run.
                    engineThread.IsBackground = true;
                    engineThread.Name = $"L11UI / ID:22341";
                    engineThread.Start();
                    // Join blocks the caller until RunOnStaThread finishes. On this path the
                    // awaiting caller gets no asynchrony.
                    engineThread.Join();
                    // Failures inside RunOnStaThread do not reach this method's catch; it logs them
                    // and marks the context failed.
                    return !context.failed;
                }

                // Already on STA, the context runs here. Any exception it throws reaches the catch
                // below and becomes false.
                await context.RunOnCurrentThreadAsync();
                return true;
            }
            catch (Exception ex)
            {
                GlobalTools.WriteAllLogLines($"GarneNix.RunHeadlessAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, logSimpleLineByThisClassesLLFailure: true, logSimpleLineByParentFailure: true, "GarneNix_842_1", "GarneNix_842_2");
                return false;
            }
        }

        public async static Task RunHtmlAndGetResultAsync(Guid engineId, string html, string jsCodeToRun, TimeoutSetting timeout, MethodRunHtmlAndGetResultAsync methodRunHtmlAndGetResultAsync)
        {
            RunHtmlContext context = new RunHtmlContext();
            context.html = html;
            context.timeout = timeout;
            context.jsCodeToRun = jsCodeToRun;
            context.methodRunHtmlAndGetResultAsync = methodRunHtmlAndGetResultAsync;
            try
            {
                // Started before RunHeadlessAsync, so the measured time includes any thread
                // start-up as well as the run itself.
                context.timer = new Stopwatch2(abStartTimerNow: true, "");
                // A false from RunHeadlessAsync (its failure, logged there) is thrown, so the catch
                // below reports it as it does an exception.
                if (!await RunHeadlessAsync(engineId, context.html, "JS: " + context.jsCodeToRun, context.RunScript))
                {
                    throw new Exception("GarneNix1/RunHeadlessAsync");
                }
            }
            catch (Exception ex)
            {
                GlobalTools.WriteAllLogLines("GarneNix.RunHtmlAndGetResultAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, logSimpleLineByThisClassesLLFailure: true, logSimpleLineByParentFailure: true, "GarneNix_1010_1", "GarneNix_1010_2");
                // Always rethrows. Callers see a DiagnosticException carrying the script and the
                // HTML as UTF-8 bytes, whether the failure came as an exception or as a false.
                throw new DiagnosticException("FetchHashMapsOccured.FetchJSON", "JS: " + context.jsCodeToRun, ex, "GarneNix.RunHeadlessAsync", Encoding.UTF8.GetBytes(context.html), "");
            }
        }

        /// <summary>
        /// Returns an empty string on any failure, so callers cannot tell an empty result from an
        /// error.
        /// </summary>
        public async Task<string> ExecuteScriptAsync(string script)
        {
            string result;
            try
            {
                if (webView == null)
                {
                    throw new Exception("GarneNix1/RunHeadlessAsync");
                }

                if (webView?.CoreWebView2 == null)
                {
                    throw new Exception("GarneNix1/RunHeadlessAsync");
                }

                // CoreWebView2 returns the script result as JSON. Regex.Unescape turns escapes
                // into characters, and string results keep their quotes. For example, the JSON
                // "a\nb" becomes a quoted string with a real newline. An invalid escape makes
                // Unescape throw, which leads to the empty result.
                result = Regex.Unescape(await webView.CoreWebView2.ExecuteScriptAsync(script));
            }
            catch (Exception ex)
            {
                GlobalTools.WriteAllLogLines("GarneNix.ExecuteScriptAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, logSimpleLineByThisClassesLLFailure: true, logSimpleLineByParentFailure: true, "GarneNix_1120_1", "GarneNix_1120_2");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Failures are only logged and never reach the caller, so a missed scroll is silent.
        /// </summary>
        public async Task ScrollToXYAsync(Point point)
        {
            try
            {
                if (webView == null)
                {
                    throw new Exception("GarneNix1/RunHeadlessAsync");
                }

                if (webView?.CoreWebView2 == null)
                {
                    throw new Exception("GarneNix1/RunHeadlessAsync");
                }

                // Point(0, 500) produces the script window.scrollTo(0,500).
                await webView.CoreWebView2.ExecuteScriptAsync($"window.scrollTo({point.X.ToString(provider: null)},{point.Y.ToString(provider: null)})");
            }
            catch (Exception ex)
            {
                GlobalTools.WriteAllLogLines("GarneNix.ScrollToXYAsync", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, logSimpleLineByThisClassesLLFailure: true, logSimpleLineByParentFailure: true, "GarneNix_1164_1", "GarneNix_1164_2");
            }
        }

        /// <summary>
        /// Builds a 400x200 panel and then the web view, nesting the view and an optional address
        /// bar inside it. Nothing is caught here, so a creation failure or a null CoreWebView2
        /// propagates to the caller.
        /// </summary>
        public async Task InitializeWebViewAsync(Guid engineId,
            bool showAddressBar = true,
            ScreenInfo monitorTargetForScaling = null)
        {
            hostPanel = new HostPanel();
            hostPanel.Bounds = new System.Drawing.Rectangle(0, 0, 400, 200);

            hostPanel.BackColorOVERRIDE = System.Drawing.Color.Black;
            hostPanel.ParentChanged += OnParentSet;

            webView = await CreateWebView2AsyncDONOTUSE_THROWS(WindowTools.GetParentWindow(), engineId);

            // Handlers are attached straight after creation, so they are in place before any
            // navigation.
            webView.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
            webView.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
            webView.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
            webView.CoreWebView2.WindowCloseRequested += CoreWebView2_WindowCloseRequested;
            webView.CoreWebView2.ClientCertificateRequested += CoreWebView2_ClientCertificateRequested;
            webView.CoreWebView2.ContextMenuRequested += CoreWebView2_ContextMenuRequested;
            webView.CoreWebView2.SourceChanged += CoreWebView2_SourceChanged;
            webView.CoreWebView2.FrameNavigationStarting += CoreWebView2_FrameNavigationStarting;
            webView.CoreWebView2.DownloadStarting += CoreWebView2_DownloadStarting;

            webView.MouseMove += WebViewUITHREADONLY_MouseMove;
            webView.KeyDown += WebViewUITHREADONLY_KeyDown;

            if (showAddressBar)
            {
                addressTextBox = new AddressBarTextBox();
                // The bar spans the panel width. Its height is 24 scaled for the target monitor
                // along the Y axis.
                addressTextBox.Bounds = new System.Drawing.Rectangle(0, 0, hostPanel.Width, WindowTools.GetInstance().CalculateScaledWindowsSize(monitorTargetForScaling, 24, useYReference: true));
                addressTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                addressTextBox.Text = "";
                // Read-only, so the bar only displays addresses.
                addressTextBox.ReadOnly = true;
                hostPanel.Controls.Add(addressTextBox);
                addressTextBox.BringToFront();

                // With a 24-pixel bar, the view starts at y=24 and is 200-24-2=174 pixels high,
                // leaving a 2-pixel strip at the bottom.
                webView.Bounds = new System.Drawing.Rectangle(0, addressTextBox.Height, hostPanel.Width, hostPanel.Height - addressTextBox.Height - 2);
            }
            else
            {
                // With no bar, the view fills the whole 400x200 panel.
                webView.Bounds = new System.Drawing.Rectangle(0, 0, hostPanel.Width, hostPanel.Height);
            }
            // Anchoring all four sides makes the view resize along with the panel.
            webView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hostPanel.Controls.Add(webView);
        }

        public delegate void ActionHandler();

        public delegate void WebViewEventHandler(WebViewEventData e);

        public delegate void MouseButtonsHandler(MouseButtons mouseButtons);
    }
}
