/*
 * Localizes the settings form and runs its troubleshooting actions. Whenever theme, language or
 * DPI changes, it rebuilds captions, tooltips, combo-box items and feature-gated visibility, and
 * only then hands off to the base implementation. The help button asks the currently selected tab,
 * through the TabData in its Tag, which link to open. The troubleshooting handlers write or delete
 * the generated debug log, copy DiagnosticsString to the clipboard, or export it to a text file.
 * The open, clear, copy and export handlers catch exceptions, log them and show a blocking message
 * box instead of letting them escape.
 */
#region Using Directives

using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

#endregion

namespace ZENMEREN
{

    public partial class FormSettings : SettingsFormBase
    {

        /// <summary>
        /// Re-runs on each theme, language or DPI change, so every step must be safe to repeat:
        /// combo boxes are cleared before refilling, and the help button and the real-time license
        /// control are configured again. The help button gets HelpButtonGetURLCALLBACK, so its link
        /// follows the selected tab rather than being fixed here.
        /// </summary>
        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(MonitorScale monitorScale)
        {

            // Init
            this.SetWindowIconTitle(LanguageDatabase.ProductIcon256, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_Title));
            // Init general
            this.helpButton1.ConfigControl(LanguageDatabase, new HelpButton.HelpButtonGetURLCALLBACK(HelpButtonGetURLCALLBACK), LinkTagID.NULL, "");
            // Setup RS Live, may require form to exist
            this.visitRS1.SetupRealTime(LanguageDatabase, LanguageDatabase.ProductID, protectedKey, true, true, ApiLoginLicenseLoaded, APILoginSuccessful);
            // These tooltips are interpolated from ProductName at call time rather than looked up
            // through LanguageDatabase, so they follow the product name, not the chosen language.
            ToolTips().SetToolTipOnControl(btnVisitRS, $"Opens Web Browser for {this.ProductName}.\r\nClick to see information about your license.");
            ToolTips().SetToolTipOnControl(btnHelpPage, $"Legacy Documentation for {this.ProductName}.");
            ToolTips().SetToolTipOnControl(btnVisitBF, $"Opens Web Browser for {this.ProductName} website.");
            ToolTips().SetToolTipOnControl(btnHelp, "Opens Web Browser for Local Help Documentation.");

