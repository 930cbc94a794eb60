/*
 * Starts the program's BFData object on a long-running task and awaits it until its entry method's
 * work is done. It also installs the WebView2 runtime on request, but only in full mode and only
 * for listed products. It supplies the system data the crash handler and analytics report, with
 * one mapping from server mode to log environment. It sets up the tray icon on the UI thread.
 * Every helper here except StartWithNewThreadAsync catches and logs its own failures, so startup
 * goes on when one of them fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using static ijx.Vj8;

namespace zIfU
{
    /// <summary>
    /// This is the "real" instance class.  It implements operations by calling Dispatcher that must be implemented on the main GUI thread.
    /// </summary>
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// This operation will just launch the newThreadEntryDelegateMethod on a Task that we keep hold of (forever).
        /// The Task in turn will call the newThreadEntryDelegateMethod on the delegate.
        /// </summary>
        /// <param name="setupMode">Determines initialization mode (e.g. whether app is running or closing).</param>
        /// <param name="productLogoSvg">SVG logo for display in application.</param>
        /// <param name="langKeyType">Translation data REFLECTION type of application.</param>
        /// <param name="debugInfoAppBuilder">Debug info of the application.</param>
        /// <param name="forceBrandingId">Used for forcing a branding mode per instance of Windows login.</param>
        /// <param name="commandLineOverrideNonCommandAsCommand">When a command line is detected and non command detected, set this value and convert it to the command we need (can just return it back if unneeded).</param>
        /// <param name="methodSetupLicenseKeyLists">Add valid license key lists for decode and testing.</param>
        /// <param name="methodSetupAdvancedSettings">Add advanced settings during setup.</param>
        /// <param name="logFlags">Log flags for debug/test builds.</param>
        /// <param name="linkTagOldVersion">LinkTag for old version.</param>
        /// <param name="methodBFPublicDataStartAsync">Just ALWAYS return a completed Task from this method using Task.CompletedTask.</param>
        /// <param name="exceptionsCaughtInDelegateFlags">Control emitting messages for exceptions HANDLED in delegate.</param>
        /// <param name="isFakeDesignTimeConstructor">Use for design time constructors.</param>
        public static async Task StartWithNewThreadAsync(
            BEpX setupMode,
            tImq.FIma productLogoSvg,
            Type langKeyType,
            yR9.wRA.PEZR debugInfoAppBuilder,
            Guid forceBrandingId,
            string commandLineOverrideNonCommandAsCommand,
            oEpg methodSetupLicenseKeyLists,
            VEd.kE6.OE30 methodSetupAdvancedSettings,
            BFLogFlagsEnum logFlags,
            LinkTagID linkTagOldVersion,
            NEpB methodBFPublicDataStartAsync,
            yEps exceptionsCaughtInDelegateFlags = yEps.None,
            bool isFakeDesignTimeConstructor = false)
        {
            // Each call makes its own instance; that instance is only reachable through the entry
            // method it runs.
            var me = new BFData();

            // LongRunning asks the scheduler for a dedicated thread rather than a pool thread,
            // since the entry method can run for the program's whole life.
            Task<Task> threadTask = new Task<Task>(
                async delegate
                {
                    // An exception here faults the inner task; Unwrap passes that fault to the
                    // caller's await.
                    await me.NewThreadEntryDelegateMethodAsync(
                       setupMode,
                       productLogoSvg,
                       langKeyType,
                       debugInfoAppBuilder,
                       forceBrandingId,
                       commandLineOverrideNonCommandAsCommand,
                       methodSetupLicenseKeyLists,
                       methodSetupAdvancedSettings,
                       logFlags,
                       linkTagOldVersion,
                       methodBFPublicDataStartAsync,
                       exceptionsCaughtInDelegateFlags,
                       isFakeDesignTimeConstructor);
                },
                TaskCreationOptions.LongRunning);
            // The task is built cold and started explicitly, so nothing runs before the Unwrap
            // below has a task to follow.
            threadTask.Start();
            // The outer task only starts the async body; the inner one ends with the UI thread.
            await threadTask.Unwrap();
        }

        /// <summary>
        /// Offers to download and run the WebView2 installer. The cheap checks come first, then the
        /// version check; any of them can end the method without a prompt. The whole method is
        /// best-effort: download, save and launch failures are thrown only to the catch below,
        /// which logs them.
        /// </summary>
        private static void InstallWebView2IfNeeded(BFData bfData, BEpX setupMode)
        {
            try
            {
                // Matched case-insensitively against both names; a match skips everything, even
                // the log lines.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(bIcc.lIcn.uIcX(), new string[] { "ExcludedName1", "ExcludedName2" }))
                {
                    return;
                }

                // A set switch wins over setup mode and product, and is logged as a warning so the
                // skip shows up in logs.
                if (tImF.GImg.KImh.PnDx())
                {
                    dITI.wITl.VITc("BFGUI4 will not download Microsoft webview2 runtime because \"tIheaders._DontSetupWebView2Install_\" is \"true.\"", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                    return;
                }

                // Only the full setup mode installs; None, FEph and Helper return here.
                if (setupMode != BEpX.yepQ)
                {
                    return;
                }

                // Products outside this list never get the prompt, whatever their setup mode.
                BFProductID[] allowedProducts = [
                    BFProductID.WindowInspector,
                    BFProductID.ClipboardFusion,
                    BFProductID.CalroRel,
                    BFProductID.DONOTUSE_BFWebWrapper_DONOTUSE,
                    BFProductID.LogFusion,
                    BFProductID.VoiceBot,
                    BFProductID.TrayStatus,
                    BFProductID.GarneNix,
                    BFProductID.FileSeek,
                    BFProductID.DONOTUSE_BFGitLabAutoSearch_DONOTUSE,
                    BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE ];
                if (!allowedProducts.Contains(bfData.ProductID))
                {
                    return;
                }

                // The primary and secondary versions are only logged; the install decision uses
                // the list alone.
                hIql.gIaz.GetInstalledWebView2Versions(out List<Version> webView2Versions, out Version primaryVersion, out Version secondaryVersion);

                dITI.wITl.VITc("Discovered WebView2 versions " + GarneNix.Arrays.ArrayExtensions.GBx(webView2Versions.ToArray()) + " " + Wma.tme.vkB(primaryVersion) + " " + Wma.tme.vkB(secondaryVersion), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

                // Only the last entry of the list is tested, so the result depends on the order
                // the list comes back in. For example, [86.0, 120.0] returns here because 120 >
                // 100, but [120.0, 86.0] goes on to the prompt. An empty list also goes on.
                if (webView2Versions.Count > 0 && webView2Versions[webView2Versions.Count - 1].Major > 100)
                {
                    return;
                }

                dITI.wITl.VITc("WebView2 runtime is missing or out of date.", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);

                // The download only starts when this question call returns true; otherwise the
                // method ends after the warning above.
                if (xISJ.MIS7.XISh(bfData, LinkTagID.NULL, bfData.bIs1().OIdD(Key.CommonControls_PromptInstallWebView2), false, BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                {
                    string urls = uIt5.WIth.AI8n(LinkTagID.calrorel_external_download_webview2);
                    dITI.wITl.VITc("Downloading WebView2 runtime (which may prompt for UAC elevation) from " + urls, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                    var result = GarneNix.Forms.BFFormDownload.DoFileDownload(
                        bfData,
                        null,
                        EIkN.lIkR.HEqD.zEqC(),
                        true,
                        "MicrosoftWebView2RuntimeInstaller",
                        urls,
                        needTopMost: false,
                        Encoding.UTF8,
                        bfData.ProductID,
                        BFHTTPMethodEnum.GET);
                    // A download counts as failed unless the status is Success and at least one
                    // byte came back. A Success with zero bytes still throws.
                    if (result.lEmF != BFFormDownloadStatusEnum.Success || result.LEmS == null || result.LEmS.Length == 0)
                    {
                        throw new Exception("Failed to download WebView2 with status " + result.lEmF.ToString() + " from " + urls);
                    }

                    // The installer is written to a fixed file name under the PersistentData
                    // folder of the directory that WU1 returns.
                    string tempPath = bIcc.lIcn.Combine(MUK.DUB.WU1(), "PersistentData_DONOTDELETE\\MicrosoftEdgeWebView2RuntimeInstall.exe");
                    if (!bIcc.lIcn.WriteAllBytes(tempPath, result.LEmS, out Exception fileException))
                    {
                        throw new Exception("Failed to save temporary WebView2 installer to " + tempPath, fileException);
                    }

                    dITI.wITl.VITc("Running WebView2 runtime installer from " + tempPath, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);

                    // The installer is started with administrator rights. Its exit code and output
                    // are received but not checked here.
                    cINy.lINZ.StartProcessAsAdministrator(
                        bfData,
                        tempPath,
                        "",
                        FS5.cSh.HSp(),
                        false,
                        out int exitCode,
                        out string standardOutputString);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failed install never stops startup.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// The crash handler's source of system data. C# requires every out value to be set on both
        /// paths, so the catch sets them all again.
        /// </summary>
        private static void CrashHandler_GetSystemData(out BFAPIAppIDEnum appId, out MI7E.DI7j.fEpK loginArea, out string appVersion, out string deviceUniqueId, out BFLogCrashHandlerEnvironmentEnum environment)
        {
            try
            {
                // The app id is always NULL here, whichever program is running.
                appId = BFAPIAppIDEnum.NULL;
                loginArea = hcf.icN.UcM;
                appVersion = MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw);
                deviceUniqueId = MUK.DUB.GetUniqueMachineIdentifier();
                environment = GetSystemDataEnvironment();
            }
            catch (Exception ex)
            {
                // On failure the version is blank, but the machine id and environment are fetched
                // again, so a crash report still names the device.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                appId = BFAPIAppIDEnum.NULL;
                loginArea = hcf.icN.UcM;
                appVersion = "";
                deviceUniqueId = MUK.DUB.GetUniqueMachineIdentifier();
                // GetSystemDataEnvironment catches its own errors, so this call gives a value
                // rather than throwing out of the catch.
                environment = GetSystemDataEnvironment();
            }
        }

        /// <summary>
        /// The analytics counterpart of CrashHandler_GetSystemData, with OS, device and screen
        /// details added; every out value is set on both paths.
        /// </summary>
        private static void LogAnalytics_GetSystemData(out BFAPIAppIDEnum appId, out MI7E.DI7j.fEpK loginArea, out string osName, out string osVersion, out string appVersion, out string deviceType, out string deviceUniqueId, out BFSize screenResolution, out BFLogCrashHandlerEnvironmentEnum environment)
        {
            try
            {
                appId = BFAPIAppIDEnum.NULL;
                loginArea = default(MI7E.DI7j.fEpK);
                osName = "Windows";
                osVersion = oIRR.hIR9.EIR5();
                appVersion = MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw);
                // Make and model are joined with one space; if both are blank this gives " ".
                deviceType = MUK.DUB.GetMachineMake() + " " + MUK.DUB.GetMachineModel();
                deviceUniqueId = MUK.DUB.GetUniqueMachineIdentifier();
                environment = GetSystemDataEnvironment();
                // The screen query has its own try, so a screen failure affects only the
                // resolution and not the values set above.
                try
                {
                    Screen primaryScreen = Screen.PrimaryScreen;
                    // With no primary screen this gives Size.Empty (0 x 0); a failed query gives
                    // -1 x -1 below, so readers can tell the two cases apart.
                    screenResolution = new BFSize(primaryScreen != null ? primaryScreen.Bounds.Size : Size.Empty);
                }
                catch
                {
                    screenResolution = new BFSize(-1, -1);
                }
            }
            catch (Exception ex)
            {
                // The outer failure path blanks the text fields and uses -1 x -1 for the screen,
                // the same mark as a failed screen query.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                appId = BFAPIAppIDEnum.NULL;
                loginArea = default(MI7E.DI7j.fEpK);
                osName = "";
                osVersion = "";
                appVersion = "";
                deviceType = "";
                deviceUniqueId = MUK.DUB.GetUniqueMachineIdentifier();
                screenResolution = new BFSize(-1, -1);
                environment = GetSystemDataEnvironment();
            }
        }

        [zcq.Gca]
        private static BFLogCrashHandlerEnvironmentEnum GetSystemDataEnvironment()
        {
            // Maps the server mode to a log environment: LOCAL gives local, DEV gives dev, and any
            // other value gives live.
            BFLogCrashHandlerEnvironmentEnum logEnvironment;
            try
            {
                if (MIm2.wImT.jImU.Value == BFServerModeGlobalEnum.LOCAL)
                {
                    logEnvironment = BFLogCrashHandlerEnvironmentEnum.local;
                }
                else if (MIm2.wImT.jImU.Value == BFServerModeGlobalEnum.DEV)
                {
                    logEnvironment = BFLogCrashHandlerEnvironmentEnum.dev;
                }
                else
                {
                    logEnvironment = BFLogCrashHandlerEnvironmentEnum.live;
                }
            }
            catch (Exception ex)
            {
                // A failed lookup reports local rather than live.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                logEnvironment = BFLogCrashHandlerEnvironmentEnum.local;
            }
            return logEnvironment;
        }

        /// <summary>
        /// True once TrayIconSetupUITHREADONLY has created the tray icon; nothing shown here sets
        /// it back to null.
        /// </summary>
        public bool pIKF()
        {
            return MIOb != null;
        }

        /// <summary>
        /// Creates the tray icon once per instance. If creation fails, the error is logged and not
        /// rethrown. If a later step fails, MIOb is already set, so pIKF reports true and any later
        /// setup is refused.
        /// </summary>
        public void TrayIconSetupUITHREADONLY(yC6.kCY nativeContextMenu, bool allowIconDoubleClick, bool automaticallyShowTrayMenuOnRightClick, GarneNix.Tray.TrayNotifyIcon.FnU3 methodMouseClick, GarneNix.Tray.TrayNotifyIcon.FnU3 methodMouseDoubleClick)
        {
            try
            {
                // A null menu is refused before any state changes.
                if (nativeContextMenu == null)
                {
                    throw new Exception("Must set nativeContextMenu to null if already set.");
                }
                else if (this.pIKF())
                {
                    // A second call is refused, which keeps the first icon and its handlers.
                    throw new Exception("TrayIcon already setup.");
                }

                // The program's click handlers are stored before the icon exists, so the
                // GUI-thread forwarders hooked below can find them.
                lIOz = methodMouseClick;
                yI7l = methodMouseDoubleClick;

                // Guid.Empty from LIfP means no menu item is stored yet; a new one is then made
                // from sIjE with a null date.
                Guid contextMenuItem = LIfP();
                if (contextMenuItem == Guid.Empty)
                {
                    contextMenuItem = oIjj.IIjI.sIjE(default(DateTime?));

                    dITI.wITl.VITc("Setting up tray for new menuItem " + ehG.zho.Ghz(contextMenuItem), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                }
                else
                {
                    dITI.wITl.VITc("Setting up tray updateMenuItem " + ehG.zho.Ghz(contextMenuItem), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                }

                dITI.wITl.VITc("Setting up tray for menuItem " + ehG.zho.Ghz(contextMenuItem), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

                // Order matters: the icon is created, given its default image and shown before
                // events, menu and text are attached.
                MIOb = new GarneNix.Tray.TrayNotifyIcon(this, contextMenuItem, allowIconDoubleClick, automaticallyShowTrayMenuOnRightClick, false);
                TrayIconSetIconDefaultUITHREADONLY();
                TrayIconSetVisibleUITHREADONLY(true);

                // The icon's events go to this instance's forwarders, not straight to the handlers
                // passed in.
                MIOb.CjZW(this.TrayIconGUIThread_BalloonTipClickedUITHREADONLY);
                MIOb.ojZC(this.TrayIconGUIThread_BalloonTipClosedUITHREADONLY);
                MIOb.YjZv(this.TrayIconGUIThread_MouseClickUITHREADONLY);
                MIOb.FjZQ(this.TrayIconGUIThread_MouseDoubleClickUITHREADONLY);

                if (nativeContextMenu != null)
                {
                    MIOb.XjMx(nativeContextMenu);
                }
                // The default text is set last, after the menu is attached.
                TrayIconSetTextDefaultUITHREADONLY();
            }
            catch (Exception ex)
            {
                // Failures are logged as info unless an exception is present, and never reach the
                // caller.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }
    }
}
