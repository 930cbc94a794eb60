/*
 * Restores saved settings from a registry export, reloads the debug-info web view, and handles the
 * Apply and OK buttons of the settings form. A restore first copies the current settings key to a
 * sibling key ending in "_RestoreSettings" and deletes the original. It then runs an elevated
 * import of the backup file. Afterwards it writes back the captured internal values and the
 * license key, reloads the form, saves, and notifies listeners. A finally block copies the sibling
 * key back whenever the restored key ends up with fewer than five values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using Microsoft.Win32;
using BFProcess = GarneNix.ProcessTools;

namespace ZENMEREN
{
  public partial class FormSettings
  {
    private async Task RestoreSettingsAsync(string fileBackup, string licenseKeyToOverwrite)
    {
      try
      {
        string fileBackupWorking = BFFiles.Combine(BFFiles.BIN_BFSendLogProcessDir(), "settings_backup.reg");

        // Read-only attributes are cleared on both files so the backup can be rewritten below and
        // the working file can be run.
        BFFiles.RemoveReadOnlyAttribute(fileBackupWorking, true);
        BFFiles.RemoveReadOnlyAttribute(fileBackup, true);
        // The backup is read as UTF-16; if reading fails, the file is imported unchanged.
        if (BFFiles.ReadAllText(fileBackup, Encoding.Unicode, out string fileTextAllBackup))
        {
          // The pattern is greedy, so it takes the rest of the "path:AppDir" line up to its last
          // quote.
          if (BFTextTools_RegEx.RegExIsMatch(fileTextAllBackup, @"""path:AppDir""=""(?<newValue>.*)"""))
          {
            // The backup's "path:AppDir" value is emptied before import; the other names and
            // values stay as they are. The file is rewritten in place in UTF-16.
            fileTextAllBackup = BFTextTools_RegEx.RegExReplace(
              fileTextAllBackup,
              @"""path:AppDir""=""(?<newValue>.*)""",
              "\"path:AppDir\"=\"\"", false);

            BFFiles.WriteAllText(fileBackup, fileTextAllBackup, Encoding.Unicode, true);
          }
        }

        Dictionary<string, string> backupRegistryValues = new();
        // Values under this subkey are captured before the settings key is deleted. After the
        // import they are written back over whatever the backup held, so these values keep their
        // current state.
        if (BFRegistry.GetSubKeyValueNames(BFRegistryHiveEnum.CurrentUser, BFRegistry.hI7W(true), out string[] values))
        {
          dITI.wITl.VITc("Internal registry values: " + BFConvert.IntToString(values.Length, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
          foreach (var item in values)
            backupRegistryValues.Add(item, BFRegistry.ReadValueString(BFRegistryHiveEnum.CurrentUser, BFRegistry.hI7W(true), item, true));
        }

        // The current key is read before the registry is replaced. An empty licenseKeyToOverwrite
        // falls back to it when the product is ProLicensed here, or below when the backup holds no
        // key.
        string currentLicenseKey = vpT.LicenseKey;
        if (vpT.jIOJ == BFLicenseProEnum.ProLicensed
          && licenseKeyToOverwrite.Length == 0)
          licenseKeyToOverwrite = currentLicenseKey;

        // Any leftover copy is deleted first so the new copy is not merged with older values.
        BFRegistry.DeleteSubKeyRecursive(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77() + "_RestoreSettings");
        BFRegistry.CopyKeyRecursive(BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, BFRegistry.zI77(), BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, BFRegistry.zI77() + "_RestoreSettings");
        // The settings key is deleted so the import starts from an empty key instead of merging
        // into current values.
        BFRegistry.DeleteSubKeyRecursive(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77());

        // The working file runs elevated with "/s" and the backup path, with a 15-second limit. On
        // failure the thrown message carries the stderr text and exit code; the catch below
        // reports it, and the finally block decides on rollback.
        if (BFProcess.StartProcessAsAdministrator(vpT, fileBackupWorking, $@"/s ""{fileBackup}""", FS5.cSh.FromSeconds(15), true, out int ExitCode, out string StdErr))
        {
          // successful restore settings (registry).
        }
        else
          throw new Exception(StdErr + @"
---------------------------------------------
regedit failed to import self-extracted registry settings.
ExitCode: " + BFConvert.IntToString(ExitCode, null) + @"
---------------------------------------------");

        foreach (string r in backupRegistryValues.Keys)
          BFRegistry.WriteValue(BFRegistryHiveEnum.CurrentUser, BFRegistry.hI7W(true), r, backupRegistryValues[r], RegistryValueKind.String);

        // If the imported key has no license key and none was given or kept above, the key read
        // before deletion is applied again.
        if (BFRegistry.ReadValueString(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77(), "_ApplicationFormSettings\\LicenseKey", true).Length == 0
          && licenseKeyToOverwrite.Length == 0)
          licenseKeyToOverwrite = currentLicenseKey;

        if (licenseKeyToOverwrite.Length > 0)
          vpT.LicenseKeySet(licenseKeyToOverwrite, "RestoreSettings");

        // Listeners are notified before the form reloads and saves; the async handler runs only
        // after the save completes.
        SettingsRestored?.Invoke();
        FormLoadUITHREADONLY(false);
        tabSettings_SelectedIndexChanged(null, null);
        await SaveSettingsAsync(true);

        if (SettingsRestoredAsync != null)
          await SettingsRestoredAsync();

        PISU.TIS2.GISD(vpT, helpLink.LinkOnlineHelp, true, BFMessageModeEnum.Info, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsSuccess), BFMessageFocusModeEnum.DoNothing); // Settings restored.
      }
      catch (Exception ex)
      {
        dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        PISU.TIS2.aIS9(vpT, helpLink.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RestoreSettingsFailed), ex, BFMessageFocusModeEnum.DoNothing);
      }
      finally
      {
        // A settings key with fewer than five values counts as a failed restore, whether or not an
        // exception occurred. For example, an import that left three values triggers a copy back
        // from the "_RestoreSettings" key.
        if (BFRegistry.GetSubKeyValueNames(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77(), out string[] restoredValues)
          && restoredValues.Length < 5)
        {
          dITI.wITl.VITc("General failure has occurred. Restoring previous settings.", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
          BFRegistry.CopyKeyRecursive(BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, BFRegistry.zI77() + "_RestoreSettings", BFNativeEnums.RegOpenKey.HKEY_CURRENT_USER, BFRegistry.zI77());
          BFRegistry.DeleteSubKeyRecursive(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77() + "_RestoreSettings");
        }
      }
    }

    /// <summary>
    /// The view is hidden while its scroll offset is saved and the HTML is loaded. The HTML is
    /// rebuilt only when forced or when nothing is cached. Because the field is checked for null
    /// again after each await, a view cleared meanwhile ends in a logged exception.
    /// </summary>
    private async Task LoadDebugInfoAsync(bool forceDebugInfoReload)
    {
      try
      {
        if (webViewDebuginfo == null)
          throw new Exception("Unexpected logic error in function in code in software.");
        webViewDebuginfo.IIqD().Visible = false;
        webViewDebuginfo.SetSavedScrollOffset(await webViewDebuginfo.GetScrollOffsetAsync());

        if (forceDebugInfoReload || _debugInfoHtml.Length == 0)
          vpT.WIsO().GetDebugInfoHtml(_debugInfoSource, out _txtDebugInfoFull, out _debugInfoHtml);

        if (webViewDebuginfo == null)
          throw new Exception("Unexpected logic error in function in code in software.");
        await webViewDebuginfo.LoadHtmlAsync(_debugInfoHtml, "");

        if (webViewDebuginfo == null)
          throw new Exception("Unexpected logic error in function in code in software.");
        webViewDebuginfo.IIqD().Visible = true;
      }
      catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
    }

    /// <summary>
    /// All four buttons are disabled during the save. The finally block re-enables three of them
    /// and leaves Apply to UpdateApplyButton.
    /// </summary>
    private async void buttonApply_Click(object sender, EventArgs e)
    {
      try
      {
        buttonOK.Enabled = false;
        buttonCancel.Enabled = false;
        buttonRestoreSettings.Enabled = false;
        buttonApply.Enabled = false;

        if (await SaveSettingsAsync(false))
        {
          // The form reloads only after a successful save, so a failed save leaves the edited
          // values on screen.
          FormLoadUITHREADONLY(false);
          tabSettings_SelectedIndexChanged(null, null);
        }
      }
      catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
      finally
      {
        buttonOK.Enabled = true;
        buttonCancel.Enabled = true;
        buttonRestoreSettings.Enabled = true;
        UpdateApplyButton();
      }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
      // The dialog closes with OK only when the save succeeds; otherwise it stays open.
      if (await SaveSettingsAsync(false))
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }
  }
}
