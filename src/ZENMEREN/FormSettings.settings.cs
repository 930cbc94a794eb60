using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZENMEREN
{
    public partial class FormSettings
    {
        /// <summary>
        /// The settings window for its owner; the first two flags are the caller's page choices:
        /// the languages page (XGG) and the licence page (yGP). The third is not read.
        /// </summary>
        public FormSettings(zIfU.BFData bfData, ValtaRel.ThemedForm owner, bool flag1, bool flag2, bool flag3, bool needTopMost) : base(bfData, owner, needTopMost)
        {
            XGG = flag1;
            yGP = flag2;
            licenseKeyDefault = "";
            TemporaryDebugChangeVersionModeThree = "";
            lastUrlSucceeded = "";
        }

        /// <summary>Whether the caller wants the languages page (XGG) and the licence page (yGP).</summary>
        private readonly bool XGG, yGP;

        /// <summary>
        /// What the last load left: the languages page (LGz), the licence page (CPl) and the
        /// troubleshooting page (vPI) are in use; JPn: the user chose to go back to the free
        /// version (the key box was cleared).
        /// </summary>
        private bool LGz, CPl, vPI, JPn;

        /// <summary>The caller's load step (FormSetupConstructorOnly's methodLoadUITHREADONLY), told whether this is the first load.</summary>
        private UTv.xTF.pEiX oGw => methodLoadUITHREADONLY;

        /// <summary>The program's startup object, which the dialogs of this window are shown for.</summary>
        protected zIfU.BFData mParentMk7 => vpT;

        /// <summary>Told when Apply saves: whether everything is reloaded, and whether the language or the theme changed.</summary>
        public delegate Task<bool> SaveMethodNOMAFDelegateAsync(bool forceReloadEverything, bool wasLanguageChanged, bool wasThemeChanged);

        /// <summary>A tool tip's text.</summary>
        protected sealed class ToolTipObj
        {
            public readonly string Text;
            public ToolTipObj(string text) { Text = text ?? ""; }
        }

        /// <summary>Gives each named control of the window its tool tip.</summary>
        protected void ToolTipSetup(ToolTip tip, List<(string controlName, ToolTipObj toolTip, bool always, object tag)> tips)
        {
            foreach ((string controlName, ToolTipObj toolTip, bool always, object tag) in tips)
            {
                foreach (Control control in Controls.Find(controlName, true))
                {
                    tip.SetToolTip(control, toolTip.Text);
                }
            }
        }

        /// <summary>Shows the licence key the window was given.</summary>
        private void LoadLicenseUITHREADONLY()
        {
            txtLicenseKey.Text = licenseKeyDefault;
        }

        /// <summary>After a licence was sent, the window shows the licence state again.</summary>
        private void OnSwitchToProcessPostSending()
        {
            LoadLicenseUITHREADONLY();
        }

        /// <summary>
        /// Asks the licence server to accept the key. No licence server is reachable from this
        /// build, so every key is refused.
        /// </summary>
        private bool ApplyRequestAPILicence(string licenseKey)
        {
            dITI.wITl.VITc("", new Exception(vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdateInvalidLicense_Strings_Message, Array.Empty<object>())), ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, true);
            return false;
        }

        /// <summary>Apply: the caller's apply check, then its save and its clean-up.</summary>
        private async Task btnApply_Click_Delegated()
        {
            await SaveSettingsAsync(false);
        }

        /// <summary>
        /// Saves the window's settings: the caller's apply check, then its save (told whether
        /// everything is reloaded) and its clean-up. False when the apply check refuses or the save
        /// reports failure; with no save step there is nothing to fail, so true.
        /// </summary>
        private async Task<bool> SaveSettingsAsync(bool forceReloadEverything)
        {
            if (methodProcessApplyClicked != null && !methodProcessApplyClicked())
            {
                return false;
            }
            bool saved = true;
            if (methodSaveAsyncUITHREADONLY != null)
            {
                saved = await methodSaveAsyncUITHREADONLY(forceReloadEverything, false, false);
            }
            methodSaveCleanupUITHREADONLY?.Invoke();
            return saved;
        }

        /// <summary>Apply can be pressed when the window's caller gave it a save step to run.</summary>
        private void UpdateApplyButton()
        {
            buttonApply.Enabled = methodSaveAsyncUITHREADONLY != null;
        }

        /// <summary>Told after a settings backup was restored, before the window reloads.</summary>
        public event UTv.xTF.KEiY SettingsRestored;

        /// <summary>Awaited after a restore, once the reloaded settings were saved.</summary>
        public event Func<Task> SettingsRestoredAsync;

        /// <summary>
        /// The debug information the page host shows: the level it is built for, its plain text and
        /// its HTML ("" until first built).
        /// </summary>
        private ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum _debugInfoSource = ElvoRio.BFPublicEnums.BFDebugInfoLevelEnum.Normal;
        private string _txtDebugInfoFull = "";
        private string _debugInfoHtml = "";

        /// <summary>The licence labels' states.</summary>
        internal enum StatusTypeEnum
        {
            LicenceFailed,
        }

        /// <summary>How a call is put on the window's thread.</summary>
        protected enum BFCoreInvokeEnum
        {
            IfTargetControlInvisible,
        }

        /// <summary>Runs work on the window thread (the program's first open form).</summary>
        protected static class GlobalService
        {
            public static UiThread Threading() => new UiThread();
            public static UiThread Dispatch() => new UiThread();
        }

        protected sealed class UiThread
        {
            private static Form? Target => Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;

            public Task InvokeIfNeededAsync(Func<Task> work, BFCoreInvokeEnum mode = BFCoreInvokeEnum.IfTargetControlInvisible)
            {
                Form? target = Target;
                return target != null && target.InvokeRequired ? (Task)target.Invoke(work) : work();
            }

            public Task InvokeAsync(Action work)
            {
                Form? target = Target;
                if (target == null || !target.InvokeRequired)
                {
                    work();
                    return Task.CompletedTask;
                }
                return Task.Factory.FromAsync(target.BeginInvoke(work), r => target.EndInvoke(r));
            }
        }

        /// <summary>The licence apply: the server's answer and the window's labels for the result.</summary>
        protected sealed class ProcessClickEventParameters
        {
            public bool _eventSetupReConstructorLicenceKEEP;
            public Fjug.EjuS _eventNeedsRestartClickBothNorApp_CanBeNullUI2, _eventSetupNoAppRestartThenNotTrack_CanBeNullUI2, _eventInstallRestartFromPortable_CanBeNullUI, _eventSendErrorHandlingReportsContinueWithRestarted_CanBeNullUI;
            public Hj9d.Nj96 _aNBWGWRec2;
            public ElvoRio.BFPublicEnums.LinkTagID _restartPortableToInstallProcessTagID, _restartAdminToSwitchProcessTagID, _restartNormalToSwitchProcessTag, _restartInstalledOrPortableToDebugTag, _linkApplicationUpdateErrorTag, _linkLangTranslatorLeaveTag;
            public FormSettings _parentUI;
            public Action OnSwitchToProcessPreSending;

            /// <summary>A key the server did not accept throws; an accepted one lets the window show its state again.</summary>
            public void ProcessLicence()
            {
                if (!_eventSetupReConstructorLicenceKEEP)
                {
                    throw new Exception(_parentUI.vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdateInvalidLicense_Strings_Message, Array.Empty<object>()));
                }
                OnSwitchToProcessPreSending?.Invoke();
            }
        }

        // The browsers tab's update list and its dock. This build's window has no browsers tab, so
        // neither is created and the tab's case never runs.
        protected BrowserUpdateList newBrowserDebugger;
        protected UpdatesDock dockUpdates;

        protected sealed class BrowserUpdateList
        {
            public void LoadUnifiedUpdateList(bool ProgramInstallationUpdateSilentForceALL_HACK) { }
        }

        protected sealed class UpdatesDock
        {
            public void Spring(bool animate, bool focus) { }
        }

        /// <summary>The program's sounds; none ships with this build, so the preview plays nothing.</summary>
        protected static class InfoBase
        {
            public static readonly string AudioEffectNotificationDingWAV = "";
        }
    }

    internal static class MG4StatusTexts
    {
        /// <summary>The text a licence label shows for a state.</summary>
        internal static string LicenceLabels(this FormSettings.StatusTypeEnum state) => zIfU.BFData.TIsX.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdateInvalidLicense_Strings_Message, Array.Empty<object>());
    }
}
