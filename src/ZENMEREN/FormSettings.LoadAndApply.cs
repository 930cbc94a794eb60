/*
 * Holds the settings form's load and apply routines. The load routine lets left-button down and up
 * messages through the window's message filter and fills the tabs, branding logos and two embedded
 * web views. It hides the test-features panel under two separate conditions and, when a startup
 * language is set, runs the apply routine through the Apply click handler. The apply routine
 * writes the log level, theme, subfolder and debug-view settings and switches to the first checked
 * language. It then passes whether the language or theme changed to the OnSettingsApplied
 * callback. bLoadCompleted is set once loading ends, whether or not a step failed.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace ZENMEREN
{
    public partial class FormSettings : PictureLockerBehaviour
    {
        /// <summary>
        /// Every step runs in order inside one try, so an exception at any step skips all later
        /// steps, is logged, and still leaves bLoadCompleted true.
        /// </summary>
        private async Task MG4_Load_ASYNC()
        {
            try
            {
                // The same "MSGFLT_ADD" request is made for both button messages, so down and up
                // are treated alike.
                BFNativeMethods.ChangeWindowMessageFilterWindow(HandleCACHETHREADSAFE, BFWin32.WindowsMessage.WM_LBUTTONDOWN, "MSGFLT_ADD");
                BFNativeMethods.ChangeWindowMessageFilterWindow(HandleCACHETHREADSAFE, BFWin32.WindowsMessage.WM_LBUTTONUP, "MSGFLT_ADD");

                linkLabel_GarneNix_Website.LinkURL = bfPublicData.BrandingLogoAboutURL;

                // The override colour is resolved with AutomaticDetection rather than the theme
                // stored in settings.
                themeAppearance.ForeColorOVERRIDE = BFThemeSettings.Instance.GetForeColor(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                bfPublicData.Logger.LogMethodStage("End", false, BFLogLevelEnum.L1_Important);

                FormLoadUITHREADONLY(true);
                bfPublicData.Logger.LogMethodStage("End", false, BFLogLevelEnum.L1_Important);

                // Tabs
                tbcTabSettings.SetupTabPage(TP_About_Update, SettingsStrings.TabAboutUpdate(), tableLayoutPanel_About_Update, null, null, null, null, null, false);
                // The About tab is the only one set up with false as the last argument, and it is
                // also the only tab not passed to FixTabsWorker below.
                tbcTabSettings.SetupTabPage(TP_LOGGING, SettingsStrings.TabLogging(), tableLayoutPanel_LOGGING, null, null, null, null, null, true);
                tbcTabSettings.SetupTabPage(TP_Theme, SettingsStrings.TabTheme(), tableLayoutPanel_Theme, null, null, null, null, null, true);
                tbcTabSettings.SetupTabPage(TP_OurApps, SettingsStrings.TabOurApps(), tableLayoutPanel_OurApps, null, null, null, null, null, true);
                tbcTabSettings.SetupTabPage(TP_Report_Bug_Screenshots, SettingsStrings.TabReportBugScreenshots(), tableLayoutPanel_Report_Bug_Screenshots, null, null, null, null, null, true);
                tbcTabSettings.SetupTabPage(TP_Report_Bug_Other, SettingsStrings.TabReportBugOther(), tableLayoutPanel_Report_Bug_Other, null, null, null, null, null, true);
                bfPublicData.Logger.LogMethodStage("End", false, BFLogLevelEnum.L1_Important);

                ((Control)panelRegisterWizard).Visible = BFRegistration.Instance.CanRegister();
                ((Control)webView_BrandingDeveloped).Visible = bBrandingGotFromWebBrowser;
                // Without a branding web view, the top About panel moves up into its place and is
                // registered in the unscaled-control cache.
                if (!bBrandingGotFromWebBrowser)
                {
                    tableLayoutPanel_About_Update_Top.Top = ((Control)webView_BrandingDeveloped).Top;
                    AddUnscaledControlToControlScalingCache(tableLayoutPanel_About_Update_Top);
                }

                // The two checks are independent, so the panel stays visible only in a non-Limited
                // mode with the custom setting present; the out value is not used.
                if (bfPublicData.GetAppMode() == BFAppModeEnum.Limited)
                {
                    ((Control)panelTestFeatures).Visible = false;
                }
                if (!Undocumented.CustomAppSettingValueExists(bfPublicData, "BFTESTFEATURE_DebugView_ShowExtraChecks", "", out string exists))
                {
                    ((Control)panelTestFeatures).Visible = false;
                }

                // When no tab is selected, an empty Size is passed as the client size instead of
                // throwing.
                AddUnscaledControlToControlScalingCache(bfPublicData.BrandingAddLogoControl(TP_Theme,
                    (this.tbcTabSettings.SelectedTab?.ClientSize ?? new Size()),
                    BFBrandingLogoModeEnum.Size200px, BFBrandingLogoCornerEnum.BottomRight, 17, 57));
                AddUnscaledControlToControlScalingCache(bfPublicData.BrandingAddLogoControl(TP_Report_Bug_Other,
                    (this.tbcTabSettings.SelectedTab?.ClientSize ?? new Size()),
                    BFBrandingLogoModeEnum.Size200px, BFBrandingLogoCornerEnum.BottomRight, 20, 130));


                // Get control
                webViewTutorial = await BFWebView.CreateAsync(BFMonitorScale, BFWebView.GetPageUrl(BFWebView.PageEnum.All_Settings_Troubleshooting), false);
                // The web view is awaited before any of its properties are set, so the control
                // exists when it is configured and added to panelTutorial.
                webViewTutorial.GetControl().Dock = DockStyle.Fill;
                webViewTutorial.GetControl().Location = new Point(1, 1);
                webViewTutorial.GetControl().TabIndex = 1;
                webViewTutorial.TurnOnHideWhenLoading();
                // Both handlers are subscribed, so each fires on every completed document.
                webViewTutorial.OnWebViewDocumentCompleted += WebDebugInfoBASE_OnWebViewDocumentCompleted;
                webViewTutorial.OnWebViewDocumentCompleted += webViewTutorial_OnWebViewDocumentCompleted;
                ((Control)panelTutorial).Controls.Add(webViewTutorial.GetControl());

                // Get control
                webView_OurApps = await BFWebView.CreateAsync(BFMonitorScale, BFWebView.GetPageUrl(BFWebView.PageEnum.All_Settings_OurApps), false);
                // Unlike the tutorial view, this one allows navigation, hides scroll bars and is
                // added straight to its tab page.
                webView_OurApps.GetControl().Dock = DockStyle.Fill;
                webView_OurApps.GetControl().Location = Point.Empty;
                webView_OurApps.GetControl().TabIndex = 1;
                webView_OurApps.TurnOnHideWhenLoading();
                webView_OurApps.SetAllowNavigation(true);
                webView_OurApps.SetShowScrollBars(false);
                ((Control)TP_OurApps).Controls.Add(webView_OurApps.GetControl());

                FixTabsWorker(TP_LOGGING);
                FixTabsWorker(TP_Theme);
                FixTabsWorker(TP_OurApps);
                FixTabsWorker(TP_Report_Bug_Screenshots);
                FixTabsWorker(TP_Report_Bug_Other);
                // Runs after all controls and web views have been added.
                CheckHandlesUITHREADONLY(true, "FormSettings.MG4_Load");

                // A non-empty startup language is put into the combo text and applied through the
                // same handler a user click uses, with null sender and arguments.
                if (sStartupLanguage.Length > 0)
                {
                    ((Control)cboLanguage).Text = sStartupLanguage;
                    btnApply_Click(null, null);
                }

                // Called once with nulls so the currently selected tab gets the same handling as a
                // user's tab switch.
                tabSettings_SelectedIndexChanged(null, null);

                bfPublicData.Logger.LogMethodStage("End", false, BFLogLevelEnum.L1_Important);
            }
            catch (Exception ex)
            {
                BFLogManager.LogException("", ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true, true);
            }
            finally
            {
                // Set in finally so the flag is true on success and on a logged failure alike.
                bLoadCompleted = true;
            }
        }

        /// <summary>
        /// Returns true when nothing is subscribed to OnSettingsApplied, the subscriber's result
        /// otherwise, and false when an exception is caught.
        /// </summary>
        private async Task<bool> btnApply_Click_ASYNC(bool forceReloadEverything)
        {
            try
            {
                // Index 1 maps to L1, 2 to L2 and 3 to L3; any other index, including 0 or -1,
                // disables logging.
                if (cboLogLevel.SelectedIndex == 1)
                {
                    BFLogSettings.SetLogLevelManually_AFTERBFPublicDataISCREATED(BFLogLevelEnum.L1_Important, true);
                }
                else if (cboLogLevel.SelectedIndex == 2)
                {
                    BFLogSettings.SetLogLevelManually_AFTERBFPublicDataISCREATED(BFLogLevelEnum.L2_Detailed, true);
                }
                else if (cboLogLevel.SelectedIndex == 3)
                {
                    BFLogSettings.SetLogLevelManually_AFTERBFPublicDataISCREATED(BFLogLevelEnum.L3_All, true);
                }
                else
                {
                    BFLogSettings.SetLogLevelManually_AFTERBFPublicDataISCREATED(BFLogLevelEnum.L0_Disabled, true);
                }

                bool bThemeChanged = false;
                // AutomaticDetection is resolved to a concrete theme before comparing, so choosing
                // Automatic shows no restart message when it resolves to the mode ThemeMode
                // currently reports.
                BFColourControlsThemeEnum selectedTheme = cboTheme.SelectedValue;
                if (selectedTheme == BFColourControlsThemeEnum.AutomaticDetection)
                {
                    selectedTheme = BFThemeSettings.Instance.GetAutomaticTheme();
                }
                if (BFThemeSettings.Instance.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) != selectedTheme)
                {
                    bThemeChanged = true;
                    BFMessageBox.Show(bfPublicData, LinkTagID.NULL, true, BFMessageModeEnum.Info, this, BFMessageBlockModeEnum.Block,
                        bfPublicData.GetTranslator().GetString(BFTranslationKeys.Key.BFFormSettings_Strings_ThemeChangedNeedToRestartApp),
                        BFMessageFocusModeEnum.DoNothing);
                }
                // The raw combo value is stored, so AutomaticDetection is saved as itself, not as
                // the theme it resolved to.
                BFThemeSettings.Instance.SelectedTheme.Set(cboTheme.SelectedValue);
                BFAppSettings.Instance.SubFolder.Set(rad_SubFolder.Checked);
                BFAppSettings.Instance.ShowDebugView.Set(cb_SHOWDEBUGVIEW.Checked);

                bool bLanguageChanged = false;
                // If languages are not loaded, no language work happens and bLanguageChanged stays
                // false.
                if (bLanguagesLoaded)
                {
                    foreach (var item in listLanguages.Items)
                    {
                        // Unchecked items and items without a language are skipped.
                        if (!item.Checked || item.Language == null)
                        {
                            continue;
                        }
                        // An empty code, or one equal to the current code under an ordinal
                        // case-insensitive comparison, leaves the language as is.
                        if (item.Language.TranslationCode.Length > 0
                            && !StringExtensions.EqualsOrdinalIgnoreCase(bfPublicData.GetTranslator().GetCurrentTranslationCode(), item.Language.TranslationCode))
                        {
                            bLanguageChanged = true;
                            // The translator switches first, then OnLanguageChanged fires, then
                            // the form refreshes for the current monitor scale.
                            bfPublicData.GetTranslator().SetCurrentLanguageUITHREADONLY(bfPublicData, item.Language.TranslationCode, false, true, true);
                            OnLanguageChanged?.Invoke();
                            ThemeOrLanguageOrDpiChangedUITHREADONLY(BFMonitorScale);
                        }
                        // The loop stops at the first checked item with a language, whether or not
                        // it caused a switch.
                        break;
                    }
                }

                // With no subscriber, the settings still count as applied.
                if (OnSettingsApplied == null)
                {
                    return true;
                }
                return await OnSettingsApplied(forceReloadEverything, bLanguageChanged, bThemeChanged);
            }
            catch (Exception ex)
            {
                BFLogManager.LogException("", ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true, true);
                // The error is logged first, then shown to the user blocking, and the method
                // reports failure.
                BFMessageBox.ShowError(bfPublicData, linkOnlineHelp.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, bfPublicData.GetTranslator().GetString(BFTranslationKeys.Key.BFFormSettings_Strings_SettingsSaveError), ex, BFMessageFocusModeEnum.DoNothing);

                return false;
            }
        }
    }
}
