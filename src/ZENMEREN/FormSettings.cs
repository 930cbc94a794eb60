/*
 * A settings dialog with tabs for licence entry, update options, languages, browsers and
 * application pages, and much of its behaviour is supplied from outside. FormSetupConstructorOnly
 * copies the caller's callbacks and link tag IDs into fields and then builds the window in one of
 * three sizing modes. Later handlers read those fields: they invoke a callback when one is set and
 * fall back to built-in behaviour when it is not. OK and Apply both run the pre-dialog callback
 * and then the delegated apply step, and a loaded licence key goes through that same Apply path.
 * Most handlers wrap their body in a try/catch that passes any exception to one shared reporting
 * call instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.CustomControls.ChatRichTextBox;
using BFEnums = ElvoRio.BFPublicEnums;

namespace ZENMEREN
{
    public partial class FormSettings : GpV.opq
    {
        #region Fields

        /// <summary>
        /// Starts as an empty string and is replaced by FormSetupConstructorOnly only after the
        /// window-building call has returned.
        /// </summary>
        private string licenseKeyDefault;
        private BFEnums.BFAPIAppIDEnum apiAppID;
        /// <summary>
        /// These callbacks are copied from FormSetupConstructorOnly's arguments and may be null.
        /// The handlers in this class that invoke them check for null first, either with an if or
        /// with ?.Invoke.
        /// </summary>
        private UTv.xTF.KEiY methodLogicSetupUITHREADONLY;
        private UTv.xTF.pEiX methodLoadUITHREADONLY;
        private SaveMethodNOMAFDelegateAsync methodSaveAsyncUITHREADONLY;
        private UTv.xTF.KEiY methodSaveCleanupUITHREADONLY;
        private UTv.xTF.KEiY methodPreDialogUITHREADONLY;
        private UTv.xTF.nEiQ methodProcessApplyClicked;
        private UTv.xTF.pEiX methodPostDialogUITHREADONLY;
        private UTv.xTF.KEiY methodLoadResetUITHREADONLY;
        private UTv.xTF.fEi6 methodRebootApplicationUITHREADONLY;
        /// <summary>
        /// Invoked by APILoginSuccessful with the automatic-login flag; nothing happens when no
        /// function was supplied.
        /// </summary>
        private ejc0.rjcC.knY5 licenseUpdate;
        /// <summary>
        /// Invoked by ApiLoginLicenseLoaded with the key, after Apply has been started for that
        /// key.
        /// </summary>
        private ejc0.rjcC.knYh licensePaste;

        /// <summary>
        /// These readonly flags are set to true here and set to true again in the designer
        /// constructor, so they read true however the form is created.
        /// </summary>
        protected readonly bool AllowRightToLeftUI = true;
        protected readonly bool IsFont1EasilyReadable = true;
        protected readonly bool AllowVisualStyles = true;
        protected bool AllowDarkTheRefreshUI;
        protected bool AllowDarkTheRefreshIcons;
        protected bool AllowThemePropagationUIASAP;
        protected bool AllowThemeRefreshPending;
        public readonly MImc.iImn UIStyleSheet;
        private bool lvLangUITHREADONLY;
        private hIql.gIaz webDialogChangelog;
        private hIql.gIaz webViewDebuginfo;
        /// <summary>
        /// Tag IDs copied from FormSetupConstructorOnly and handed on unchanged in the parameter
        /// object built by ProcessApplyClickedLicenseKeyAsyncUITHREADONLY.
        /// </summary>
        BFEnums.LinkTagID lblRestartInstalledOrPortableToSwitchTagID;
        BFEnums.LinkTagID lblRestartPortableToInstallProcessTagID;
        BFEnums.LinkTagID lblRestartAdminToSwitchProcessTagID;
        BFEnums.LinkTagID lblRestartNormalToSwitchProcessTagID;
        BFEnums.LinkTagID linkApplicationUpdateErrorTagID;
        BFEnums.LinkTagID linkLangTranslatorLeaveTagID;
        /// <summary>
        /// Counts OnLoad calls: it is 0 before the first load and 1 after it, and
        /// CONCURRENTUISandboxORMainFormStarted reads it.
        /// </summary>
        private int InternalFormState;

        private IContainer components;
        protected ujYt.djYV panel2;
        protected ujYt.djYV panel5;
        protected ujYt.djYV panel6;
        protected ujYt.djYV panel7;
        protected EjdW.Ujd4 helpLink;
        protected Hj9d.Nj96 licenceKeyLBLStatus;
        protected pjm8.ejmt headerSettings;
        protected cjQG.HjQo footerSettings;
        protected ujYt.djYV panel8;
        protected ujYt.djYV panel9;
        protected ujYt.djYV panel10;
        protected ujYt.djYV panel11;
        protected Fjug.EjuS lnklblApply_Restart;
        protected xjNQ.PjNH separator1;
        protected ujYt.djYV panel12;
        protected oEd7.BFTextBox groupBox1;
        protected oEd7.BFTextBox groupBox2;
        protected pE6K.xE6B txtLicenseKey;
        protected Hj9d.Nj96 lblLicenseKey;
        protected Hj9d.Nj96 lblNoLicenseKey;
        protected Hj9d.Nj96 llblNoLicenseKey;
        /// <summary>
        /// Each list item carries its LanguageFile object, which ListLanguages attaches when it
        /// builds the item.
        /// </summary>
        protected Gj7P.ej7o<vI6q.LanguageFile> lvLang;
        protected IjFq.GjFa lbl1;
        protected IjFq.GjFa lbl3;
        protected IjFq.GjFa lbl4;
        protected ejc0.rjcC rtbInfo;
        protected IjTP.bjTG btnLicenseKeyPaste;
        protected ujYt.djYV panel13;
        protected ujYt.djYV panel14;
        protected pj23.pj25 chkAutoCheckAndDownloadNewUpdates;
        protected pj23.pj25 chkAutoCheckForUpdates;
        protected ujYt.djYV panel15;
        protected Fjug.EjuS lnklblAutoUpdateFailed;
        public iEEu.iEEW tabSettings;
        protected Hj9d.Nj96 with2;
        protected Hj9d.Nj96 with1;
        public AEn9.nEnA tabLanguageFOCUS;
        public AEn9.nEnA tabUpdate;
        public AEn9.nEnA tabLicense;
        public AEn9.nEnA tabBrowsers;
        public AEn9.nEnA tabApplicationSpecific;
        protected ujYt.djYV smartTipSpacer2;
        protected Hj9d.Nj96 with4;
        protected Hj9d.Nj96 with3;
        private Hj9d.Nj96 lblWarningAutoCheckDownloadDisabled;
        private AEn9.nEnA tabApp;
        protected ujYt.djYV smartTipSpacer1;
        private OjoZ.ejoM errorTimer;
        private IjFq.GjFa lbl2;
        protected ujYt.djYV panel3;
        protected ujYt.djYV panel4;
        protected ujYt.djYV smartTipSpacer3;
        protected ujYt.djYV smartTipSpacer4;
        protected ujYt.djYV Panel1;
        protected Fjug.EjuS linkSelectDeselectAll;
        protected RjLH.ojLr lvHomeMIROSConfigChangeList;
        protected XjHZ.TjHM smartSplitter1;
        private string TemporaryDebugChangeVersionModeThree;
        /// <summary>
        /// The URL the debug web view is sent back to when a page finishes loading with an empty
        /// title. While it is empty, no retry is scheduled.
        /// </summary>
        private string lastUrlSucceeded;
        internal static FormSettings inq7;

        #endregion Fields

        #region Designer

        /// <summary>
        /// With error set to true, Obsolete turns any compiled call to this constructor into a
        /// build error. Creating the form through reflection, as the designer does, still works.
        /// </summary>
        [Obsolete("This is only here for the crappy VS designer.", true)]
        public FormSettings()
        {
            FnLg.znLS.zY7Q();
            licenseKeyDefault = "";
            AllowRightToLeftUI = true;
            IsFont1EasilyReadable = true;
            AllowVisualStyles = true;
            TemporaryDebugChangeVersionModeThree = "";
            lastUrlSucceeded = "";
            InitializeComponent();
        }

        /// <summary>
        /// Redeclared with new so the setter is private to this class, while the attributes keep
        /// the property editable and serialised in the designer.
        /// </summary>
        [ReadOnly(false), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal new Size ClientSize { get => base.ClientSize; private set => base.ClientSize = value; }

        [ReadOnly(false), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal new FormWindowState WindowState { get => base.WindowState; private set => base.WindowState = value; }

        #endregion

        #region Support

        /// <summary>
        /// True while OnLoad has run at most once (count 0 or 1). It becomes false from a second
        /// OnLoad call onward.
        /// </summary>
        protected bool CONCURRENTUISandboxORMainFormStarted => InternalFormState <= 1;

        protected override void OnLoad(EventArgs e)
        {
            // Incremented before base.OnLoad, so handlers of the Load event already see the new
            // count.
            InternalFormState++;
            base.OnLoad(e);
        }

        /// <summary>
        /// Every callback and tag ID is stored before the window-building call is made. That way
        /// the fields are already in place when that call receives InitializeComponent and
        /// methodInitializeComponent. The licence key is stored last.
        /// </summary>
        protected void FormSetupConstructorOnly(ValtaRel.ThemedForm resizableMode, Rectangle minAndStaticSize, string licenseKey, BFEnums.BFAPIAppIDEnum appID, UTv.xTF.KEiY methodInitializeComponent, UTv.xTF.KEiY methodLogicSetup, UTv.xTF.pEiX methodLoadUITHREADONLY, SaveMethodNOMAFDelegateAsync methodSaveAsyncUITHREADONLY, UTv.xTF.KEiY methodSaveCleanup, UTv.xTF.KEiY methodPreDialog, UTv.xTF.nEiQ methodProcessApplyClicked, UTv.xTF.pEiX methodPostDialog, UTv.xTF.KEiY methodLoadReset, UTv.xTF.fEi6 methodRebootApplication, ejc0.rjcC.knY5 apiLoginSuccessFunction, ejc0.rjcC.knYh licensePasteFunction, BFEnums.LinkTagID hyperLblRestartInstalledOrPortableToSwitchTagID, BFEnums.LinkTagID restartPortableToInstallTagID, BFEnums.LinkTagID restartAdminToSwitchTagID, BFEnums.LinkTagID restartNormalToSwitchTagID, BFEnums.LinkTagID linkApplicationUpdateErrorTagID, BFEnums.LinkTagID linkLangTranslatorLeaveTagID)
        {
            vpT.eIKz.LogMethodStage(nameof(FormSetupConstructorOnly), false, BFEnums.BFLogLevelEnum.L1_Important);
            apiAppID = appID;
            methodLogicSetupUITHREADONLY = methodLogicSetup;
            this.methodLoadUITHREADONLY = methodLoadUITHREADONLY;
            this.methodSaveAsyncUITHREADONLY = methodSaveAsyncUITHREADONLY;
            methodSaveCleanupUITHREADONLY = methodSaveCleanup;
            methodPreDialogUITHREADONLY = methodPreDialog;
            this.methodProcessApplyClicked = methodProcessApplyClicked;
            methodPostDialogUITHREADONLY = methodPostDialog;
            methodLoadResetUITHREADONLY = methodLoadReset;
            methodRebootApplicationUITHREADONLY = methodRebootApplication;
            licenseUpdate = apiLoginSuccessFunction;
            licensePaste = licensePasteFunction;
            lblRestartInstalledOrPortableToSwitchTagID = hyperLblRestartInstalledOrPortableToSwitchTagID;
            lblRestartPortableToInstallProcessTagID = restartPortableToInstallTagID;
            lblRestartAdminToSwitchProcessTagID = restartAdminToSwitchTagID;
            lblRestartNormalToSwitchProcessTagID = restartNormalToSwitchTagID;
            this.linkApplicationUpdateErrorTagID = linkApplicationUpdateErrorTagID;
            this.linkLangTranslatorLeaveTagID = linkLangTranslatorLeaveTagID;
            // Sizing mode is chosen in this order. A mode that ThemedForm.CkZ accepts wins;
            // otherwise a non-empty rectangle is used; otherwise the default build runs. Each
            // branch passes the same two initialisers (this class's InitializeComponent first,
            // then the caller's) and the same localised title.
            if (ValtaRel.ThemedForm.CkZ(resizableMode))
            {
                Tkp(new UTv.xTF.KEiY[] { new UTv.xTF.KEiY(InitializeComponent), methodInitializeComponent }, resizableMode, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, null);
            }
            else if (minAndStaticSize != Rectangle.Empty)
            {
                Dkt(new UTv.xTF.KEiY[] { new UTv.xTF.KEiY(InitializeComponent), methodInitializeComponent }, minAndStaticSize, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, null);
            }
            else
            {
                FkG(new UTv.xTF.KEiY[] { new UTv.xTF.KEiY(InitializeComponent), methodInitializeComponent }, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, null);
            }
            // Set only after the window is built, so anything that runs during the build still
            // sees the empty default.
            licenseKeyDefault = licenseKey;
            vpT.eIKz.LogMethodStage(nameof(FormSetupConstructorOnly), false, BFEnums.BFLogLevelEnum.L1_Important);
        }

        /// <summary>
        /// Hides the form without closing it: opacity 0, a 100 by 50 client area and a minimised
        /// window. It also turns on both dark-theme refresh flags.
        /// </summary>
        private async System.Threading.Tasks.Task EventSetupFormInConstructorAsync()
        {
            AllowDarkTheRefreshIcons = true;
            AllowDarkTheRefreshUI = true;
            Opacity = 0;
            base.ClientSize = new Size(100, 50);
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// An empty document title is treated as a failed page. When a previously successful URL is
        /// known, a delayed navigation back to that URL is scheduled through TIeT.AIeX.Start.
        /// </summary>
        private void WebDebugInfoBASE_OnWebViewDocumentCompleted(Uri uri)
        {
            try
            {
                if (webViewDebuginfo == null) { throw new Exception("The webdebug shouldn't be finishing loading if it's not initialized."); }
                var lDocumentTitle = webViewDebuginfo.GetDocumentTitle();
                // lastUrlSucceeded is checked for both null and empty, so no retry is scheduled
                // before any URL has succeeded.
                if (lDocumentTitle.Length == 0 && lastUrlSucceeded != null && lastUrlSucceeded.Length > 0)
                {
                    TIeT.AIeX.Start(vpT, FS5.cSh.OSi(new decimal(1500)), nameof(WebDebugInfoBASE_OnWebViewDocumentCompleted), new UTv.xTF.KEiY(async () =>
                    {
                        // The delayed callback is async void, so it catches and logs its own
                        // failures; the catch below has returned long before it runs.
                        try
                        {
                            // Checked again inside the callback because Dispose sets
                            // webViewDebuginfo to null, and that can happen while the delay is
                            // running.
                            if (webViewDebuginfo == null) { throw new Exception("The webdebug shouldn't be finishing loading if it's not initialized."); }
                            // The URL is re-read at this point, so a value that changed during the
                            // delay is the one used.
                            if (lastUrlSucceeded != null && lastUrlSucceeded.Length > 0) { await webViewDebuginfo.GoToURLAsync(lastUrlSucceeded); }
                        }
                        catch (Exception ex)
                        {
                            dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Switches to the licence tab, fills in the key, selects it, and starts Apply as if the
        /// button had been clicked.
        /// </summary>
        private void ApiLoginLicenseLoaded(string licenseKey)
        {
            try
            {
                tabSettings.SelectedTab = tabLicense;
                tabLicense.Focus();
                txtLicenseKey.Text = licenseKey;
                txtLicenseKey.Focus();
                txtLicenseKey.SelectAll();
                // btnApply_Click is async void, so this call returns at its first incomplete
                // await. licensePaste can therefore run before the apply has finished.
                btnApply_Click(null, null);
                licensePaste?.Invoke(licenseKey);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Forwards the login result to licenseUpdate; this is a no-op when no function was
        /// supplied.
        /// </summary>
        private void APILoginSuccessful(bool isAutomaticLogin)
        {
            try
            {
                licenseUpdate?.Invoke(isAutomaticLogin);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// A null page, or a page that tabSettings does not contain, is not selected. The exception
        /// thrown for it ends in the catch, so the caller sees no error.
        /// </summary>
        public void SelectTabPage(TabPage page)
        {
            try
            {
                if (page == null) { throw new Exception("Page must be set."); }
                if (!tabSettings.TabPages.Contains(page)) { throw new Exception("TabPage does exist, but doesn't exist in the 'tabSettings.TabPages'."); }
                tabSettings.SelectTab(page);
                page.Focus();
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Moves a page to the end of tabSettings by removing it and adding it back. A page that is
        /// not in the control is left alone, and calling this on the last page leaves the order as
        /// it was.
        /// </summary>
        private void FixTabsWorker(TabPage page)
        {
            try
            {
                if (tabSettings.TabPages.Contains(page) == false)
                {
                    return;
                }
                tabSettings.TabPages.Remove(page);
                tabSettings.TabPages.Add(page);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Both web views are disposed and set to null whatever the value of disposing, before
        /// components and the base. Setting them to null is what the delayed retry checks. Any
        /// exception thrown during disposal is reported here rather than rethrown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                webDialogChangelog?.Dispose();
                webDialogChangelog = null;
                webViewDebuginfo?.Dispose();
                webViewDebuginfo = null;
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void OnIgnoredEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the language list from scratch. Items and groups are cleared, and columns are
        /// resized only the first time the list is filled.
        /// </summary>
        private void ListLanguages()
        {
            try
            {
                using (var items = lvLang.xjJ2(BFEnums.BFListViewClearModeEnum.ClearItemsAndGroups, BFEnums.BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                {
                    foreach (vI6q.LanguageFile x in vpT.bIs1().Languages)
                    {
                        var y = x.AI6P;
                        // Builds the label from AI6P, adding SI6b in brackets when the two differ
                        // ignoring case; for example "X" and "Y" give "X (Y)".
                        if (!qMW.QM4.EqualsOrdinalIgnoreCase(x.AI6P, new string[] { x.SI6b }))
                        {
                            y = x.AI6P + " (" + x.SI6b + ")";
                        }
                        // When sIdl is set, the localised right-to-left text is appended as well,
                        // so "X (Y)" becomes "X (Y) (right-to-left text)".
                        if (x.sIdl)
                        {
                            y = y + " (" + vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LanguageRightToLeft, Array.Empty<object>()) + ")";
                        }
                        var li = new Gj7P.ej7o<vI6q.LanguageFile>.AnT0(y, (tImq.FIma)x.GIdc, x);
                        // Three subitems follow the label in this order: the formatted version,
                        // UIdI, and the result of FI6t().
                        li.AddSubItem(Wma.tme.FormatVersionBF(x.DIdj, BFEnums.BFVersionFormatEnum.Normal), (tImq.FIma)null, "", "", (vI6q.LanguageFile)null);
                        li.AddSubItem(x.UIdI, (tImq.FIma)null, "", "", (vI6q.LanguageFile)null);
                        li.AddSubItem(x.FI6t(), (tImq.FIma)null, "", "", (vI6q.LanguageFile)null);
                        // An item is checked when its wI6z equals, ignoring case, the value
                        // returned by yId9().
                        li.Checked = qMW.QM4.EqualsOrdinalIgnoreCase(vpT.bIs1().yId9(), new string[] { x.wI6z });
                        // Entries whose fI6o holds its default value get a different background
                        // colour.
                        if (x.fI6o == default)
                        {
                            li.BackColor = kW4.DWL.mW7(true, false, false, BFEnums.BFColourControlsThemeEnum.AutomaticDetection);
                        }
                        items.Add(li);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// When the post-dialog callback is set, it runs instead of the built-in update check. Both
        /// paths receive the state of the auto-download checkbox.
        /// </summary>
        private void btnCheckNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (methodPostDialogUITHREADONLY != null)
                {
                    methodPostDialogUITHREADONLY.Invoke(chkAutoCheckAndDownloadNewUpdates.Checked);
                    return;
                }
                vpT.yIsV().CheckForUpdateStartDONOTUSE(chkAutoCheckAndDownloadNewUpdates.Checked, true, BFEnums.BFUpdateReasonEnum.Manual_CheckNowButton);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnLicenseKeyPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box is changed only when SLi.IL3.gLZ() returns true; otherwise the
                // current key stays as it is.
                if (SLi.IL3.gLZ())
                {
                    txtLicenseKey.Text = SLi.IL3.GetClipboardDataText();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
                // A failed paste is also shown to the user as a blocking message that includes the
                // exception details.
                PISU.TIS2.NIS0(vpT, helpLink.LinkOnlineHelp, this, BFEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().tIdi() + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0), BFEnums.BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Registers tooltips by control name for the licence and update controls, then loads the
        /// licence. The method returns false only if one of these steps throws.
        /// </summary>
        private async Task<bool> StartupLoadAsyncUITHREADONLY(bool forceReloadEverything)
        {
            try
            {
                ToolTipSetup(tipMain, new List<(string, ToolTipObj, bool, object)>
                {
                    (nameof(tabLicense),new ToolTipObj(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_TipLogIn, Array.Empty<object>())), false, null),
                    (nameof(btnLicenseKeyPaste),new ToolTipObj(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_TipLogInPaste, Array.Empty<object>())), false, null),
                    (nameof(lblNoLicenseKey),new ToolTipObj(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_TipLogInRequest, Array.Empty<object>())), false, null),
                    (nameof(llblNoLicenseKey),new ToolTipObj(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_TipLogInRequest, Array.Empty<object>())), false, null),
                    (nameof(tabUpdate),new ToolTipObj(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_TipUpdate, Array.Empty<object>())), false, null),
                });
                LoadLicenseUITHREADONLY();
                return true;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        private async Task<bool> ProcessApplyClickedLicenseKeyAsyncUITHREADONLY()
        {
            // Stays false unless ProcessLicence returns without throwing.
            var result = false;
            try
            {
                var inputLicenseKey = txtLicenseKey.Text;
                new ProcessClickEventParameters
                {
                    _eventSetupReConstructorLicenceKEEP = ApplyRequestAPILicence(inputLicenseKey),
                    _eventNeedsRestartClickBothNorApp_CanBeNullUI2 = lnklblApply_Restart2,
                    _eventSetupNoAppRestartThenNotTrack_CanBeNullUI2 = linkLblApply_NoRestart2,
                    _eventInstallRestartFromPortable_CanBeNullUI = lnklblApply_Restart,
                    _eventSendErrorHandlingReportsContinueWithRestarted_CanBeNullUI = lnklblAutoUpdateFailed,
                    _aNBWGWRec2 = licenceKeyLBLStatusRec,
                    _restartPortableToInstallProcessTagID = lblRestartPortableToInstallProcessTagID,
                    _restartAdminToSwitchProcessTagID = lblRestartAdminToSwitchProcessTagID,
                    _restartNormalToSwitchProcessTag = lblRestartNormalToSwitchProcessTagID,
                    _restartInstalledOrPortableToDebugTag = lblRestartInstalledOrPortableToSwitchTagID,
                    _linkApplicationUpdateErrorTag = linkApplicationUpdateErrorTagID,
                    _linkLangTranslatorLeaveTag = linkLangTranslatorLeaveTagID,
                    _parentUI = this,
                    OnSwitchToProcessPreSending = OnSwitchToProcessPostSending,
                }.ProcessLicence();
                result = true;
            }
            catch (Exception ex)
            {
                // On any exception, the status label turns red and shows the licence-failed text
                // before the exception is reported.
                licenceKeyLBLStatus.ForeColorOVERRIDE = Color.Red;
                licenceKeyLBLStatus.Text = StatusTypeEnum.LicenceFailed.LicenceLabels();
                await Task.CompletedTask;
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return result;
        }

        /// <summary>
        /// Runs the pre-dialog callback, then awaits the delegated apply. DialogResult is set and
        /// the form closed only after that await has finished.
        /// </summary>
        private async void btnOk_Click(object sender, EventArgs e)
        {
            if (methodPreDialogUITHREADONLY != null)
            {
                methodPreDialogUITHREADONLY();
            }
            await btnApply_Click_Delegated();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes with Cancel without running apply or any callback.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the same sequence as OK but leaves the form open. It is also called with null
        /// arguments from ApiLoginLicenseLoaded.
        /// </summary>
        private async void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The pre-dialog callback and the apply step run together inside one
                // InvokeIfNeededAsync call, using the IfTargetControlInvisible mode.
                await GlobalService.Threading().InvokeIfNeededAsync(async () =>
                {
                    if (methodPreDialogUITHREADONLY != null)
                    {
                        methodPreDialogUITHREADONLY();
                    }
                    await btnApply_Click_Delegated();
                }, BFCoreInvokeEnum.IfTargetControlInvisible);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Does per-tab work each time the selected tab changes; selecting the licence tab does
        /// nothing.
        /// </summary>
        private async void tabSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                await GlobalService.Threading().InvokeIfNeededAsync(() =>
                {
                    switch (tabSettings.SelectedTab.Name)
                    {
                        case nameof(tabLicense):
                            break;
                        case nameof(tabUpdate):
                            // Both preview links are given the same notification sound every time
                            // the update tab is selected.
                            lnkUpdateAudioEffectPreview.SoundLocation = InfoBase.AudioEffectNotificationDingWAV;
                            lnkUpdateAudioEffectPreview2.SoundLocation = InfoBase.AudioEffectNotificationDingWAV;
                            break;
                        // The grid lines are applied again each time this tab is selected (the
                        // list view always selects full rows, and sets its grid lines only so).
                        case nameof(tabLanguageFOCUS):
                            lvLang.ForceEnableGridLines(true);
                            break;
                        case nameof(tabBrowsers):
                            // The browser list is loaded through a dispatched call that is not
                            // awaited, so this handler returns before the list has loaded.
                            GlobalService.Dispatch().InvokeAsync(() =>
                            {
                                newBrowserDebugger.LoadUnifiedUpdateList(ProgramInstallationUpdateSilentForceALL_HACK: true);
                                dockUpdates.Spring(false, false);
                            });
                            break;
                    }
                    return Task.CompletedTask;
                });
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Sets which update checkboxes are enabled and whether the warning shows. When dH2.jIZh()
        /// is false, the auto-check box is enabled and the warning shows only while auto-check is
        /// unchecked. When dH2.jIZh() is true, both boxes are disabled and the warning is hidden.
        /// </summary>
        private void chkAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                lblWarningAutoCheckDownloadDisabled.ForeColorOVERRIDE = Color.Red;
                // Example: if dH2.jIZh() and LHU.jIZh() are both false, unchecking auto-check
                // disables auto-download and shows the red warning, and checking it enables
                // auto-download and hides the warning.
                if (!dHj.dHI.dH2.jIZh())
                {
                    chkAutoCheckForUpdates.Enabled = true;
                    lblWarningAutoCheckDownloadDisabled.Visible = !chkAutoCheckForUpdates.Checked;
                    if (!dHj.dHI.LHU.jIZh())
                    {
                        chkAutoCheckAndDownloadNewUpdates.Enabled = chkAutoCheckForUpdates.Checked;
                    }
                    else
                    {
                        // When LHU.jIZh() is true, auto-download stays disabled whatever
                        // auto-check is set to.
                        chkAutoCheckAndDownloadNewUpdates.Enabled = false;
                    }
                }
                else
                {
                    chkAutoCheckForUpdates.Enabled = false;
                    chkAutoCheckAndDownloadNewUpdates.Enabled = false;
                    lblWarningAutoCheckDownloadDisabled.Visible = false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Whatever item DjJo refers to is marked checked when it is non-null. This handler never
        /// unchecks anything.
        /// </summary>
        private void lvLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lvLang.DjJo != null)
                    { lvLang.DjJo.Checked = true; }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion Support
    }
}
