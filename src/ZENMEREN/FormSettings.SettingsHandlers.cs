/*
 * Event handlers for the settings form. A language list keeps the user's non-master pick as the
 * single checked entry. Buttons open the advanced and proxy dialogs, save and restore current-user
 * registry settings, switch the license to free, and open links or support requests. Every handler
 * and helper with a try block sends any exception to the same logging call, so a failure is logged
 * instead of reaching the message loop. Restoring settings deletes the stored license file and
 * registry license data before importing, and in one branch reactivates the key captured when the
 * button was clicked.
 */
using ElvoRio;
using BFClientTools.BFClientServers;
using ElvoRio.BFControls;
using BFClientTools.BFControlsEnhanced;
using BFClientTools.BFGeneralTypes;
using BFClientTools.BFLocalisation;
using BFClientTools.BFPublicEnums;
using ZENMEREN.BFInterfaceControls.BFNotificationControls;
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZENMEREN
{
    public partial class FormSettings : GpV.opq
    {
        private void lvLang_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            try
            {
                // Only items of this generic list-item type carry a language file in SnTk; any
                // other item is treated as an error and ends up in the catch block's log call.
                Gj7P.ej7o<vI6q.LanguageFile>.AnT0? item = e.Item as Gj7P.ej7o<vI6q.LanguageFile>.AnT0;
                if (item == null)
                {
                    throw new Exception("Shouldn't happen");
                }

                if (item.SnTk == null)
                {
                    throw new Exception("Shouldn't happen");
                }

                // Master files can never stay checked: checking one shows the error text held in
                // LIdT (only when that text is non-empty), and the item is then unchecked again.
                if (item.SnTk.fI6o == BFDEF__LocalisationFileType.MASTER)
                {
                    if (item.Checked)
                    {
                        if (item.SnTk.LIdT.Length > 0)
                        {
                            PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, item.SnTk.LIdT, "", nPQ.LinkOnlineHelp, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                        }
                    }
                    // This runs whether the click checked or unchecked the master item, so it
                    // always ends unchecked.
                    item.Checked = false;
                }
                else
                {
                    // Unchecking a non-master item is refused if it leaves nothing checked. For
                    // example, with one checked language the count below is 0, so the item is
                    // re-checked and the handler returns.
                    if (!item.Checked)
                    {
                        int checkedCount = 0;
                        foreach (Gj7P.ej7o<vI6q.LanguageFile>.AnT0 checkedItem in dP7.bjhE)
                        {
                            if (checkedItem.Checked)
                            {
                                checkedCount++;
                            }
                        }
                        if (checkedCount == 0)
                        {
                            item.Checked = true;
                            return;
                        }
                    }

                    // A checked non-master item unchecks every other checked item in dP7.bjhE,
                    // comparing by Index so the item the user clicked stays checked.
                    foreach (Gj7P.ej7o<vI6q.LanguageFile>.AnT0 checkedItem in dP7.bjhE)
                    {
                        if (checkedItem.Checked)
                        {
                            if (checkedItem.Index != item.Index)
                            {
                                checkedItem.Checked = false;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so the list stays usable after a failure.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        private void btnAdvancedSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The advanced dialog is modal and its using block disposes it once closed, so the
                // delegate below runs only after the user has finished with it.
                using (Dx0.gxC advancedSettingsForm = new Dx0.gxC(vpT, this, HIo5.gIoh.IsWindowTopMost(this)))
                {
                    advancedSettingsForm.ShowDialog(this);
                }
                // Copying iGa to a local first makes the null check and the call use the same
                // delegate reference.
                UTv.xTF.KEiY? c = iGa;
                c?.Invoke();
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnProxySettings_Click(object? sender, EventArgs e)
        {
            try
            {
                using B8B.f8s f8s = new B8B.f8s(vpT, this, HIo5.gIoh.IsWindowTopMost(this), uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -846610607 ^ BnLs.inLf.pn4Q.anLi)));
                // The proxy dialog is created with a using declaration, so it is disposed when the
                // try block ends, after ShowDialog returns.
                f8s.ShowDialog(this);
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        private void btnBackupSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The exporter works on the current-user hive; the second argument comes from zI77
                // and is passed through unchanged.
                zI7Z.RegistryExporter registryManager = new(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77());
                // The save call shows its own window with localized title and success text, and
                // reports the written file's checksum through the out parameter.
                registryManager.SaveSettingsToFileWithWindow(vpT, this, nPQ.LinkOnlineHelp, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnBackupSettings), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RegistryExportSuccess), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2018886944 ^ BnLs.inLf.pn4Q.VnWg), out string fileChecksum);

                // Listeners are told about the saved file only when a checksum came back. A null
                // checksum means the handler is skipped.
                if (fileChecksum != null)
                {
                    // The handler is read into a local so the null check and the call see the same
                    // value.
                    zIfU.BFData.JEp2? settingsSavedHandler = zIfU.BFData.JIKP;
                    if (settingsSavedHandler != null)
                    {
                        settingsSavedHandler(fileChecksum);
                    }
                }
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        private async void btnRestoreSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The license key active before the restore is captured here and passed in,
                // because the restore deletes stored license data and the trial branch uses this
                // key to reactivate afterwards. Catching here matters since exceptions escaping an
                // async void handler are not returned to any caller.
                await RestoreSettingsFromFileAsyncUITHREADONLY(FUxI.PUx4.P3x9(), this.m_licenseManager.ActiveLicenseKey);
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        
        private async Task RestoreSettingsFromFileAsyncUITHREADONLY(string fileBackup, string licenseKeyToOverwrite)
        {
            try
            {
                // When the check returns false the app is forced into free mode before anything is
                // deleted. In both branches the license file is deleted directly rather than to
                // the recycle bin, and registry license data is cleared before the import.
                if (await this.IsCurrentDebugInfoCorrectTrialOrNot() == false)
                {
                    this.m_licenseManager.ForceFreeMode();

                    (this.m_licenseManager as BFPublicGenericFunctions.BFLicensing.PurchaseAndActivationFramework).DeleteLicenseKeyFile(deleteToRecycleBin: false, this.m_client.UserNameLastUsed);
                    (this.m_licenseManager as BFPublicGenericFunctions.BFLicensing.PurchaseAndActivationFramework).DeleteAllLicensesAndDataFromRegistry(true, MAYB.WAYa.eAYt());

                    // The key given to the exporter is read without verification, and only after
                    // the deletions above.
                    zI7Z.RegistryExporter registryManager = new(BFRegistryHiveEnum.CurrentUser, m_licenseManager.GetLicenseKeyNoVerification());
                    // A false result means the import failed; vt9 then holds the status text shown
                    // in the failure box.
                    if (registryManager.TryRestoreSettingsFromFileWithWindow(vpT, this, nPQ.LinkOnlineHelp, null, true, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnRestoreSettings), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RegistryRestoreSuccess), fileBackup, IsWindowTopMost, out BFPublicValueTuple vt9) == false)
                    {
                        using (BMB9.b9L restoreRegistryFailureMessageBox = new(vpT, this, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnRestoreSettings), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RegistryRestoreFailure), vt9.GetStatus1Or2Text(), IsWindowTopMost))
                        {
                            restoreRegistryFailureMessageBox.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    (this.m_licenseManager as BFPublicGenericFunctions.BFLicensing.PurchaseAndActivationFramework).DeleteLicenseKeyFile(deleteToRecycleBin: false, this.m_client.UserNameLastUsed);
                    (this.m_licenseManager as BFPublicGenericFunctions.BFLicensing.PurchaseAndActivationFramework).DeleteAllLicensesAndDataFromRegistry(true, MAYB.WAYa.eAYt());

                    zI7Z.RegistryExporter registryManager = new(BFRegistryHiveEnum.CurrentUser, m_licenseManager.GetLicenseKeyNoVerification());
                    // Same import as the other branch, with its own out variable; a failure shows
                    // the same localized message box.
                    if (registryManager.TryRestoreSettingsFromFileWithWindow(vpT, this, nPQ.LinkOnlineHelp, null, true, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnRestoreSettings), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RegistryRestoreSuccess), fileBackup, IsWindowTopMost, out BFPublicValueTuple vt10) == false)
                    {
                        using (BMB9.b9L restoreRegistryFailureMessageBox = new(vpT, this, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnRestoreSettings), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RegistryRestoreFailure), vt10.GetStatus1Or2Text(), IsWindowTopMost))
                        {
                            restoreRegistryFailureMessageBox.ShowDialog(this);
                        }
                    }

                    //key was cleared, so restore our current key
                    if (!string.IsNullOrEmpty(licenseKeyToOverwrite))
                    {
                        // Activation runs first, then the key is added to the in-memory list; both
                        // are skipped when the captured key was null or empty.
                        m_licenseManager.AttemptToActivateLicenseSync(licenseKeyToOverwrite);
                        await ProtectedFather.AddExtraLicenseKeyValidToMemoryAsync(licenseKeyToOverwrite);
                    }
                }

                // Runs after either branch, and whether or not the import succeeded, with
                // forceDebugInfoReload set to false.
                await this.UpdateAndShowDebugInfoAsync(false);
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2016:Forward the \'CancellationToken\' parameter to methods", Justification = "Waiting for fix https://github.com/dotnet/roslyn-analyzers/issues/3588")]
        private async Task UpdateAndShowDebugInfoAsync(bool forceDebugInfoReload)
        {
            await Task.CompletedTask;
        }


        private void WG0(object a, FormClosedEventArgs b)
        {
            // Closing the form triggers a forced garbage collection.
            MUK.DUB.ForceGarbageCollection("");
        }


        private void btnLicenseKeyFree_Click(object? sender, EventArgs e)
        {
            try
            {
                // The prompt depends on vpT.XIKI(): false selects the paid-to-free text, true
                // selects the trial-to-free text.
                if (!vpT.XIKI())
                {
                    if (xISJ.MIS7.Show(vpT, this, LinkTagID.NULL, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_ChangeToFreeFromPaidPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                    {
                        // Only a Yes answer clears iPs and sets JPn. Declining leaves both
                        // unchanged in either branch.
                        iPs.Text = "";
                        JPn = true;
                    }
                }
                else
                {
                    if (xISJ.MIS7.Show(vpT, this, LinkTagID.NULL, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_ChangeToFreeFromTrialPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                    {
                        iPs.Text = "";
                        JPn = true;
                    }
                }
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2016:Forward the \'CancellationToken\' parameter to methods", Justification = "Waiting for fix https://github.com/dotnet/roslyn-analyzers/issues/3588")]
        private void iGA(object a, EventArgs b)
        {
            // FocusOnlineLoginControl is passed in as a callback, so the licenses window can bring
            // the user back to FP3 on its tab.
            FP3.ShowMyLicensesWindow(false, FocusOnlineLoginControl);
        }


        private void TG9(object a, EventArgs b)
        {
            // Opens a product link resolved from a link tag for the current ProductID.
            uIt5.WIth.SafeOpenUrl(vpT, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(1253894659 ^ 357913462 ^ BnLs.inLf.pn4Q.FnLq)));
        }

        protected void FocusOnlineLoginControl()
        {
            try
            {
                // FP3 must sit directly on a TabPage. Otherwise an exception with an empty message
                // is thrown and logged, and nothing is selected or focused.
                if (FP3.Parent is not TabPage tabPage)
                {
                    throw new Exception("");
                }
                // The tab is selected before calling Focus, because a control on a tab page that
                // is not shown cannot take focus.
                SelectTabPage(tabPage);

                FP3.Focus();
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        private void sGR(object a, EventArgs b)
        {
            // Opens another product link, resolved the same way from a tag and the ProductID.
            uIt5.WIth.SafeOpenUrl(vpT, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(1771785018 ^ 1770049950 ^ BnLs.inLf.pn4Q.VnWS)));
        }

        private void LoadOurAppsHtml()
        {
            try
            {
                // The browser control must exist. When sPc is null an exception is thrown and
                // logged, and no URL is loaded.
                if (sPc != null)
                {
                    NameValueCollection settings = new NameValueCollection();
                    settings.Add(InH5.AnHh.KnQX(1717301895 >> 3 ^ 306932187 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(-1409282273 ^ -249194889 ^ BnLs.inLf.pn4Q.Vn44));
                    settings.Add("hostAppThemeID", vpT.uIsc());
                    // The DPI value is cast to int before conversion, so any fraction is dropped.
                    settings.Add("hostAppDPI", Convert.ToString((int)oIRR.hIR9.tIRZ()));
                    // Width and height are taken from the client area of the form returned by
                    // sPc.IIqD().
                    settings.Add("hostAppFormWidth", Convert.ToInt32(sPc.IIqD().ClientSize.Width).ToString());
                    settings.Add("hostAppFormHeight", Convert.ToInt32(sPc.IIqD().ClientSize.Height).ToString());
                    settings.Add("hostAppLanguageID", vpT.bIs1().aId0());
                    // The UTC tick count changes on every call, so no two generated URLs are the
                    // same.
                    settings.Add("vTk", DateTime.UtcNow.Ticks.ToString());
                    // The Windows theme key is added only when automatic detection reports Dark.
                    // For a light theme the key is simply absent.
                    if (kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Dark)
                    {
                        settings.Add("hostAppThemeWindows", InH5.AnHh.KnQX(-230138159 ^ -1351759943 ^ BnLs.inLf.pn4Q.Vn44));
                    }
                    // Any page still loading is stopped before the new URL is loaded.
                    sPc.Stop();
                    // The loopback host is joined to whatever T3G builds from the collected
                    // settings.
                    sPc.LoadUrl("http://127.0.0.1:" + K3x.Q38.T3G(settings));
                }
                else
                {
                    throw new Exception("brtE");
                }
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnLicenseKeyRequestTrialBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the general support-request window with localized title, message and
                // description texts for a trial request; the text built in between includes
                // vpT.MIBA().
                won.GoE.ShowSupportRequest_GeneralSubmissionMode(vpT, this, qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial), InH5.AnHh.KnQX(-539085880 ^ -1128303284 ^ BnLs.inLf.pn4Q.LnLm), "", false), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1713166978 ^ BnLs.inLf.pn4Q.rnWv) + vpT.MIBA() + InH5.AnHh.KnQX(681608544 >> 1 ^ 466703541 ^ BnLs.inLf.pn4Q.Fn4V) + qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial), InH5.AnHh.KnQX(1747777553 ^ 2137029020 ^ BnLs.inLf.pn4Q.fn4x), "", false), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LicenseKeyRequestTrialMessage), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LicenseKeyRequestTrialDescription), null, "", IsWindowTopMost);
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnLangHelpBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Same support-request window as above, filled with the language-help texts
                // instead.
                won.GoE.ShowSupportRequest_GeneralSubmissionMode(vpT, this, qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLanguageHelp), InH5.AnHh.KnQX(-230338834 ^ -1053455698 ^ BnLs.inLf.pn4Q.VnWg), "", false), qMW.QM4.OMi(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLanguageHelp), InH5.AnHh.KnQX(~1619615880 ^ -378521967 ^ BnLs.inLf.pn4Q.KnWT), "", false), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LanguageHelpMessage), vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LanguageHelpMessageDescription), null, "", IsWindowTopMost);
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnLicenseKeyBuyBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the purchase-related link resolved from a tag and the ProductID, through
                // the same link helper as the other link handlers.
                uIt5.WIth.SafeOpenUrl(vpT, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(vpT.ProductID, InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -2095393491 ^ BnLs.inLf.pn4Q.TnWW)));
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnLicenseKeyRestoreTrialBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty result from VGB means there is nothing to restore, so iPs keeps its
                // current text.
                string versionOnlineTrialProductionOnly = VGB();
                if (versionOnlineTrialProductionOnly.Length == 0)
                {
                    return;
                }
                iPs.Text = versionOnlineTrialProductionOnly;
            }
            catch (System.Exception c)
            {
                dITI.wITl.VITc("", c, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        private void FGN(object a, EventArgs b)
        {
            // Invalidating KP1 makes it repaint on the next paint cycle.
            KP1.Invalidate();
        }
    }
}
