/*
 * A settings window base form that lays out a page host, footer and buttons, then lets a derived
 * form plug in its own setup and callbacks through SetupBaseForm. The stored callbacks are raised
 * at fixed points: when the advanced settings dialog closes, after login or license load, around a
 * settings restore, and when the form closes. RestoreSettingsFromFileUITHREADONLY backs up the
 * current-user settings key to a ".RESTORED" sibling and runs an external program elevated to
 * import a backup file. It then re-applies preserved values and the license key, and copies the
 * backup back if too few values remain. Every handler catches its own exceptions and logs them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using ElvoRio;

namespace LbS
{
    public partial class CbU : ka1.Nak
    {
        #region variables
        #region internal
        /// <summary>
        /// Set once by SetupBaseForm together with the callback fields below; a callback left null
        /// is simply skipped, since every raise site checks for null first.
        /// </summary>
        internal BFPublicEnums.BFAPIAppIDEnum AppID;
        /// <summary>
        /// Raised again after a settings restore, not only on first load, so the caller's handler
        /// must be safe to run more than once on the UI thread.
        /// </summary>
        internal UTv.xTF.KEiY EventAfterBaseFormLoadAndMainPageShownUITHREADONLY;
        internal UTv.xTF.KEiY EventOnBaseFormClosed;
        internal UTv.xTF.KEiY EventWhenButtonAdvancedSettingsIsClicked;
        internal UTv.xTF.KEiY EventOnRestoreSettingsClicked;
        internal UTv.xTF.KEiY EventAfterRestoreSettingsCompleted;
        /// <summary>
        /// Raised by ApiLoginSuccessful with the flag telling whether the login was automatic.
        /// </summary>
        internal ejc0.rjcC.knY5 LoginSuccessfulEventToRaise;
        /// <summary>
        /// Raised by ApiLoginLicenseLoaded with the key, after the license page has been filled and
        /// validated.
        /// </summary>
        internal ejc0.rjcC.knYh LicenseLoadedEventToRaise;

        public readonly MImc.iImn CancellationToken;

        /// <summary>
        /// Incremented in OnLoad and read by FirstTimeLoad; it is never reset in this class.
        /// </summary>
        int GetFormActiveCounter;
        #endregion internal

        #region controls
        /// <summary>
        /// Container that Dispose releases when disposing is true.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Opens the advanced settings dialog through btnAdvancedSettings_Click.
        /// </summary>
        protected ujYt.djYV btnOpenAdvancedSettingsPageButton;
        /// <summary>
        /// Its LinkOnlineHelp value is passed to the success and failure messages shown after a
        /// settings restore.
        /// </summary>
        protected EjdW.Ujd4 btnHelpBASE;
        public Hj9d.Nj96 lnkHelpBASE;
        /// <summary>
        /// Page host searched by page type in ApiLoginLicenseLoaded and FocusOnlineLoginControl,
        /// and asked for the current page's help link.
        /// </summary>
        public mjbn.LjbE MainControl;
        private OjoZ.ejoM footerControl;
        protected ujYt.djYV btnCloseBASE;
        #endregion controls
        #endregion variables

        #region constructors
        /// <summary>
        /// Marked obsolete with error set to true, so code that calls this constructor fails to
        /// compile while the designer can still create the form; real forms go through
        /// SetupBaseForm.
        /// </summary>
        [Obsolete("This is only here for the crappy VS designer.", true)]
        public CbU()
        {
            InitializeComponent();
        }
        #endregion constructors

        #region Properties
        /// <summary>
        /// Hides the base property and makes its setter private, so outside code reading through
        /// this type cannot resize the client area, while the attributes keep it visible to the
        /// designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ReadOnly(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new Size ClientSize
        {
            get => base.ClientSize;
            private set => base.ClientSize = value;
        }

        /// <summary>
        /// Same hiding as ClientSize: the window state can be read through this type, but only this
        /// class can set it, as InitializeComponent does.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ReadOnly(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new FormWindowState WindowState
        {
            get => base.WindowState;
            private set => base.WindowState = value;
        }
        #endregion Properties

        #region ButtonClickEvents

        #region ButtonAdvancedSettings
        /// <summary>
        /// Empty virtual hook that derived forms may override; nothing in this class calls it.
        /// </summary>
        public virtual void ButtonAdvancedSettings_ClickCALLBACK()
        {
        }

        /// <summary>
        /// True while at most one load has happened. For example, the first OnLoad raises the
        /// counter to 1 and the value is true; a second load raises it to 2 and the value is false.
        /// </summary>
        protected bool FirstTimeLoad => GetFormActiveCounter <= 1;

        protected override void OnLoad(EventArgs e)
        {
            // Counted before base.OnLoad so that Load handlers already see the updated
            // FirstTimeLoad.
            GetFormActiveCounter++;
            base.OnLoad(e);
        }

        /// <summary>
        /// Must be called by the derived form's constructor: it stores all callbacks before any
        /// setup runs. It then picks one of three setup calls, each given this class's
        /// InitializeComponent followed by the caller's method and the localized settings title.
        /// Saved placement is used when CkZ accepts windowPlacement, else explicit bounds when they
        /// are not Rectangle.Empty, else neither. The window size is restored only after that
        /// chosen setup has finished.
        /// </summary>
        protected void SetupBaseForm(ValtaRel.ThemedForm windowPlacement, Rectangle windowBounds, BFPublicEnums.BFAPIAppIDEnum appID, UTv.xTF.KEiY methodInitializeComponent, UTv.xTF.KEiY eventOnBaseFormClosed, UTv.xTF.KEiY eventAfterBaseFormLoadAndMainPageShown, UTv.xTF.KEiY eventWhenButtonAdvancedSettingsIsClicked, UTv.xTF.KEiY eventOnRestoreSettingsClicked, UTv.xTF.KEiY eventAfterRestoreSettingsCompleted, ejc0.rjcC.knY5 loginSuccessfulEventToRaise, ejc0.rjcC.knYh licenseLoadedEventToRaise)
        {
            // Logs the entry stage; a matching stage is logged at the end so a failure between the
            // two can be located.
            vpT.eIKz.LogMethodStage(InH5.AnHh.KnQX(-655652143 << 5 ^ 1538239903 ^ BnLs.inLf.pn4Q.Yn4U), false, BFPublicEnums.BFLogLevelEnum.L1_Important);

            AppID = appID;
            EventOnBaseFormClosed = eventOnBaseFormClosed;
            EventAfterBaseFormLoadAndMainPageShownUITHREADONLY = eventAfterBaseFormLoadAndMainPageShown;
            EventWhenButtonAdvancedSettingsIsClicked = eventWhenButtonAdvancedSettingsIsClicked;
            EventOnRestoreSettingsClicked = eventOnRestoreSettingsClicked;
            EventAfterRestoreSettingsCompleted = eventAfterRestoreSettingsCompleted;
            LoginSuccessfulEventToRaise = loginSuccessfulEventToRaise;
            LicenseLoadedEventToRaise = licenseLoadedEventToRaise;
            rpL = true;

            // Placement wins over bounds: windowBounds is looked at only when CkZ rejects
            // windowPlacement.
            if (ValtaRel.ThemedForm.CkZ(windowPlacement))
            {
                Tkp(new UTv.xTF.KEiY[] { InitializeComponent, methodInitializeComponent }, windowPlacement, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, default(Size?));
            }
            else if (windowBounds != Rectangle.Empty)
            {
                Dkt(new UTv.xTF.KEiY[] { InitializeComponent, methodInitializeComponent }, windowBounds, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, default(Size?));
            }
            else
            {
                FkG(new UTv.xTF.KEiY[] { InitializeComponent, methodInitializeComponent }, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title, Array.Empty<object>()), null, default(Size?));
            }

            RestoreWindowSizeOnlyAfterSetupUITHREADONLY();

            vpT.eIKz.LogMethodStage(InH5.AnHh.KnQX(1647785640 << 5 ^ 1894328398 ^ BnLs.inLf.pn4Q.znWL), false, BFPublicEnums.BFLogLevelEnum.L1_Important);
        }

        /// <summary>
        /// Switches to the license page, fills its key box, focuses and selects the text, and
        /// validates with errors shown before raising LicenseLoadedEventToRaise. The event is
        /// raised only if all UI steps succeed; otherwise the exception is logged and no event is
        /// raised.
        /// </summary>
        internal void ApiLoginLicenseLoaded(string licenseKey)
        {
            try
            {
                var loginPageControl = MainControl.gjb6<CalroRel.Tab_License>();
                MainControl.SelectPage(loginPageControl);
                loginPageControl.tbrtLicenseKeyText.Text = licenseKey;
                loginPageControl.tbrtLicenseKeyText.Focus();
                loginPageControl.tbrtLicenseKeyText.SelectAll();
                loginPageControl.ValidateLicenseKeyAndShowErrors(true);
                if (LicenseLoadedEventToRaise != null)
                {
                    LicenseLoadedEventToRaise(licenseKey);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(693565282 ^ 118577280 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(1249952090 ^ 637192404 ^ BnLs.inLf.pn4Q.anLK), 140);
            }
        }

        internal void ApiLoginSuccessful(bool isAutomaticLogin)
        {
            try
            {
                LoginSuccessfulEventToRaise?.Invoke(isAutomaticLogin);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 1199931507 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(693565282 ^ 2038486153 ^ BnLs.inLf.pn4Q.UnWX), 152);
            }
        }
        #endregion ButtonAdvancedSettings

        /// <summary>
        /// Shows the advanced settings dialog modally, owned by this form, and disposes it when it
        /// closes. EventWhenButtonAdvancedSettingsIsClicked fires only after the dialog has closed,
        /// so the handler sees any changes made in it.
        /// </summary>
        private void btnAdvancedSettings_Click(object sender, EventArgs e)
        {
            try
            {
                using (var advancedSettingsForm = new Dx0.gxC(vpT, this, HIo5.gIoh.IsWindowTopMost(this)))
                {
                    advancedSettingsForm.ShowDialog(this);
                }
                EventWhenButtonAdvancedSettingsIsClicked?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1831353109 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(1982361036 ^ 1394458787 ^ BnLs.inLf.pn4Q.YnLz), 169);
            }
        }

        #region button Restore Settings
        /// <summary>
        /// Replaces the current-user settings key with the contents of fileBackup by running an
        /// external program elevated, keeping some current values and the license key across the
        /// restore. On success the UI callbacks run and a message is shown. On failure the error is
        /// logged and a blocking message is shown. In both cases the finally block checks that the
        /// settings key was rebuilt.
        /// </summary>
        internal void RestoreSettingsFromFileUITHREADONLY(string fileBackup, string licenseKeyToOverwrite)
        {
            try
            {
                string exe = bIcc.lIcn.Combine(bIcc.lIcn.bIcT(), InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1730452095 ^ BnLs.inLf.pn4Q.An4B));

                bIcc.lIcn.sIcU(exe, true);
                bIcc.lIcn.sIcU(fileBackup, true);

                // When the check on the file text passes, the text is rewritten in place in
                // Unicode before the external program reads it.
                if (bIcc.lIcn.ReadAllText(fileBackup, System.Text.Encoding.Unicode, out var fileText))
                {
                    if (qMW.QM4.tMB(fileText, InH5.AnHh.KnQX(2128409294 ^ 603599422 ^ BnLs.inLf.pn4Q.Vn44)))
                    {
                        fileText = qMW.QM4.OMi(fileText, InH5.AnHh.KnQX(2039977383 ^ 1981022510 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(-1373617747 ^ -668725485 ^ BnLs.inLf.pn4Q.KnWT), false);
                        bIcc.lIcn.WriteAllText(fileBackup, fileText, System.Text.Encoding.Unicode, true);
                    }
                }

                // Values under the hI7W(true) key are captured here, before the settings key is
                // deleted, and written back after the restore, so they outlast it.
                var existingValues = new Dictionary<string, string>();

                if (DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyValueNames(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.hI7W(true), out var currentSettingsKeys))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(27544828 ^ 1329184338 ^ BnLs.inLf.pn4Q.Qn4F) + o5T.t5X.e52(currentSettingsKeys.Length, null), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(556414773 ^ 1462409778 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(1481407671 ^ 376530469 ^ BnLs.inLf.pn4Q.TnWW), 193);

                    foreach (var key in currentSettingsKeys)
                    {
                        // ReadValueString is called for each name returned; a duplicate name would
                        // make Add throw and abort the restore before anything was deleted.
                        existingValues.Add(key, DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.hI7W(true), key, true));
                    }
                }

                var currentLicenseKey = vpT.LicenseKey;

                // A pro-licensed install with no key supplied keeps its current key, so restoring
                // an older backup cannot drop the active license.
                if (vpT.jIOJ == BFPublicEnums.BFLicenseProEnum.ProLicensed && licenseKeyToOverwrite.Length == 0)
                {
                    licenseKeyToOverwrite = currentLicenseKey;
                }

                // Order matters: any older ".RESTORED" copy is removed, the live key is copied to
                // ".RESTORED", and only then is the live key deleted, so the finally block has a
                // copy to fall back on.
                DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + ".RESTORED");
                DirectNShell.Registry.DirectNShellRegistryTools.CopyKeyRecursive(BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + ".RESTORED");
                DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77());

                // The backup path is stripped of double quotes before being placed into the
                // argument string. A false return turns into an exception that carries the result
                // text and code, which sends control to the catch block.
                if (!cINy.lINZ.StartProcessAsAdministrator(vpT, exe, InH5.AnHh.KnQX(-246794088 ^ -1899749288 ^ BnLs.inLf.pn4Q.UnLk) + fileBackup?.Replace("\"", string.Empty) + InH5.AnHh.KnQX(-745913582 ^ -192622732 ^ BnLs.inLf.pn4Q.bnLO), FS5.cSh.QSM(15m), true, out var result, out var resultString))
                {
                    throw new Exception(resultString + InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -783137044 ^ BnLs.inLf.pn4Q.xnW0) + o5T.t5X.e52(result, null) + " occurred when trying to run the restore registry program");
                }

                // Written back as string values even if they were stored with another kind
                // originally.
                foreach (var key in existingValues.Keys)
                {
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.hI7W(true), key, existingValues[key], RegistryValueKind.String);
                }

                // If the value read from the restored key is empty and no key has been chosen yet,
                // the key captured before the restore is used, so the install is not left without
                // one.
                if (DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -672410470 ^ BnLs.inLf.pn4Q.fn4x), true).Length == 0 && licenseKeyToOverwrite.Length == 0)
                {
                    licenseKeyToOverwrite = currentLicenseKey;
                }

                if (licenseKeyToOverwrite.Length > 0)
                {
                    vpT.LicenseKeySet(licenseKeyToOverwrite, "Writing Backup File");
                }

                // Callbacks run in a fixed order: restore clicked, then the load-and-page-shown
                // handler, then the theme, language or DPI change notice, then restore completed.
                EventOnRestoreSettingsClicked?.Invoke();
                EventAfterBaseFormLoadAndMainPageShownUITHREADONLY?.Invoke();
                vpT.RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY(InH5.AnHh.KnQX(-252404653 ^ -1924402836 ^ BnLs.inLf.pn4Q.Wn4G));
                EventAfterRestoreSettingsCompleted?.Invoke();

                PISU.TIS2.GISD(vpT, btnHelpBASE.LinkOnlineHelp, true, BFPublicEnums.BFMessageModeEnum.Info, this, BFPublicEnums.BFMessageBlockModeEnum.NoBlock, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsSuccess, Array.Empty<object>()), BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1022739090 ^ -1356632378 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(888436872 << 4 ^ 1086594307 ^ BnLs.inLf.pn4Q.Fn4V), 238);
                PISU.TIS2.aIS9(vpT, btnHelpBASE.LinkOnlineHelp, this, BFPublicEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsFailed, Array.Empty<object>()), ex, BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
            }
            finally
            {
                // Safety net that runs on success and on failure: if the settings key now has
                // fewer than five value names, the restore is treated as incomplete. The
                // ".RESTORED" copy is then copied back over it and deleted. When the key has five
                // or more names, the ".RESTORED" copy is left in place.
                if (DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyValueNames(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), out var testSettingsValue))
                {
                    if (testSettingsValue.Length < 5)
                    {
                        dITI.wITl.VITc("Restore settings did not complete correctly, recopy over to prevent damage due to invalid settings", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1816113964 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(-1409282273 ^ -297875429 ^ BnLs.inLf.pn4Q.hnWd), 245);
                        DirectNShell.Registry.DirectNShellRegistryTools.CopyKeyRecursive(BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + ".RESTORED", BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, DirectNShell.Registry.DirectNShellRegistryTools.zI77());
                        DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + ".RESTORED");
                    }
                }
            }
        }
        #endregion

        #region button support
        private void lnkHelpBASE_Click(object sender, EventArgs e)
        {
            // Opens the link tagged "Help_HelpMenu" for this product.
            uIt5.WIth.SafeOpenUrl(vpT, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, "Help_HelpMenu"));
        }

        /// <summary>
        /// Selects the page of type wz4.BzL and focuses its Vz7 control; any failure is logged and
        /// the page stays as it was.
        /// </summary>
        internal void FocusOnlineLoginControl()
        {
            try
            {
                var loginPage = MainControl.gjb6<wz4.BzL>();
                MainControl.SelectPage(loginPage);
                loginPage.Vz7.Focus();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -594160590 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1825204367 ^ BnLs.inLf.pn4Q.Gn4D), 268);
            }
        }
        #endregion

        /// <summary>
        /// Opens a general support request from this form. It passes two texts, each made by
        /// applying OMi with an empty replacement to the localized language-help button text, plus
        /// the localized message and description. The form's topmost state is passed along.
        /// </summary>
        private void btnRTLangHelpBASE_Click(object sender, EventArgs e)
        {
            try
            {
                won.GoE.ShowSupportRequest_GeneralSubmissionMode(vpT, this, qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLanguageHelp, Array.Empty<object>()), InH5.AnHh.KnQX(746894496 ^ 1744326101 ^ BnLs.inLf.pn4Q.Bn4X), "", false), qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLanguageHelp, Array.Empty<object>()), InH5.AnHh.KnQX(1208456493 ^ 2017124693 ^ BnLs.inLf.pn4Q.Un4d), "", false), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LanguageHelpMessage, Array.Empty<object>()), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LanguageHelpMessageDescription, Array.Empty<object>()), null, "", IsWindowTopMost);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-997252079 << 5 ^ -21089769 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(~1619615880 ^ -1745574376 ^ BnLs.inLf.pn4Q.NnL8), 280);
            }
        }
        #endregion ButtonClickEvents

        /// <summary>
        /// Returns the help link of MainControl's qjbo page; if reading it throws, the error is
        /// logged and LinkTagID.NULL is returned.
        /// </summary>
        private BFPublicEnums.LinkTagID HelpButtonGetURLCALLBACK()
        {
            try
            {
                return MainControl.qjbo.Rngm;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(263086578 ^ 317044767 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1612955354 ^ BnLs.inLf.pn4Q.Wn4R), 292);

                return BFPublicEnums.LinkTagID.NULL;
            }
        }

        /// <summary>
        /// Asks MainControl to run the method of the page currently selected; exceptions are
        /// logged, not rethrown.
        /// </summary>
        internal void RunCurrentPageSelectedMethod()
        {
            try
            {
                MainControl.RunCurrentPageSelectedMethod();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(724685064 << 1 ^ 239382331 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(2039977383 ^ 364823788 ^ BnLs.inLf.pn4Q.Pn4q), 348);
            }
        }

        /// <summary>
        /// Closing goes through the normal Close path, so OnClosed and its callback run as usual.
        /// </summary>
        private void btnCloseBASE_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1698441312 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(-499308115 ^ -984131522 ^ BnLs.inLf.pn4Q.wn4j), 360);
            }
        }

        /// <summary>
        /// The base handler runs first, then EventOnBaseFormClosed. An exception from the callback
        /// is logged and does not escape the close.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                base.OnClosed(e);

                EventOnBaseFormClosed?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1589344592 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-(1635128217) ^ -1304372654 ^ BnLs.inLf.pn4Q.knWf), 374);
            }
        }

        /// <summary>
        /// The while loop runs at most once because of the break, so components is disposed only
        /// when it is not null and disposing is true. Exceptions from either step are logged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    while (components != null)
                    {
                        components.Dispose();
                        break;
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-93504250 ^ -972719598 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(-745913582 ^ -12356313 ^ BnLs.inLf.pn4Q.knWf), 389);
            }
        }

        /// <summary>
        /// Creates the controls, anchors the footer row to the bottom and MainControl to all four
        /// edges, then sets the form's size, icon, minimum size and maximized state. Layout is
        /// suspended while properties are set and resumed at the end. It is passed to the setup
        /// call first in SetupBaseForm's array, ahead of the derived form's own method.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CbU));
            btnOpenAdvancedSettingsPageButton = new ujYt.djYV();
            btnHelpBASE = new EjdW.Ujd4();
            lnkHelpBASE = new Hj9d.Nj96();
            footerControl = new OjoZ.ejoM();
            MainControl = new mjbn.LjbE();
            btnCloseBASE = new ujYt.djYV();
            MainControl.SuspendLayout();
            SuspendLayout();
            // 
            // btnOpenAdvancedSettingsPage
            // 
            btnOpenAdvancedSettingsPageButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOpenAdvancedSettingsPageButton.Location = new Point(704, 640);
            btnOpenAdvancedSettingsPageButton.Name = "btnOpenAdvancedSettingsPageButton";
            btnOpenAdvancedSettingsPageButton.Size = new Size(160, 24);
            btnOpenAdvancedSettingsPageButton.TabIndex = 120;
            btnOpenAdvancedSettingsPageButton.Text = "OPEN ADVANCED SETTINGS";
            btnOpenAdvancedSettingsPageButton.Click += btnAdvancedSettings_Click;
            // 
            // btnHelpBASE
            // 
            btnHelpBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelpBASE.Location = new Point(8, 640);
            btnHelpBASE.Name = "btnRestoreSettingsShowOffBASE";
            btnHelpBASE.Size = new Size(80, 24);
            btnHelpBASE.TabIndex = 100;
            btnHelpBASE.Text = "RESTORE";
            // 
            // lnkHelpBASE
            // 
            lnkHelpBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lnkHelpBASE.Cursor = Cursors.Hand;
            lnkHelpBASE.Location = new Point(200, 624);
            lnkHelpBASE.Name = InH5.AnHh.KnQX(-1949401866 >> 4 ^ -123237433 ^ BnLs.inLf.pn4Q.VnWS);
            lnkHelpBASE.Size = new Size(496, 40);
            lnkHelpBASE.TabIndex = 124;
            lnkHelpBASE.Text = InH5.AnHh.KnQX(-1136824777 ^ -1138359871 ^ BnLs.inLf.pn4Q.VnWS);
            lnkHelpBASE.Click += lnkHelpBASE_Click;
            // 
            // footerControl
            // 
            footerControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            footerControl.Location = new Point(96, 640);
            footerControl.Name = InH5.AnHh.KnQX(2047571219 ^ 2000933325 ^ BnLs.inLf.pn4Q.Nn4J);
            footerControl.TabIndex = 125;
            footerControl.TabStop = false;
            // 
            // MainControl
            // 
            MainControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MainControl.Location = new Point(8, 8);
            MainControl.Name = InH5.AnHh.KnQX(-252404653 ^ -558686925 ^ BnLs.inLf.pn4Q.bn42);
            MainControl.Size = new Size(972, 616);
            MainControl.TabIndex = 0;
            // 
            // btnCloseBASE
            // 
            btnCloseBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCloseBASE.Location = new Point(872, 640);
            btnCloseBASE.Name = InH5.AnHh.KnQX(~-1843635351 ^ 601797350 ^ BnLs.inLf.pn4Q.TnWW);
            btnCloseBASE.Size = new Size(104, 24);
            btnCloseBASE.TabIndex = 119;
            btnCloseBASE.Text = InH5.AnHh.KnQX(~-966571984 ^ 120031465 ^ BnLs.inLf.pn4Q.Gn4D);
            btnCloseBASE.Click += btnCloseBASE_Click;
            // 
            // CbU
            // 
            ClientSize = new Size(985, 673);
            Controls.Add(btnCloseBASE);
            Controls.Add(footerControl);
            Controls.Add(btnHelpBASE);
            Controls.Add(lnkHelpBASE);
            Controls.Add(btnOpenAdvancedSettingsPageButton);
            Controls.Add(MainControl);
            DoubleBuffered = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Location = new Point(0, 0);
            MinimumSize = new Size(1001, 712);
            Name = "BaseForm";
            Text = "BaseForm";
            WindowState = FormWindowState.Maximized;
            MainControl.ResumeLayout(false);
            MainControl.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Handler shape for work after login and license activation; it receives whether to force
        /// a full reload and whether the language changed, and returns a task whose result is a
        /// bool.
        /// </summary>
        public delegate Task<bool> LoginSuccessfulAndLicenseActiveHandler(bool forceReloadEverything, bool wasLanguageChanged);
    }
}
