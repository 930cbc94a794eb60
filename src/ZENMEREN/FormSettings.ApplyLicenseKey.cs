/*
 * Handles an Apply click where the license key may have changed. The outer method disables the
 * settings buttons and runs three stages: the license step, then the optional ValidateBeforeSave
 * hook, then the form save. It re-enables buttons in a finally block. The license step either
 * clears the key, or validates and stores the key from the text box, showing info messages on the
 * way. When the license changed, it can also offer to restore settings from a file. Both methods
 * touch controls and await UI-thread helpers, so they must run on the UI thread, and a false
 * result from any stage stops the later ones.
 */
using System;
using System.Threading.Tasks;

namespace ZENMEREN
{
    public partial class FormSettings : GpV.opq
    {
        /// <summary>
        /// Returns true only when all three stages succeed; a null ValidateBeforeSave counts as
        /// passing.
        /// </summary>
        private async Task<bool> ProcessApplyClickedLicenseKeyAsync(bool forceReloadEverything)
        {
            try
            {
                // Disabling these first keeps them from being clicked while the awaited steps
                // below are still pending.
                RestoreDefaultAppFormUIThreadOnly_Button.Enabled = (false);
                SaveAsConfigFile_Button.Enabled = (false);
                ApplySettings_Button.Enabled = (false);
                Cancel_Button.Enabled = (false);


                if (await this.ProcessApplyClickedLicenseKeyAsyncUITHREADONLY())
                {
                    if (ValidateBeforeSave == null || ValidateBeforeSave())
                    {
                        if (await this.FormSaveAsyncUITHREADONLY(forceReloadEverything))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // Runs on every exit, including an exception from the save; Cancel_Button is not
                // set back here, so its state is left to UpdateButtonStates.
                RestoreDefaultAppFormUIThreadOnly_Button.Enabled = (true);
                SaveAsConfigFile_Button.Enabled = (true);
                ApplySettings_Button.Enabled = (true);
                UpdateButtonStates();
            }
        }

        /// <summary>
        /// Returns true when the caller should go on to save, and false when validation fails, an
        /// exception is caught, or settings were restored from a file instead of saved.
        /// </summary>
        private async Task<bool> ProcessApplyClickedLicenseKeyAsyncUITHREADONLY()
        {
            try
            {
                // Read before the stored key is touched, so the check near the end reflects the
                // state at entry.
                var bLicenseChanged = !ApplicationInfo.QIBz();

                if (bWriteLicenseRegistryValue)
                {
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "RUC", InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1648475063 ^ BnLs.inLf.pn4Q.RnLJ), Microsoft.Win32.RegistryValueKind.String);
                }

                if (!ApplicationInfo.TIB8())
                {
                    // We need to clean this.LicenseKey_TextBox.Text so it can save cleanly
                    this.LicenseKey_TextBox.Text = jIXv.AIXF.LicenseKeyClean(this.LicenseKey_TextBox.Text);
                }

                if (string.IsNullOrEmpty(LicenseKey_TextBox.Text))
                { //We're removing the license
                    var bRemovedDesktopAndLicense = false;
                    // Example: stored key "ABC" and an empty box differ, so settings are backed
                    // up, the removal message is shown and the flag is set; if the stored key is
                    // already empty, nothing is shown.
                    if (!LicenseKey_TextBox.Text.Equals(ApplicationInfo.LicenseKey, StringComparison.Ordinal))
                    {
                        ApplicationInfo.LicenseKeyDowngradeBackupSettings();
                        PISU.TIS2.GISD(ApplicationInfo, HelpLinks.LinkOnlineHelp, true, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, ApplicationInfo.bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_LicenseProcessRemoved, Array.Empty<object>()), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                        bRemovedDesktopAndLicense = true;
                    }

                    // The key is cleared whether or not it changed, and true lets the caller save.
                    ApplicationInfo.LicenseKeySet("", InH5.AnHh.KnQX(-1231605120 ^ -2047986988 ^ BnLs.inLf.pn4Q.VnWg));
                    if (bRemovedDesktopAndLicense && ApplicationInfo.ProductID == ElvoRio.BFPublicEnums.BFProductID.CalroRel)
                    {
                        AIkK.CIkB.SetWindowsSecondaryTaskbarEnabled(true);
                    }
                    return true;
                }

                // Validation uses the trimmed text and reports the formatted key, status and
                // features through out parameters.
                if (!jIXv.AIXF.LicenseValidateDESKTOPONLY(
                    this.ApplicationInfo,
                    LicenseKey_TextBox.Text.Trim(),
                    true,
                    ApplicationInfo.iIO5,
                    out var licenseKeyFormatted,
                    out var licenseMessageToUserAndLogFiles,
                    out var licenseDate,
                    out var licenseKeyVersion,
                    out var licenseKeyType,
                    out var licenseId,
                    out var tIsTrial,
                    out var newLicenseStatus,
                    out var LicenseProFeatures))
                {
                    ApplicationInfo.ShowInvalidLicenseMessage(this, newLicenseStatus, LicenseProFeatures, null, null, InH5.AnHh.KnQX(~1619615880 ^ -1616516381 ^ BnLs.inLf.pn4Q.FnWl));
                    Settings_TabControl.SelectTab(LicenseKey_TabPage);
                    LicenseKey_TabPage.Focus();
                    // Puts the stored key back in the box and selects it, so the rejected entry is
                    // not saved and the user can retype it.
                    LicenseKey_TextBox.Text = ApplicationInfo.LicenseKey;
                    LicenseKey_TextBox.Focus();
                    LicenseKey_TextBox.SelectAll();
                    return false;
                }

                // The formatted key replaces the typed text, so the comparison and the stored
                // value both use the formatted form.
                LicenseKey_TextBox.Text = licenseKeyFormatted;
                if (!ApplicationInfo.TIB8() && !LicenseKey_TextBox.Text.Equals(ApplicationInfo.LicenseKey, StringComparison.Ordinal))
                {
                    // Picks between two info messages based on licenseDate; the trial message
                    // takes licenseDate as its format argument and also writes
                    // licenseMessageToUserAndLogFiles.
                    if (jOF.UOg.mO0(licenseDate) || jIXv.AIXF.GIXH(licenseDate))
                    {
                        PISU.TIS2.GISD(ApplicationInfo, HelpLinks.LinkOnlineHelp, true, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, ApplicationInfo.bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_LicenseProcessPro, Array.Empty<object>()), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                    }
                    else
                    {
                        PISU.TIS2.GISD(ApplicationInfo, HelpLinks.LinkOnlineHelp, true, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, AIdU.zId2.DIdg(ApplicationInfo.bIs1().jIdC(ijx.Vj8.KeyProductSpecific.LicenseValidate_Strings_LicenseProcessTrial, ApplicationInfo.ProductID, Array.Empty<object>()), out licenseMessageToUserAndLogFiles, new object[] { licenseDate }), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                    }
                }

                ApplicationInfo.LicenseKeySet(LicenseKey_TextBox.Text, InH5.AnHh.KnQX(-185926398 ^ -1882991139 ^ BnLs.inLf.pn4Q.rnWv));

                // The restore prompt is only reached when bLicenseChanged is true and TIB8()
                // returns false.
                if (!bLicenseChanged || ApplicationInfo.TIB8())
                {
                    return true;
                }

                var RestorePath = bIcc.lIcn.Combine(zI7Z.RegistryExporter.cI7y(ApplicationInfo), zI7Z.RegistryExporter.sI7k());
                // If the check on RestorePath fails, there is nothing to offer, so the save goes
                // ahead.
                if (!bIcc.lIcn.sIcU(RestorePath, false))
                {
                    return true;
                }

                var backupAgeInDays = ApplicationInfo.bIs1().qIdZ();

                //We need the update time of the target file.
                var current = bIcc.lIcn.mIcr(RestorePath);
                // DateTime.MinValue means no time was read, so the default age text from qIdZ() is
                // kept.
                if (current != DateTime.MinValue)
                {
                    var totalDays = DateTime.UtcNow.Subtract(current).TotalDays;
                    // A file time later than now gives a negative span, which is clamped to zero;
                    // a file written 2.5 days ago gives 2.5.
                    if (totalDays < 0d)
                    {
                        totalDays = 0d;
                    }
                    backupAgeInDays = totalDays.ToString(InH5.AnHh.KnQX(-364667116 >> 3 ^ -148695046 ^ BnLs.inLf.pn4Q.RnLG));
                }

                // Declining the prompt returns true, so the normal save runs.
                if (!xISJ.MIS7.Show(ApplicationInfo, this, ElvoRio.BFPublicEnums.LinkTagID.NULL, ApplicationInfo.bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_LicenseProcessProRestoreSettingsPrompt, new object[] { backupAgeInDays }), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, ElvoRio.BFPublicEnums.BFMessageModeEnum.Question))
                {
                    return true;
                }

                await this.RestoreSettingsFromFileAsyncUITHREADONLY(RestorePath, LicenseKey_TextBox.Text);
                // Returns false after restoring, so the outer method skips ValidateBeforeSave and
                // the form save.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false; the outer finally still
                // re-enables the buttons.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "MeridianAccessTerminalWindow.ProcessApplyClickedLicenseKey()", "MeridianAccessTerminalWindow.cs", 574);
                return false;
            }
        }

    }
}
