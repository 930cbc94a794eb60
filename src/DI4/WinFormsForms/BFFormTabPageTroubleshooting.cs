/*
 * Shows a diagnostics page: a web view of generated debug information, log file actions, a log
 * level picker and an advanced menu of recovery actions. HandlerOnLoadCalledOnce subscribes
 * EventHandlerPageSelectedAsync, which creates the web view on first use and rebuilds its content
 * only when ReloadNeeded is set. A reload fills DebugInfoHTML and DebugInfoTTP together: the copy
 * button uses the HTML text, while the web view and the export archive use the TTP text.
 * HandlerPageSelected refreshes labels, the log level list and the dropdown menu on every
 * selection. The scroll position is saved before a reload and restored by EventBFLoadComplete once
 * the document finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFInternals;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFPublicLibraries;
using BFClientTools.BFPublicLibraries.BFClasses;
using BFClientTools.BFPublicLibraries.BFControls;
using BFClientTools.BFPublicLibraries.BFExtensions;
using BFClientTools.BFPublicLibraries.BFObjects;
using BFClientTools.BFPublicLibraries.BFWebView;

namespace DI4.WinFormsForms
{
    public partial class BFFormTabPageTroubleshooting : PageTab
    {
        #region Private and Protected Fields, Constructors, and Properties, etc.

        /// <summary>
        /// Stays null until the first page selection creates it; the designer's Dispose releases it
        /// and sets it back to null.
        /// </summary>
        private WebViewEx? webView;
        /// <summary>
        /// Set true when the web view is first created or by the Refresh button.
        /// EventHandlerPageSelectedAsync clears it in its finally block, so a failed reload is not
        /// retried until Refresh is pressed again.
        /// </summary>
        private Boolean ReloadNeeded;
        /// <summary>
        /// Filled by the same GetDebugInfoHtml call as DebugInfoTTP; this is the text copied to the
        /// clipboard.
        /// </summary>
        private String DebugInfoHTML = "";
        /// <summary>
        /// The text loaded into the web view and stored as the main entry of the exported archive.
        /// </summary>
        private String DebugInfoTTP = "";

        /// <summary>
        /// Raised only after a user-chosen log level has been stored and logging reloaded.
        /// </summary>
        public event BFDelegates.SubDelegate? LogLevelChanged;

        #region WinForms Controls

        #pragma warning disable CS0108, CS0114
        protected XDropDownButton btnTroubleshootingAdvancedBASE;
        protected XButton btnTroubleshootingOpenLogBASE;
        protected XButton btnTroubleshootingRefreshBASE;
        protected XButton btnTroubleshootingCopyBASE;
        protected XPanel pnlTroubleshootingBASE;
        protected XDropList lstTroubleshootingLogLevelBASE;
        protected XButton btnTroubleshootingExportBASE;
        protected XButton btnTroubleshootingClearLogBASE;
        #pragma warning restore CS0108, CS0114

        #endregion WinForms Controls

        public BFFormTabPageTroubleshooting()
        {
            InitializeBaseComponent();
        }

        /// <summary>
        /// HelpLinkTagID set here is passed to every message box shown by this page's button
        /// handlers.
        /// </summary>
        public BFFormTabPageTroubleshooting(LinkTagID HelpLinkTagID)
        {
            InitializeBaseComponent();
            this.HelpLinkTagID = HelpLinkTagID;
        }

        #endregion Private and Protected Fields, Constructors, and Properties, etc.

        #region Implementation for PageTab

        public override BFIcon PageImage => BFImages.Troubleshooting.GetIcon();

        public override Object PageTextLangKey => Key.BFFormSettings_Controls_tabTroubleshooting;

        /// <summary>
        /// Whether the tab appears is left entirely to BFFeatureAccess.IsAllowed for the main
        /// object.
        /// </summary>
        public override Boolean HandlerIsTabNeeded()
        {
            return BFFeatureAccess.IsAllowed(QMainObject!, "", "", "");
        }

        /// <summary>
        /// Any log level other than L0_Disabled reports the feature as in use; an exception is
        /// logged and reported as NotInUse.
        /// </summary>
        public override BFInUse.BFInUseStatus HandlerFeatureInUseCheck()
        {
            try
            {
                return BFTools.GetLogLevel() == BFLogLevelEnum.L0_Disabled ? BFInUse.BFInUseStatus.NotInUse : BFInUse.BFInUseStatus.InUse;
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                return BFInUse.BFInUseStatus.NotInUse;
            }
        }

        /// <summary>
        /// Runs once per page, so the web view handler is subscribed only once; a second
        /// subscription would run the reload twice per selection.
        /// </summary>
        public override void HandlerOnLoadCalledOnce()
        {
            try
            {
                OnWebViewPageSelected += EventHandlerPageSelectedAsync;
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
            }
        }

        /// <summary>
        /// Runs when the page is selected: first builds the web view, then regenerates and loads
        /// the debug text only if a reload was requested.
        /// </summary>
        private async Task EventHandlerPageSelectedAsync()
        {
            try
            {
                if (this.webView is null)
                {
                    // A newly created view is empty, so the first selection must always load
                    // content.
                    this.ReloadNeeded = true;
                    this.webView = await WebViewEx.CreateWebViewControlAsync(this.BFMonitorScale, WebViewEx.GetInstanceName(WebViewEx.WebViewInstance.All_Settings_Troubleshooting), false, null);
                    this.webView.UIControl.Dock = DockStyle.Fill;
                    this.webView.UIControl.Location = new Point(1, 1);
                    this.webView.UIControl.TabIndex = 1;
                    this.webView.TurnOnHideWhenLoading();
                    // Lets the saved scroll offset be reapplied only after the new document has
                    // finished loading.
                    this.webView.OnWebViewDocumentCompleted += this.EventBFLoadComplete;
                    // The view fills the panel, so it follows the panel's four-side anchoring when
                    // the page resizes.
                    this.pnlTroubleshootingBASE.Controls.Add(this.webView.UIControl);
                }

                // Later selections keep the content already shown; only Refresh sets the flag
                // again.
                if (!this.ReloadNeeded) { return; }

                // Remember where they were on the page so it can be restored after the reload:
                this.webView.PendingScrollOffset = await this.webView.GetScrollOffsetAsync();

                // The using block closes the loading screen when loading finishes or throws.
                using (var LoadingScreen = BFLoadingScreen.ShowLoadingScreen(QMainObject!, this.OwningForm, ""))
                {
                    // Both output fields are replaced together, so the clipboard text and the
                    // shown text come from the same snapshot.
                    QMainObject!.GetTroubleshootingHelper().GetDebugInfoHtml(this.OwningForm.CurrentMonitor, out this.DebugInfoHTML, out this.DebugInfoTTP);
                    await this.webView.LoadHtmlAsync(this.DebugInfoTTP, "");
                }
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
            }
            finally
            {
                // Cleared even on failure, so a throwing reload does not repeat on every later
                // selection.
                this.ReloadNeeded = false;
            }
        }

        /// <summary>
        /// Runs on every selection, so changed language strings and the current log level show up
        /// without reopening the form.
        /// </summary>
        public override void HandlerPageSelected()
        {
            try
            {
                // Update text in case language changed since first load:
                this.btnTroubleshootingOpenLogBASE.Text = QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingOpenLogBASE);
                this.btnTroubleshootingClearLogBASE.Text = QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingClearLogBASE);
                this.btnTroubleshootingCopyBASE.Text = QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingCopyBASE);
                this.btnTroubleshootingExportBASE.Text = QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingExportBASE);
                this.btnTroubleshootingRefreshBASE.Text = QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingRefreshBASE);
                // Builds a new menu each time, which also re-reads whether memory profiling is
                // active for that item's label.
                BuildDropdownItems(this.Form!, this.btnTroubleshootingAdvancedBASE);

                // Cleared first so the four log level items are not added again on each selection.
                this.lstTroubleshootingLogLevelBASE.ClearItems();
                this.lstTroubleshootingLogLevelBASE.AddItem(true, BFLogLevelEnum.L0_Disabled, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_LogLevel0));
                this.lstTroubleshootingLogLevelBASE.AddItem(true, BFLogLevelEnum.L1_Important, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_LogLevel1));
                this.lstTroubleshootingLogLevelBASE.AddItem(true, BFLogLevelEnum.L2_Detailed, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_LogLevel2));
                this.lstTroubleshootingLogLevelBASE.AddItem(true, BFLogLevelEnum.L3_All, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_LogLevel3));
                // Preselects the level currently in effect and registers LogLevelSelected as the
                // change callback.
                this.lstTroubleshootingLogLevelBASE.SetupRealTime(null, null, BFTools.GetLogLevel(), BFOSVersionEnum.Win10, true, false, null, this.LogLevelSelected, null);
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
            }
        }

        #endregion Implementation for PageTab

        #region Event Handler Methods

        /// <summary>
        /// Shows the current log file in Explorer, or a "not found" message when it is missing; any
        /// exception is logged and shown with its details.
        /// </summary>
        private void btnRTTroubleshootingOpenLogBASE_Click(Object sender, EventArgs e)
        {
            try
            {
                string LogFilePath = BFLogging.GetLogFilePath(QMainObject!, true);
                if (BFFiles.FileExists(LogFilePath, false))
                {
                    BFWindows.OpenExplorerAndSelectFile(QMainObject!, LogFilePath);
                }
                else
                {
                    BFForms.ShowMessage(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_DebugLogNotFound), BFMessageFocusModeEnum.DoNothing);
                }
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                BFForms.ShowMessage(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetErrorText() + BFTools.NL + BFExceptions.EasyExceptionString(ex, true, true, true, 0), BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Deletes the log file and confirms it, or reports that no log file exists; errors are
        /// logged and shown like in the open handler.
        /// </summary>
        private void btnRTTroubleshootingClearLogBASE_Click(Object sender, EventArgs e)
        {
            try
            {
                string LogFilePath = BFLogging.GetLogFilePath(QMainObject!, true);
                if (!BFFiles.FileExists(LogFilePath, false))
                {
                    BFForms.ShowMessage(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_DebugLogNotFound), BFMessageFocusModeEnum.DoNothing);
                }
                else
                {
                    BFFiles.DeleteFileWithWait(LogFilePath, 500);
                    BFForms.ShowMessage(QMainObject!, HelpLinkTagID, true, BFMessageModeEnum.Info, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_DebugLogCleared), BFMessageFocusModeEnum.DoNothing);
                }
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                BFForms.ShowMessage(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetErrorText() + BFTools.NL + BFExceptions.EasyExceptionString(ex, true, true, true, 0), BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// The flag must be set before rerunning the selection method, otherwise
        /// EventHandlerPageSelectedAsync returns early and the content stays stale.
        /// </summary>
        private void btnRTTroubleshootingRefreshBASE_Click(Object sender, EventArgs e)
        {
            this.ReloadNeeded = true;
            this.HandlerData.RunCurrentPageSelectedMethod();
        }

        /// <summary>
        /// Copies the HTML form of the last loaded debug info through the owning form's cached
        /// handle, then confirms; a failure shows a copy error with the exception.
        /// </summary>
        private void btnRTTroubleshootingCopyBASE_Click(Object sender, EventArgs e)
        {
            try
            {
                BFClipboard.SetClipboardText(this.OwningForm.HandleCACHETHREADSAFE, false, this.DebugInfoHTML);
                BFForms.ShowMessage(QMainObject!, HelpLinkTagID, false, BFMessageModeEnum.Info, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_TroubleshootingCopySuccess), BFMessageFocusModeEnum.DoNothing);
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                BFForms.ShowError(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_TroubleshootingCopyError), ex, BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Asks for a target file, then zips the debug text plus up to two log files and shows the
        /// result in Explorer. A cancelled dialog returns silently; any failure is logged and
        /// shown.
        /// </summary>
        private void btnRTTroubleshootingExportBASE_Click(Object sender, EventArgs e)
        {
            try
            {
                // Suggests the export button's label with spaces removed, starts in the Documents
                // folder, and names the file after the product file name with the unknown-product
                // marker removed plus "-Troubleshooting".
                if (!BFFileDialogs.ShowSaveFileDialog(this.Form!, new BFFileDialogFilter[] { new BFFileDialogFilter(Format.BFFormSettings_ExportTroubleshootingDrilldownDefaultFileExt, true) }, QMainObject!.GetLanguage().GetAllFilesText(), new BFFileDialogFilter(), true, BFStrings.ReplaceText(QMainObject!.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingExportBASE), " ", "", false), BFWindows.GetSystemFolder(QMainObject!, GetSystemFolderModeEnum.MyDocuments, false, "", true), QMainObject!.GetProductFileName().Replace(BFTools.PRODUCT_ID_UNKNOWN_SIMPLIFIED, "") + "-Troubleshooting", out String FilePathAndName))
                {
                    return;
                }
                else if (FilePathAndName is null) { throw new Exception("6289;"); }

                // Reruns the page-selected logic before the archive is built; ReloadNeeded is not
                // set here.
                this.HandlerData.RunCurrentPageSelectedMethod();

                List<BFNamedByteArray> QueueOfReportFiles = new List<BFNamedByteArray>();
                // The debug text is always the first entry, encoded as UTF-8.
                QueueOfReportFiles.Add(new BFNamedByteArray(Format.TTPFILE_MAIN, Encoding.UTF8.GetBytes(this.DebugInfoTTP)));
                // The false and true calls read two different report log files; each is added only
                // when present and non-empty. Example: a 4 KB first file and an empty second file
                // give an archive with two entries.
                byte[]? ByteContentOfReport = this.GetBinaryContentForTTPReport(false);
                if (ByteContentOfReport is object)
                {
                    QueueOfReportFiles.Add(new BFNamedByteArray(Format.TTPFILE_DETAILS_MAIN, ByteContentOfReport));
                }

                ByteContentOfReport = this.GetBinaryContentForTTPReport(true);
                if (ByteContentOfReport is object)
                {
                    QueueOfReportFiles.Add(new BFNamedByteArray(Format.TTPFILE_EXTRA, ByteContentOfReport));
                }

                // A failed zip or null output throws, so nothing is written and the catch block
                // shows the error.
                if (!BFZip.CreateZipArchive(QueueOfReportFiles, out byte[]? ByteContents) || ByteContents is null) { throw new Exception(Format.Error_CompressionErrorSupportTTPFiles); }

                // WriteAllBytes replaces any existing file at the chosen path.
                File.WriteAllBytes(FilePathAndName, ByteContents);
                BFWindows.OpenExplorerAndSelectFile(QMainObject!, FilePathAndName);
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                BFForms.ShowError(QMainObject!, HelpLinkTagID, this.Form!, BFMessageBlockModeEnum.Block, BFExceptions.EasyExceptionString(ex, false, true, true, 0), ex, BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Handles document-complete events: reapplies the offset captured before the reload, then
        /// resets it so a later load does not jump back to an old position.
        /// </summary>
        private async void EventBFLoadComplete(Uri url)
        {
            await this.webView!.SetScrollOffsetAsync(this.webView.PendingScrollOffset);
            this.webView.PendingScrollOffset = Point.Empty;
        }

        /// <summary>
        /// The dropdown callback; calls flagged isLoading, such as setting the initial value,
        /// change nothing.
        /// </summary>
        private void LogLevelSelected(Boolean isLoading, XDropListItems<BFLogLevelEnum>.Item? selectedItem)
        {
            if (!isLoading)
            {
                // A null selection falls back to L0_Disabled, which turns the feature to NotInUse
                // in HandlerFeatureInUseCheck.
                BFLogging.SetLogLevelManually_AFTERBFPublicDataISCREATED(selectedItem?.Value ?? BFLogLevelEnum.L0_Disabled, true);
                BFLogging.LoadLoggingEnabledRELOAD();
                // Subscribers run only after the new level is stored and logging has been
                // reloaded.
                LogLevelChanged?.Invoke();
            }
        }

        #endregion Event Handler Methods

        #region Private or Protected Methods

        /// <summary>
        /// Returns the bytes of one report log file, or null for a missing or zero-length file so
        /// the export skips that entry instead of adding an empty one.
        /// </summary>
        private byte[]? GetBinaryContentForTTPReport(Boolean doTTP)
        {
            string PathAndFile = BFLogging.GetLogFilePathForReport(QMainObject!, true, doTTP);
            if (!BFFiles.FileExists(PathAndFile, false)) { return null; }
            byte[] FileContents = File.ReadAllBytes(PathAndFile);
            if (FileContents.Length == 0) { return null; }
            return FileContents;
        }

        /// <summary>
        /// Builds a new menu of five actions and attaches it to the button; each action catches and
        /// logs its own exceptions, so a failing action cannot break the settings form.
        /// </summary>
        internal static void BuildDropdownItems(BFFormSettings form, XDropDownButton button)
        {
            try
            {
                button.Text = form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_btnTroubleshootingAdvancedBASE);
                var toolStrip = new XContextMenuStrip();

                // Labelled with the product name; restarts the application with the RestartApp
                // quit code.
                toolStrip.Items.Add(new BFToolStripMenuItem(form.MainObject.GetProductName(), BFImages.Restart.GetImage(), (_, _) =>
                {
                    try
                    {
                        form.MainObject.ExitApplicationSAFE("", BFMainObject.QuitCode.RestartApp, "", false, true);
                    }
                    catch (Exception ex)
                    {
                        BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                    }
                }));

                toolStrip.Items.Add(new BFToolStripMenuItem(form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_mniTroubleshootingForceMemoryCleanupBASE), BFImages.MemoryCleanup.GetImage(), (_, _) =>
                {
                    try
                    {
                        // A managed collection runs before the native working set is trimmed, so
                        // freed managed memory can be released with it.
                        BFWindows.ForceGarbageCollection("FormTabPageTroubleshooting");
                        BFMemory.ClearWorkingSetNative(form.MainObject.ManagedThreadIDToName, UIntPtr.Zero, IntPtr.Zero);
                    }
                    catch (Exception ex)
                    {
                        BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                        BFForms.ShowError(form.MainObject, form, BFMessageBlockModeEnum.Block, Format.BFFormSettings_Strings_MemoryCleanupFailed + BFExceptions.EasyExceptionString(ex, false, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, ex, true, false, null, true);
                    }
                }));

                toolStrip.Items.Add(new BFToolStripMenuItem(form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_mniTroubleshootingResetAllSettingsBASE), BFImages.ResetSettings.GetImage(), (_, _) =>
                {
                    try
                    {
                        // Nothing is changed unless the user confirms the reset.
                        if (!BFQuestionBox.Show(form.MainObject, form, LinkTagID.NULL, form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_TroubleshootingResetAllSettingsPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                        {
                            return;
                        }

                        Boolean KeepLicenseKey = false;
                        // The keep-license question is asked only when the registry read under the
                        // settings key returns non-empty text; otherwise KeepLicenseKey stays
                        // false.
                        if (BFRegistry.ReadValueString(BFRegistryHiveEnum.CurrentUser, BFRegistry.GetSettingsKeyPath(), "", false).Length > 0)
                        {
                            KeepLicenseKey = BFQuestionBox.Show(form.MainObject, form, LinkTagID.NULL, form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_TroubleshootingResetAllSettingsKeepLicenseKeyPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question);
                        }

                        // The current settings are saved to a backup file before the restart that
                        // resets them.
                        new BFRegistrySettingsBackup(BFRegistryHiveEnum.CurrentUser, BFRegistry.GetSettingsKeyPath()).SaveSettingsToFileNoWindow(form.MainObject, "", out _);

                        // The quit code alone tells the restart whether to keep the license key
                        // while resetting settings.
                        if (KeepLicenseKey)
                        {
                            form.MainObject.ExitApplicationSAFE("", BFMainObject.QuitCode.RestartAppResetAllSettingsToDefaultKeepLicenseKey, "", false, true);
                        }
                        else
                        {
                            form.MainObject.ExitApplicationSAFE("", BFMainObject.QuitCode.RestartAppResetAllSettingsToDefault, "", false, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                        BFForms.ShowError(form.MainObject, form, BFMessageBlockModeEnum.Block, "", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    }
                }));

                // The label reflects the profiling state when the menu is built; the handler
                // checks the state again when clicked.
                string MemoryProfilingText = BFMemoryProfiler.IsProfilingActive()
                    ? form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_mniTroubleshootingMemoryProfilingTakeSnapshotBASE)
                    : form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_mniTroubleshootingMemoryProfilingStartBASE);
                toolStrip.Items.Add(new BFToolStripMenuItem(MemoryProfilingText, BFImages.MemoryProfiling.GetImage(), (_, _) =>
                {
                    try
                    {
                        // With profiling already active, a click only takes a snapshot and
                        // returns.
                        if (BFMemoryProfiler.IsProfilingActive())
                        {
                            BFMemoryProfiler.TakeMemorySnapshot("", true);
                            return;
                        }

                        string ProductName = form.MainObject.GetProductName();
                        if (!BFQuestionBox.Show(form.MainObject, form, default, $"{ProductName}{Environment.NewLine}{Environment.NewLine}{ProductName}{Environment.NewLine}{Environment.NewLine}{Environment.NewLine}", BFMessageFocusModeEnum.ForceFocusWindow, null, BFMessageModeEnum.Question))
                        {
                            return;
                        }

                        // A failed download or missing data throws, so nothing is written and no
                        // restart happens.
                        var DownloadResult = BFDownloader.DoFileDownload(form.MainObject, form, null, true, "", "", false, Encoding.UTF8, form.MainObject.ProductID, BFHTTPMethodEnum.GET, null, null, null, null, 0u, false, null, true);
                        if (!DownloadResult.IsSuccess() || DownloadResult.Data is null) { throw new Exception(""); }

                        string ProfilerFilePath = BFMemoryProfiler.GetProfilerFilePath(form.MainObject);
                        string ProfilerFolder = BFFiles.GetFileFolder(ProfilerFilePath);
                        // The folder is created, emptied and then written, so only the newly
                        // downloaded file remains in it.
                        BFFiles.CreateFolderIfNeeded(ProfilerFolder);
                        BFFiles.ClearFolder(ProfilerFolder, true);
                        if (!BFFiles.WriteAllBytes(ProfilerFilePath, DownloadResult.Data, out Exception? WriteException))
                        {
                            throw new Exception(ProfilerFilePath, WriteException);
                        }

                        BFFiles.FileExists(ProfilerFilePath, true);
                        // Restarts with the quit code that requests memory profiling.
                        form.MainObject.ExitApplicationSAFE("", BFMainObject.QuitCode.RestartAppWithDotMemoryProfiling, "", false, true);
                    }
                    catch (Exception ex)
                    {
                        BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                        BFForms.ShowError(form.MainObject, form, BFMessageBlockModeEnum.Block, "", "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, ex, true, false, null, true);
                    }
                }));

                toolStrip.Items.Add(new BFToolStripMenuItem(form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Controls_mniTroubleshootingRestartExplorerBASE), BFImages.RestartExplorer.GetImage(), (_, _) =>
                {
                    try
                    {
                        // Nothing is terminated unless the user confirms.
                        if (!BFQuestionBox.Show(form.MainObject, form, LinkTagID.calrorel_help_settings_troubleshooting, form.MainObject.GetLanguage().GetLangStr(Key.BFFormSettings_Strings_RestartExplorerProcessConfirm), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                        {
                            return;
                        }

                        // A zero ID means no desktop process was found, so the action stops before
                        // terminating anything.
                        uint DesktopProcessID = BFWindows.GetWindowsDesktopProcessId(form.MainObject);
                        if (DesktopProcessID == 0) { throw new Exception(""); }

                        BFProcesses.TerminateProcess(DesktopProcessID, 0u, "");
                        // Started here so the wait below can be limited to 10 seconds.
                        var WaitTimer = new BFTimer(true, "");

                        // Wait for the old desktop process to go away before starting a new one:
                        while (true)
                        {
                            // Each pass scans the full process ID list for the old ID. The loop
                            // ends once the ID is gone; otherwise it sleeps and, after 10 seconds
                            // in total, throws instead of waiting forever.
                            Boolean StillRunning = false;
                            uint[] ProcessIDs = BFProcesses.NativeMethods.GetAllProcessIDs();
                            for (int i = 0; i < ProcessIDs.Length; i++)
                            {
                                if (ProcessIDs[i] == DesktopProcessID)
                                {
                                    StillRunning = true;
                                    break;
                                }
                            }

                            if (!StillRunning) { break; }

                            BFThreading.Sleep(100u, false);
                            if (WaitTimer.HasElapsedSeconds(10L)) { throw new Exception(""); }
                        }

                        // Records how long the old process took to exit.
                        BFTools.LogException(WaitTimer.GetElapsedText(), null, BFLogModeEnum.InfoUnlessExceptionThenFail);
                        // Waits once more before starting a new desktop process.
                        BFThreading.Sleep(1000u, false);

                        // A failed launch throws, so the user sees the error.
                        if (!BFProcessLauncher.StartProcessDirect(BFFiles.GetExplorerPath(), out PROCESS_INFORMATION? _, "", "", ShowWindowEnum.SW_SHOWNORMAL))
                        {
                            throw new Exception("");
                        }

                        BFTools.LogException("", null, BFLogModeEnum.InfoUnlessExceptionThenFail);
                    }
                    catch (Exception ex)
                    {
                        BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
                        BFForms.ShowError(form.MainObject, form, BFMessageBlockModeEnum.Block, form.MainObject.GetLanguage().GetLangStr(Key.Words_Error) + Environment.NewLine + BFExceptions.EasyExceptionString(ex, false, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    }
                }));

                // The menu is attached only after all items are added; if building throws, the
                // button keeps whatever menu it had before.
                button.DropDownMenu = toolStrip;
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
            }
        }

        #endregion Private or Protected Methods
    }
}
