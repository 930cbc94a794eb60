/*
 * Serves as a settings page. When the page is selected, it loads localized captions and binds the
 * theme dropdown, the auto-update check boxes and the license control to live settings. Its
 * buttons open a proxy dialog, start an update check, and save or restore settings through a file.
 * Most work goes through qngO(), which supplies the language lookups (bIs1().OIdD), permission
 * checks and the update service. Vng5() supplies the login and restore members, and Rngm carries
 * the page's link tag into export calls and error messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using LangH_FormSettings = ijx.Vj8.Key;

namespace wz4
{
    public partial class BzL : mjbn.LjbE.zngW
    {
        public BzL()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before Rngm is
        /// set; Rngm is later passed to the export window and to the restore-failure message.
        /// </summary>
        public BzL(LinkTagID tagID) : this()
        {
            Rngm = tagID;
        }
        public override TIkc.AIkn MnhI
        {
            get { return EIkN.lIkR.JEza.kEzq(); }
        }
        public override Object PageTextLangKey { get { return LangH_FormSettings.BFFormSettings_Controls_tabOptions; } }

        /// <summary>
        /// Performs no check and returns the type's default value.
        /// </summary>
        public override AEn9.nEnA.GnF5 HandlerFeatureInUseCheck()
        {
            return default(AEn9.nEnA.GnF5);
        }

        #region Private Methods
        /// <summary>
        /// The designer container is released only on an explicit dispose, but base.Dispose runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The whole setup sits in one try block, so an exception part way through is logged by
        /// VITc and every later binding step is skipped.
        /// </summary>
        public override void HandlerPageSelected()
        {
            try
            {
                gbAutoUpdate.Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_gbAutoUpdate);
                lblAutoUpdateWarningBASE.Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_lblAutoUpdateWarningBASE);
                ((Control)btnRTCheckNowBASE).Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnAutoUpdateCheckNow);
                ((Control)btnRTProxySettingsBASE).Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnProxySettings);
                ((Control)btnRTBackupSettingsBASE).Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnBackupSettings);
                ((Control)btnRTBackupSettingsBASE).Visible = s6w.q61.IsAllowed(qngO(), "Settings", "", "");
                ((Control)btnRTRestoreSettingsBASE).Text = qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnRestoreSettings);
                ((Control)btnRTRestoreSettingsBASE).Visible = s6w.q61.IsAllowed(qngO(), "Settings", "", "");
                // Both registry flags are read fresh with NoCaching; a true value shows the locked
                // state and disables the one button named in its block, leaving the other controls
                // alone.
                if (new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", "AutoUpdateON_BetaInsteadOfStable", false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
                {
                    qngO().SettingADMShowLocked(true, Vng5().Lbh);
                    ((Control)btnRTCheckNowBASE).Enabled = false;
                }
                if (new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", "AutoUpdateSteam", false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
                {
                    qngO().SettingADMShowLocked(true, Vng5().Lbh);
                    ((Control)btnRTProxySettingsBASE).Enabled = false;
                }
                // Clearing first means that running this handler again does not add Light and Dark
                // a second time.
                ddTheme.ClearItems();
                ddTheme.AddItem(true, BFColourControlsThemeEnum.Light, qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Strings_ThemeMode_Light), false, (tImq.FIma)EIkN.lIkR.MnId.mnIX());
                ddTheme.AddItem(true, BFColourControlsThemeEnum.Dark, qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Strings_ThemeMode_Dark), false, (tImq.FIma)EIkN.lIkR.xnIj.RnIE());
                // The callback ignores the call made during setup, so only a change made by the
                // user writes the theme and raises the change event.
                ddTheme.SetupRealTime(LangH_FormSettings.BFFormSettings_Controls_gbTheme, gbTheme, kW4.DWL.hWe.PnDx(), kW4.DWL.hWe.bIZp, kW4.DWL.hWe.XIZk(), kW4.DWL.hWe.jIZh(), Vng5().Lbh, (bool isFromSetupCall, ojLN.BjL9<BFColourControlsThemeEnum>.snYZ value) =>
                {
                    if (!isFromSetupCall)
                    {
                        // A null selection becomes enum value 0, and AutomaticDetection is
                        // replaced by the result of HWu() before storing, so the stored theme is
                        // never AutomaticDetection.
                        BFColourControlsThemeEnum mode = (BFColourControlsThemeEnum)(value == null ? 0 : (int)value.jnYa);
                        if (mode == BFColourControlsThemeEnum.AutomaticDetection) { mode = kW4.DWL.HWu(); }
                        kW4.DWL.hWe.aIZf(mode);
                        kW4.DWL.xWW(null);
                        // Raised after the theme is stored and xWW has run, so listeners see the
                        // new value.
                        qngO().RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY("Theme");
                    }
                }, null);
                // The two branches differ only in the caption key; both bind the same setting dH2
                // and the same handler.
                if (qngO().wIf7() == Jd3.AppConstants.xdm)
                {
                    chkAutoUpdate.SetupRealTime(LangH_FormSettings.BFFormSettings_Controls_chkAutoUpdateSteam, dHj.dHI.dH2, Vng5().Lbh, new DjSS.fjSU.rnYi(chkAutoUpdate_SettingChanged), null);
                }
                else
                {
                    chkAutoUpdate.SetupRealTime(LangH_FormSettings.BFFormSettings_Controls_chkAutoUpdate, dHj.dHI.dH2, Vng5().Lbh, new DjSS.fjSU.rnYi(chkAutoUpdate_SettingChanged), null);
                }
                // The beta box writes LHU only on user changes; its last argument is a delegate
                // that returns chkAutoUpdate.ijSM when called.
                chkAutoUpdateBeta.SetupRealTime(LangH_FormSettings.BFFormSettings_Controls_chkAutoUpdateBeta, dHj.dHI.LHU, Vng5().Lbh, new DjSS.fjSU.rnYi((bool isFromSetupCall, bool isChecked) =>
                {
                    if (!isFromSetupCall)
                    {
                        dHj.dHI.LHU.aIZf(isChecked);
                    }
                }), new UTv.xTF.nEiQ(() => chkAutoUpdate.ijSM));
                // Wires the license control to the product ID and to two callbacks taken from
                // Vng5(); the fifth argument is the negation of YngK.
                Vz7.SetupRealTime(qngO(), qngO().ProductID, Vng5().QbC, true, !YngK, new ejc0.rjcC.knYh(Vng5().ApiLoginLicenseLoaded), new ejc0.rjcC.knY5(Vng5().ApiLoginSuccessful));
            }
            catch (Exception exc) { dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
        }
        /// <summary>
        /// Runs for both the setup call and user changes; only a user change writes dH2, but the
        /// control states below are recomputed every time.
        /// </summary>
        private void chkAutoUpdate_SettingChanged(bool isFromSetupCall, bool isChecked)
        {
            if (!isFromSetupCall)
            {
                dHj.dHI.dH2.aIZf(isChecked);
            }
            lblAutoUpdateWarningBASE.ForeColorOVERRIDE = Color.Red;
            // When dH2.jIZh() is true, both boxes are disabled and the warning is hidden;
            // otherwise the main box is enabled, the warning shows only while ijSM is false, and
            // the beta box's enabled state comes from SetEnabledFromValues.
            if (dHj.dHI.dH2.jIZh())
            {
                ((Control)chkAutoUpdate).Enabled = false;
                ((Control)chkAutoUpdateBeta).Enabled = false;
                lblAutoUpdateWarningBASE.Visible = false;
            }
            else
            {
                ((Control)chkAutoUpdate).Enabled = true;
                lblAutoUpdateWarningBASE.Visible = !chkAutoUpdate.ijSM;
                chkAutoUpdateBeta.SetEnabledFromValues();
            }
        }
        #endregion
        #region Private Event Handlers
        private void btnRTProxySettingsBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog once the modal ShowDialog returns.
                using (GarneNix.Forms.BFFormProxySettings fm = new GarneNix.Forms.BFFormProxySettings(qngO(), this.ingJ(), HIo5.gIoh.IsWindowTopMost((Form)this.ingJ()), uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(qngO().ProductID, "BFGuiSystem-ProxyForm")))
                {
                    fm.ShowDialog(this);
                }
            }
            catch (Exception exc) { dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
        }
        private void btnRTCheckNowBASE_Click(object sender, EventArgs e)
        {
            // Passes the current value of dH2 and tags the request as coming from the Check Now
            // button.
            try { qngO().yIsV().CheckForUpdateStartDONOTUSE(dHj.dHI.dH2.PnDx(), true, BFUpdateReasonEnum.Manual_CheckNowButton); }
            catch (Exception exc) { dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
        }
        private void btnRTBackupSettingsBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports from the CurrentUser hive, under the key returned by zI77().
                zI7Z.RegistryExporter appSettings = new zI7Z.RegistryExporter(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77());
                appSettings.SaveSettingsToFileWithWindow(qngO(), this.ingJ(), Rngm, qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnBackupSettings), qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Strings_RegistryExportSuccess), "", out string exportedFilePath);
                // A null path returns before the JIKP callback runs.
                if (exportedFilePath == null) { return; }
                // JIKP may be unset; the null-conditional call then does nothing.
                zIfU.BFData.JIKP?.Invoke(exportedFilePath);
            }
            catch (Exception exc) { dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
        }
        private void btnRTRestoreSettingsBASE_Click(object sender, EventArgs e)
        {
            string importUnzippedFolder = null;
            try
            {
                string startPath = zI7Z.RegistryExporter.cI7y(qngO());
                // Falls back to My Documents when dIcS rejects the remembered start path.
                if (!bIcc.lIcn.dIcS(startPath, false))
                {
                    startPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                // The picker is filtered to *.wzSET files; a false result or a null folder ends
                // the restore before any setting changes.
                if (!uN7.ENO.DNq(this.ingJ(), new HIep.tIew[] { new HIep.tIew("*.wzSET", true) }, qngO().bIs1().MIdV(), true, qMW.QM4.OMi(qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Controls_btnRestoreSettings), ".wzSET", "", false), startPath, "", out importUnzippedFolder)) { return; }
                if (importUnzippedFolder == null) { return; }
                // The confirmation prompt is skipped only when MImA reads true; answering no
                // aborts the restore.
                if (!tImF.GImg.MImA.PnDx())
                {
                    if (!xISJ.MIS7.Show(qngO(), this.ingJ(), LinkTagID.NULL, qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Strings_RestoreSettingsPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question)) { return; }
                }
                // The folder is restored and handed to JIKP, then Invalidate(true) repaints this
                // page and its child controls.
                Vng5().RestoreSettingsFromFileUITHREADONLY(importUnzippedFolder, "");
                zIfU.BFData.JIKP?.Invoke(importUnzippedFolder);
                this.Invalidate(true);
            }
            catch (Exception exc)
            {
                dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The exception is logged first, then shown to the user in a blocking message.
                PISU.TIS2.aIS9(qngO(), Rngm, this.ingJ(), BFMessageBlockModeEnum.Block, qngO().bIs1().OIdD(LangH_FormSettings.BFFormSettings_Strings_RestoreSettingsFailed), exc, BFMessageFocusModeEnum.DoNothing);
            }
        }
        private void gbAutoUpdate_FontChanged(object sender, EventArgs e)
        {
            // Repaints the group box so it redraws with the new font.
            gbAutoUpdate.Invalidate();
        }
        #endregion
    }
}
