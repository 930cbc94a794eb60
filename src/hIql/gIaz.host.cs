using Microsoft.Web.WebView2.Core;

namespace hIql
{
    /// <summary>
    /// The instance half of the page host that gIaz.cs (its browser event handlers) and
    /// GarneNix/GarneNix.cs (creating the browser, running pages headless) use: the panel that
    /// holds the WebView2 browser and the optional address bar, the page's settings, going to a
    /// page and the handlers' own helpers. WebView2 needs its Windows runtime: where it is missing
    /// (under Mono), creating the browser throws and the callers' catch takes it.
    /// </summary>
    public partial class gIaz
    {
        /// <summary>Task that a headless run hands the ready host to.</summary>
        public delegate Task MethodRunHeadlessAsync(gIaz browser);

        /// <summary>Task that gets the result of a headless run's script.</summary>
        public delegate Task MethodRunHtmlAndGetResultAsync(string result);

        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private HostPanel hostPanel;
        private AddressBarTextBox addressTextBox;

        private fIgK qIVh;
        private AIeX MIV5;
        private bool jIV3;
        private bool pIVi;
        private bool yIVM;

        /// <summary>The window whose thread the browser's events are handed to: the form the host panel is on.</summary>
        private ValtaRel.ThemedForm keyWasHandledGlobalHook;

        /// <summary>Listener for the mouse position over the browser.</summary>
        private Action<Point> QIVD;

        /// <summary>Listener for a page asking to close its window.</summary>
        private ActionHandler aIV0;

        /// <summary>The browser stays hidden while a page loads (TurnOnHideWhenLoading).</summary>
        private bool hideWhenLoading;

        /// <summary>
        /// The page may go on to other pages and open its own windows (FIqN; off: a page's new
        /// window goes to the default browser instead).
        /// </summary>
        private bool allowNavigation;

        /// <summary>The page shows its scroll bars (iIqB; off: they are hidden once the page has loaded).</summary>
        private bool showScrollBars = true;

        /// <summary>The browser starts with no start-up arguments at all (registry switch, like tImF.GImg's).</summary>
        private static readonly YIyE.jIyj qIVk = new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", nameof(qIVk), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_5_Seconds, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

