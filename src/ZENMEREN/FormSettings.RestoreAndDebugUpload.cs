/*
 * Event handlers for a settings form: restoring settings from a user-picked folder, exporting
 * troubleshooting data as a zip, and refreshing whichever tab is visible after a language or
 * text-size change. Restore and export run only when their dialog returns true, and every handler
 * routes exceptions to LogTools.kU so none escape the async void method. Restore and export
 * failures additionally show a blocking message with the exception and a help link.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using FGRis;
using ValtaRel;
using ABjF;
using ABjF.Discord;
using ABjF.Dropbox;
using Newtonsoft.Json;
using ABjF.Google;
using LNdA;
using ABjF.SoundAndSpeech;
using static FGRis.IOTools;
using System.Security.Cryptography;
using System.Threading.Tasks;
using TelnoDexTools;
using TelnoDex.Tools;
using jvc;
using Newtonsoft.Json.Linq;
using Irc;
using ABjF.Twitch;
using Ude;

namespace ZENMEREN
{
    public partial class FormSettings : GpV.opq
    {
        private async void RestoreButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Start folder comes from IOTools.cs(vQW); when sAh rejects it, the dialog opens
                // in My Documents instead.
                var startFolderPath = IOTools.cs(vQW);

                if (!sAh(startFolderPath, false))
                    startFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                string strPath = null;
                // Folder picker titled with the localized restore-button text; strPath is only
                // read when the call returns true.
                if (CsQ.ns7(this, new tw[] { new tw("IsFolderPicker", true) }, vQW.bL().DB(), true, NsV.iO(vQW.bL().DB(ijx.Vj8.Key.BFFormSettings_Controls_btnRestoreSettings), "Select", "", false), startFolderPath, "", out strPath))
                {
                    if (strPath is not null)
                    {
                        // When PnDx is true the restore runs without asking; otherwise it runs
                        // only if the user confirms the question message.
                        if (tImF.GImg.MImA.PnDx())
                        {
                            await RestoreSettingsFromFileAsyncUITHREADONLY(strPath, "");
                            // The chosen folder path is passed to JIKP only after the restore has
                            // been awaited, and only if a handler is attached.
                            zIfU.BFData.JIKP?.Invoke(strPath);
                        }
                        else if (sS.Show(vQW, this, TelnoDexTools.BFPublicEnums.LinkTagID.NULL, vQW.bL().DB(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsPrompt), TelnoDexTools.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, TelnoDexTools.BFPublicEnums.BFMessageModeEnum.Question))
                        {
                            await RestoreSettingsFromFileAsyncUITHREADONLY(strPath, "");
                            zIfU.BFData.JIKP?.Invoke(strPath);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LogTools.kU("", x, TelnoDexTools.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, TelnoDexTools.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // Blocking failure message built from the localized restore-failed string and the
                // caught exception.
                LF.t(vQW, nPQ.LinkOnlineHelp, this, TelnoDexTools.BFPublicEnums.BFMessageBlockModeEnum.Block, vQW.bL().DB(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsFailed), x, TelnoDexTools.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
            }
        }
        private async void UploadBASEDebugFilesButtonClicked(object sender, EventArgs e)
        {
            try
            {
                string? zipFilePath = null;
                // Default file name strips spaces from QIBC and appends a suffix, so "My App"
                // becomes "MyApp_DebugFiles.zip"; overwriting needs the user's confirmation.
                if (FNt.PNV.ShowSaveFileDialog(this, new tw[] { new tw("OverwritePrompt", true) }, vQW.bL().DIdP(), new tw(), true, NsV.iO(vQW.bL().DB(ijx.Vj8.Key.BFFormSettings_Controls_btnTroubleshootingExportBASE), "Save", "", false), WD.ID.XUw(vQW, TelnoDexTools.BFPublicEnums.GetSystemFolderModeEnum.MyDocuments, false, "", true), vQW.QIBC().Replace(" ", "") + "_DebugFiles.zip", out zipFilePath))
                {
                    if (zipFilePath is null)
                        throw new Exception("zipFilePath is null");

                    // Awaited before any zip entry is built.
                    await UpdateAndShowDebugInfoAsync(true);

                    // Build the zip file
                    var lst = new List<DebugLog.cd>();
                    // This entry is always included, as the UTF-8 bytes of Ib2.
                    lst.Add(new DebugLog.cd("ProgramDebugStats.txt", Encoding.UTF8.GetBytes(Ib2)));

                    // AGO(false) supplies the JSON entry and AGO(true) the HTML one; each is
                    // skipped when null, so the archive holds one to three files.
                    var thisTroubleSettingsJSON = AGO(false);
                    if (thisTroubleSettingsJSON is not null)
                        lst.Add(new DebugLog.cd("ProgramTroubleshootingSettings.json", thisTroubleSettingsJSON));

                    var thisDebugStatsHTML = AGO(true);
                    if (thisDebugStatsHTML is not null)
                        lst.Add(new DebugLog.cd("ProgramStatsForNerds.html", thisDebugStatsHTML));

                    // A false result and null data both abort into the catch block, so no file is
                    // written.
                    if (!mAw.CreateZipArchive(lst, out var zipFileData) || zipFileData is null)
                        throw new Exception("zipFileData is null");
                    // Replaces any existing file at the chosen path, then selects it in Explorer.
                    File.WriteAllBytes(zipFilePath, zipFileData);
                    WD.ID.OpenExplorerAndSelectFile(vQW, zipFilePath);

                    zipFilePath = null;
                }
            }
            catch (Exception x)
            {
                LogTools.kU("", x, TelnoDexTools.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, TelnoDexTools.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // The message includes the formatted error text from LogTools.ToErrorString.
                LF.t(vQW, nPQ.LinkOnlineHelp, this, TelnoDexTools.BFPublicEnums.BFMessageBlockModeEnum.Block, "No debug files could be uploaded. The error is as follows:\r\n\r\n" + LogTools.ToErrorString(x, false, true, true, 0), x, TelnoDexTools.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Async save callback signature returning a success flag, with flags for a full reload, a
        /// language change and a theme change.
        /// </summary>
        public delegate Task<bool> SaveMethodNOMAFDelegateAsync(bool forceReloadEverything, bool wasLanguageChanged, bool wasThemeChanged);
        private async void UpdatePanelStuffAfterAClientTextSizeInDevSettingsWasChanged()
        {
            // A text-size change only rebuilds the debug info view, with the same true argument
            // the export uses.
            await UpdateAndShowDebugInfoAsync(true);
        }
        private async void UpdatePanelStuffAfterALanguageWasChanged()
        {
            try
            {
                // Skips all refreshing while WD.ID.FUG.Value is true.
                if (WD.ID.FUG.Value)
                    return;

                // Only the currently selected tab is refreshed, and only once ReadyToBeSeen is
                // true; other tabs are left as they are.
                if (HPw.SelectedTab == gPt)
                {
                    if (ReadyToBeSeen)
                        ListLanguages();
                }
                else
                if (HPw.SelectedTab == YPq)
                {
                    if (ReadyToBeSeen)
                        await UpdateAndShowDebugInfoAsync(false);
                }
                else
                if (HPw.SelectedTab == dPb)
                {
                    if (ReadyToBeSeen)
                        LoadOurAppsHtml();
                }
                else
                if (HPw.SelectedTab == gPa) /// "About settings"
                {
                    if (ReadyToBeSeen)
                    {
                        // The about image is rendered at the tab's client size and monitor scale,
                        // then converted to a GDI bitmap.
                        VALLATRO.KYu fYDImage = VALLATRO.KYu.dYC(true);
                        try
                        {
                            GraphicsTools.yd.BuildAboutImage(vQW, BFMonitorScale, YMn.vME.NMc(gPa.ClientSize), ref fYDImage);
                            // The previous bitmap is disposed before the new one replaces it.
                            gPa.kEcd?.Dispose();
                            gPa.kEcd = fYDImage?.ToGdiBitmapTHROWS();
                            gPa.dEc2 = ImageLayout.Center;
                        }
                        finally
                        {
                            // The source image is disposed even if rendering or conversion throws.
                            fYDImage?.Dispose();
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Failures here are logged only; no message is shown to the user.
                LogTools.kU("", x, TelnoDexTools.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, TelnoDexTools.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