            //UI Translation
            this.btnCancel.Text = LanguageDatabase.Language().Cancel();
            this.dontShowAgainCheckBxx1.Text = LanguageDatabase.Language().DontShowAgain();
            this.btnApply.Text = LanguageDatabase.Language().Translate(Key.Words_Apply);
            this.btnAdvancedOptions.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnAdvancedSettings);
            this.tabPageOptions.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabOptions);
            this.gbAutoUpdate.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_gbAutoUpdate);
            this.gbOptionsTheme.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_gbTheme);
            // Clearing first makes repeated calls replace the Light and Dark entries instead of
            // appending a second pair after each language or theme change.
            this.cbTheme.ClearItems();
            // The enum value is what the combo stores and selects on, while DisplayValue is the
            // translated label, so changing language never changes the stored theme.
            this.cbTheme.AddItem(InvokeChecksOnce: true, OriginalValue: BFColourControlsThemeEnum.Light,
                DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_ThemeMode_Light),
                DisplayIcon: false, DisplayIconObjecT: (ThemeIcon)IconResources.Icons.LightMode()
            );
            this.cbTheme.AddItem(InvokeChecksOnce: true, OriginalValue: BFColourControlsThemeEnum.Dark,
                DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_ThemeMode_Dark),
                DisplayIcon: false, DisplayIconObjecT: (ThemeIcon)IconResources.Icons.DarkMode()
            );
            // Runs only after both theme items exist, because it is given the filled combo
            // together with the preview panel.
            ColourControls.Singleton.SetupThemeCombo(LanguageDatabase, cbTheme, pnlThemePreview);
            this.btnBackupSettings.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnBackupSettings);
            // Each settings button is shown or hidden by a FeatureAccess check on its own feature
            // name, so a button can be translated yet stay invisible.
            this.btnBackupSettings.Visible = FeatureAccess.IsAllowed(LanguageDatabase, "BackupSettings", "", "");
            this.btnResetSettingsToDefault.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnRestoreSettings);
            this.btnResetSettingsToDefault.Visible = FeatureAccess.IsAllowed(LanguageDatabase, "RestoreSettings", "", "");
            // Steam builds get their own auto-update caption; every other distribution channel
            // falls through to the generic caption.
            if (LanguageDatabase.DistributionChannel() == DistributionChannelEnum.Steam)
            {
                this.chkAutoUpdate.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_chkAutoUpdateSteam);
            }
            else
            {
                this.chkAutoUpdate.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_chkAutoUpdate);
            }
            this.chkAutoUpdateBeta.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_chkAutoUpdateBeta);
            this.lbAutoUpdateApps.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_lblAutoUpdateWarningBASE);
            this.cbAutoUpdateApps.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnAutoUpdateCheckNow);
            this.btnProxySettings.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnProxySettings);
            this.tabPageLanguage.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabLanguage);
            this.colLanguageName.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_colLanguageName);
            this.colLanguageVersion.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_colLanguageVersion);
            this.colLanguageTranslators.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_colLanguageTranslators);
            this.colLanguagePercentComplete.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_colLanguagePercentComplete);
            this.btnLanguageHelp.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLanguageHelp);
            this.tabPageLicense.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabLicense);
            this.label15.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_lblLicenseKey);
            this.label14.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_lblLicenseTo);
            this.label13.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_lblLicenseExpires);
            this.btnLicenseLoadOnline.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLicenseLoadOnline);
            this.btnLicensePasteFromClipboard.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLicensePasteFromClipboard);
            this.btnRefreshLicense.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLicenseChangeToFree);
            this.btnLicenseTrialRestore.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLicenseKeyRestoreTrial);
            this.btnLicenseTrialRequest.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial);
            this.btnBuyNow.Text = LanguageDatabase.Language().Translate(Key.BFFormUpdateInvalidLicense_btnBuyNow);
            this.gbLicenseReseller.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_gbLicenseReseller);
            this.tabPageTroubleshooting.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabTroubleshooting);
            btnTroubleshootingOpenLogBASE.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnTroubleshootingOpenLogBASE);
            btnTroubleshootingClearLogBASE.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnTroubleshootingClearLogBASE);
            btnTroubleshootingCopyBASE.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnTroubleshootingCopyBASE);
            btnTroubleshootingExportBASE.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnTroubleshootingExportBASE);
            btnTroubleshootingRefreshBASE.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_btnTroubleshootingRefreshBASE);
            // The language-pack dropdown is rebuilt on each call, so its items follow the language
            // that is now active.
            LanguagePackDropdown.BuildDropdownItems(this, btnLanguagePackChange);
            // The four log levels are added before SelectItemByValue. Selecting the current level
            // from LToolLog any earlier would find no matching item, because the list has just
            // been cleared.
            cbExceptionLogLevel.ClearItems();
            cbExceptionLogLevel.AddItem(InvokeChecksOnce: true, OriginalValue: BFLogLevelEnum.L0_Disabled, DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_LogLevel0));
            cbExceptionLogLevel.AddItem(InvokeChecksOnce: true, OriginalValue: BFLogLevelEnum.L1_Important, DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_LogLevel1));
            cbExceptionLogLevel.AddItem(InvokeChecksOnce: true, OriginalValue: BFLogLevelEnum.L2_Detailed, DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_LogLevel2));
            cbExceptionLogLevel.AddItem(InvokeChecksOnce: true, OriginalValue: BFLogLevelEnum.L3_All, DisplayValue: LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_LogLevel3));
            cbExceptionLogLevel.SelectItemByValue(LToolLog.CurrentLogLevel(), true);
            this.tabPageOurApps.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabOurApps);
            this.tabPageAbout.Text = LanguageDatabase.Language().Translate(Key.BFFormSettings_Controls_tabAbout);
            // Fires only after this form's own controls are translated, so a subscriber reading
            // them sees the new text; with no subscriber the null-conditional call does nothing.
            languageChangedCallback?.Invoke();
            // Calls the tab-change handler directly with null sender and args to refresh state
            // that depends on the current tab, so that handler must accept nulls.
            tabSettings_SelectedIndexChanged(null, null);
            // The base call comes last, after all of this form's controls have been rebuilt.
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }
        /// <summary>
        /// Supplies the link ID for the help button, read from the TabData stored in the selected
        /// tab's Tag. When no tab is selected, or the Tag is not TabData, the method throws inside
        /// its own try; the catch logs it and returns LinkTagID.NULL, so the caller always gets a
        /// value.
        /// </summary>
        private LinkTagID HelpButtonGetURLCALLBACK()
        {
            // Read.
            try
            {
                if (tabSettings.SelectedTab == null)
                {
                    throw new Exception("Error 47832: Why is no tab selected?");
                }
                else if (tabSettings.SelectedTab.Tag is not null and TabData o)
                {
                    LToolLog.LToolDebugLog($"Opening help button link to the following tab:  \r\n{tabSettings.SelectedTab.Text}\r\n -> {o.LinkThisTabIDEnum}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return o.LinkThisTabIDEnum;
                }
                else
                {
                    throw new Exception($"Error 99333672: Trying to open a tab but the tab isn't registering a ResourceLinkAll object for this tab: {tabSettings.SelectedTab.Text}");
                }
            }
            catch (Exception ex)
            {
                LToolLog.LToolDebugLog(nameof(HelpButtonGetURLCALLBACK), ex);
                // Falls back to NULL, the same link ID passed to ConfigControl when the help
                // button was set up.
                return ElvoRio.BFPublicEnums.LinkTagID.NULL;
            }
        }

        /// <summary>
        /// Resets the tab control's scroll offset to the origin, waits for that to finish, then
        /// always reports success with true.
        /// </summary>
        private async Task<bool> FormSaveAsyncUITHREADONLY(bool forceReloadEverything)
        {
            await tabSettings.SetScrollOffsetAsync(Point.Empty);
            return true;
        }
        /// <summary>
        /// Generates a fresh debug log file, with the state log put first in memory, and opens
        /// Explorer with that file selected.
        /// </summary>
        private void btnTroubleshootingOpenLogBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy app log.
                string? s = DebugLog.CreateDebugLogMemoryThenStringThenFile(LanguageDatabase, appendStateLogToMemoryAsPriority: true);
                // A null path and a path whose file is missing are treated alike: the not-found
                // message is shown and nothing is opened.
                if (s is null || !FileStat.FileExists(s, false))
                {
                    LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_DebugLogNotFound));
                    return;
                }

                // Open log in containing folder
                LanguageDatabase.OpenExplorerAndSelectFile(s);
            }
            catch (Exception ex)
            {
                LToolLog.LToolDebugLog(nameof(btnTroubleshootingExportBASE_Click), ex);
                LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Troubleshooting() + "\r\n" + IOFunctions.GatherFullExceptionString(ex));
            }
        }
        /// <summary>
        /// Creates the debug log file in the same way as the Open handler, then deletes it from
        /// disk.
        /// </summary>
        private void btnTroubleshootingClearLogBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy app log.
                string? s = DebugLog.CreateDebugLogMemoryThenStringThenFile(LanguageDatabase, appendStateLogToMemoryAsPriority: true);
                // If no file was produced, nothing is deleted and the not-found message is shown
                // instead of the cleared message.
                if (s is null || !FileStat.FileExists(s, false))
                {
                    LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_DebugLogNotFound));
                    return;
                }

                // Delete from disk.
                _ = FileStat.DeleteFileWithWait(s);

                LanguageDatabase.MessageBoxTimeout(helpButton1.LinkOnlineHelp, true, BFMessageModeEnum.Info, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_DebugLogCleared));
            }
            catch (Exception ex)
            {
                LToolLog.LToolDebugLog(nameof(btnTroubleshootingExportBASE_Click), ex);
                LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Troubleshooting() + "\r\n" + IOFunctions.GatherFullExceptionString(ex));
            }
        }
        private async void btnTroubleshootingRefreshBASE_Click(object? sender, EventArgs? e)
        {
            // Render rich text
            await LanguageDatabase.NOACTION_ASYNC_OPERATION();
        }
        /// <summary>
        /// Copies the full DiagnosticsString to the clipboard, using the cached window handle, then
        /// shows a success message with a timeout.
        /// </summary>
        private void btnTroubleshootingCopyBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy diagnostics ALL
                HelperFunctions.MSWindows.SetClipboardText(HandleCACHETHREADSAFE, false, DiagnosticsString);
                LanguageDatabase.MessageBoxTimeout(helpButton1.LinkOnlineHelp, false, BFMessageModeEnum.Info, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_TroubleshootingCopySuccess));
            }
            catch (Exception ex)
            {
                LToolLog.LToolDebugLog(nameof(btnTroubleshootingExportBASE_Click), ex);
                // This failure path uses the MessageBox overload that takes the exception itself,
                // rather than adding the exception text to the message as the other handlers do.
                LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_TroubleshootingCopyError), ex);
            }
        }
        private async void btnTroubleshootingExportBASE_Click(object sender, EventArgs e)
        {
            try
            {
                // Create File Name
                string fn = $"{LanguageDatabase.AppBaseName()}-{VERSIONINFO.CURRENTASMVERSION.ToString()}-{VERSIONINFO.BuildPlatform}-{HelperFunctions.TimeDate.DateTime_As_String_fileCompatible_NoChangingTimeCharacters()}.txt";
                // Prompt to write to disk
                string? fullpath = await SaveFileDialogAsyncOnDrive(LanguageDatabase, this, InitialFileName: fn);

                // Runs before the null check, so the splash is hidden even when no path comes back
                // from the dialog.
                LanguageDatabase.HideSplashIfVisibleOnThisThread();
                // Make sure path was selected
                if (fullpath is null) return;

                // Create new file
                if (IOFunctions.WriteFullFileOverwrite(fullpath, DiagnosticsString))
                {
                    // The question defaults to No, and only an explicit Yes opens Explorer on the
                    // exported file.
                    PromptYesNoDialogResult diag = LanguageDatabase.MessageBoxYesNo(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Troubleshooting_ExportResult), LanguageDatabase.Language().Translate(Key.BFFormSettings_Troubleshooting_ExportResultMsg), defaultResult: YesNo.No);
                    if ( diag.Result == YesNo.Yes )
                    {
                        LanguageDatabase.OpenExplorerAndSelectFile(fullpath);
                    }
                }
                else
                {
                    LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Troubleshooting_ExportAccessDenied));
                }
            }
            catch (Exception ex)
            {
                LToolLog.LToolDebugLog(nameof(btnTroubleshootingExportBASE_Click), ex);
                LanguageDatabase.MessageBox(helpButton1.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, LanguageDatabase.Language().Translate(Key.BFFormSettings_Strings_TroubleshootingGenericError) + "\r\n" + IOFunctions.GatherFullExceptionString(ex));
            }

        }
        /// <summary>
        /// Generates the debug log file, passing clear through, and returns its raw bytes. It
        /// returns null when no path comes back, when the file is missing, or when the file is
        /// empty, so callers never get a zero-length array. No catch surrounds the read, so I/O
        /// exceptions reach the caller.
        /// </summary>
        private byte[]? GetDebugLogData(bool clear)
        {
            // Copy app log.
            string? s = DebugLog.CreateDebugLogFile(LanguageDatabase, true, clear);
            // Try and read
            if (s is null || !FileStat.FileExists(s, false))
            {
                return null;
            }

            // The whole file is read into memory in one call.
            byte[] compliant_file_data = File.ReadAllBytes(s);
            if (compliant_file_data.Length == 0)
            {
                return null;
            }

            return compliant_file_data;
        }

        /// <summary>
        /// Reapplies the diagnostics box's current scroll offset and waits for that to finish, then
        /// moves its scroll position to the top-left origin.
        /// </summary>
        private async void VisitBFRSWebsite1_RSButtonClick(Uri? urlDefault)
        {
            await rtbDiagnostics.SetScrollOffsetAsync(rtbDiagnostics.GetScrollOffset());
            rtbDiagnostics.SetScrollPosition(Point.Empty);
        }

    }


}