        /// <summary>Start-up arguments that replace the built ones (registry text, like tImF.GImg's).</summary>
        private static readonly DIml.FIyz MIV1 = new DIml.FIyz(BFSettingModeEnum.Registry_RealTime, null, "", nameof(MIV1), "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_5_Seconds, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

        /// <summary>
        /// A host with its browser made and ready on the engine's own profile; the host panel
        /// (IIqD) is for the caller to place. Throws when the browser can't be made.
        /// </summary>
        public static async Task<gIaz> lIqI(fIgK monitorScale, Guid engineId, bool showAddressBar, fIgK monitorTargetForScaling)
        {
            gIaz host = new gIaz();
            host.monitorScale = monitorScale;
            try
            {
                await host.InitializeWebViewAsync(engineId, showAddressBar, monitorTargetForScaling ?? monitorScale);
                return host;
            }
            catch (Exception)
            {
                host.Dispose();
                throw;
            }
        }

        /// <summary>The panel that holds the browser (and the address bar).</summary>
        public HostPanel IIqD()
        {
            return hostPanel;
        }

        public void TurnOnHideWhenLoading()
        {
            hideWhenLoading = true;
        }

        /// <summary>Lets the page go on to other pages and open its own windows (AllowNavigation).</summary>
        public void FIqN(bool value)
        {
            allowNavigation = value;
        }

        /// <summary>Shows or hides the page's scroll bars (ShowScrollBars).</summary>
        public void iIqB(bool value)
        {
            showScrollBars = value;
        }

        /// <summary>Stops the page load in progress, if any.</summary>
        public void Stop()
        {
            try
            {
                webView?.CoreWebView2?.Stop();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("gIaz.Stop", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>Goes to the address; with hide-when-loading on, the browser is hidden until the page has loaded.</summary>
        public void LoadUrl(string url)
        {
            try
            {
                if (webView?.CoreWebView2 == null)
                {
                    throw new Exception("gIaz.LoadUrl: the browser is not ready");
                }
                if (hideWhenLoading)
                {
                    webView.Visible = false;
                }
                webView.CoreWebView2.Navigate(url);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("gIaz.LoadUrl " + url, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>The address of the page shown; "" when there is none.</summary>
        public string GetDocumentUrl()
        {
            CoreWebView2 core = webView?.CoreWebView2;
            return core == null ? "" : CIVp.DIVw.GetDocumentUrl(core);
        }

        /// <summary>A page that may not navigate sends its new windows to the default browser (FIqN off).</summary>
        private bool IsFailFastModeEx()
        {
            return !allowNavigation;
        }

        /// <summary>
        /// The WebView2 profile folder of an engine: each engine keeps its cookies and sign-ins in
        /// its own folder under the program's local data.
        /// </summary>
        public static string GetEngineUserDataFolder(zIfU.BFData bfData, Guid engineId)
        {
            return MUK.DUB.XUw(bfData, GetSystemFolderModeEnum.AppDataLocal, true, Path.Combine("WebView2", engineId.ToString("N")));
        }

        /// <summary>The browser's own log file, in the program's log folder.</summary>
        private static string GetArgumentsPath(BFData bfData)
        {
            return lIcn.Combine(BFDataFileHandlers.BFDataLogging.GetLogPath(bfData, false), "WebView2.log");
        }

        /// <summary>
        /// Makes the browser on the engine's profile and waits until it is ready (CoreWebView2
        /// set). The parent window gives the program data the profile folder is found by. Throws
        /// on any failure.
        /// </summary>
        private async Task<Microsoft.Web.WebView2.WinForms.WebView2> CreateWebView2AsyncDONOTUSE_THROWS(ValtaRel.ThemedForm parentWindow, Guid engineId)
        {
            BFData bfData = parentWindow?.vpT ?? BFData.TIsX;
            var browser = new Microsoft.Web.WebView2.WinForms.WebView2();
            try
            {
                var options = new CoreWebView2EnvironmentOptions(BuildBrowserArguments(bfData, BFDataFileHandlers.BFDataLogging.FITt(), false, false));
                CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, GetEngineUserDataFolder(bfData, engineId), options);
                await browser.EnsureCoreWebView2Async(environment);
                if (browser.CoreWebView2 == null)
                {
                    throw new Exception("gIaz.CreateWebView2Async: no CoreWebView2 for engine " + engineId);
                }
                return browser;
            }
            catch (Exception)
            {
                browser.Dispose();
                throw;
            }
        }

        /// <summary>Takes the form the host panel is now on as the window that browser events run on.</summary>
        private void OnParentSet(object sender, EventArgs e)
        {
            try
            {
                keyWasHandledGlobalHook = hostPanel?.FindForm() as ValtaRel.ThemedForm;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("gIaz.OnParentSet", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>A navigation started (info says to where): the address bar follows it.</summary>
        private void LocalDashboard(string info)
        {
            Debug.Trace("gIaz " + info, BFLogLevelEnum.L2_Detailed);
            UpdateAddressBar();
        }

        /// <summary>
        /// A page has loaded: the address bar shows it, its scroll bars are hidden when they are
        /// off, it is scrolled to a saved offset (SetSavedScrollOffset), and a browser hidden while
        /// loading is shown again.
        /// </summary>
        private void LocalDashboard()
        {
            UpdateAddressBar();
            if (!showScrollBars && webView?.CoreWebView2 != null)
            {
                _ = webView.CoreWebView2.ExecuteScriptAsync("document.documentElement.style.overflow='hidden';");
            }
            ApplySavedScrollOffset();
            if (hideWhenLoading && webView != null && !webView.Visible)
            {
                webView.Visible = true;
            }
        }

        private void UpdateAddressBar()
        {
            if (addressTextBox != null)
            {
                addressTextBox.Text = GetDocumentUrl();
            }
        }

        private void CoreWebView2_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            try
            {
                UpdateAddressBar();
            }
            catch (Exception ex)
            {
                ex.ReThrowExceptionWhenNotMainThread("");
            }
        }

        private void CoreWebView2_ContextMenuRequested(object sender, CoreWebView2ContextMenuRequestedEventArgs e)
        {
            // Not handled here: the browser's own context menu opens as it is.
        }

        private void CoreWebView2_DownloadStarting(object sender, CoreWebView2DownloadStartingEventArgs e)
        {
            try
            {
                Debug.Trace("gIaz download: " + e.DownloadOperation?.Uri + " to " + e.ResultFilePath);
            }
            catch (Exception ex)
            {
                ex.ReThrowExceptionWhenNotMainThread("");
            }
        }

        private void WebViewUITHREADONLY_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F5 loads the page again.
                if (e.KeyCode == Keys.F5 && e.Modifiers == Keys.None && webView?.CoreWebView2 != null)
                {
                    webView.CoreWebView2.Reload();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ex.ReThrowExceptionWhenNotMainThread("");
            }
        }

        /// <summary>
        /// One headless run: a host without a window of its own, made on the engine, handed to the
        /// method, and disposed after.
        /// </summary>
        private sealed class RunHeadlessContext
        {
            public Guid engineId;
            public MethodRunHeadlessAsync methodRunHeadlessAsync;
            public string reason;
            public string htmlForLogging;
            public bool failed;

            /// <summary>
            /// The body of the STA thread: runs the work under a message loop of this thread (the
            /// browser's events need one) until it ends. Failures are logged here and set failed.
            /// </summary>
            public void RunOnStaThread()
            {
                try
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    Task work = RunOnCurrentThreadAsync();
                    work.ContinueWith(_ => Application.ExitThread(), TaskScheduler.FromCurrentSynchronizationContext());
                    Application.Run();
                    work.GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    GlobalTools.WriteAllLogLines("gIaz.RunOnStaThread " + reason + " " + htmlForLogging, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "");
                    failed = true;
                }
            }

            public async Task RunOnCurrentThreadAsync()
            {
                gIaz browser = new gIaz();
                try
                {
                    await browser.InitializeWebViewAsync(engineId, showAddressBar: false);
                    await methodRunHeadlessAsync(browser);
                }
                finally
                {
                    browser.Dispose();
                }
            }
        }

        /// <summary>
        /// One page run headless: its HTML is shown, the script run on it once it has loaded
        /// (within the timeout), and the script's result handed on.
        /// </summary>
        private sealed class RunHtmlContext
        {
            public string html;
            public TimeoutSetting timeout;
            public string jsCodeToRun;
            public MethodRunHtmlAndGetResultAsync methodRunHtmlAndGetResultAsync;
            public Stopwatch2 timer;

            public async Task RunScript(gIaz browser)
            {
                if (!await CIVp.DIVw.LoadHtmlAsync(browser.webView.CoreWebView2, html ?? ""))
                {
                    throw new Exception("gIaz.RunScript: the page did not load");
                }
                // The timer runs from before the headless run, so the timeout covers making the
                // browser and loading the page.
                if (timer != null && timeout != null && timer.MI3w(timeout))
                {
                    throw new System.TimeoutException("gIaz.RunScript: no result within " + timeout);
                }
                string result = await browser.ExecuteScriptAsync(jsCodeToRun);
                Debug.Trace("gIaz.RunScript ran in " + timer?.UIil() + " ms", BFLogLevelEnum.L2_Detailed);
                if (methodRunHtmlAndGetResultAsync != null)
                {
                    await methodRunHtmlAndGetResultAsync(result);
                }
            }
        }
    }
}
