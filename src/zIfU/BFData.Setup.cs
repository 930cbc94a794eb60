using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ElvoRio;
using static ElvoRio.BFPublicEnums;

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// Fills in the feature flags a program reports with its usage data, and any extra data as
        /// JSON ("" for none).
        /// </summary>
        public delegate void FeatureUsageHandler(Dictionary<string, bool> features, out string featureExtraJSON);

        /// <summary>True from construction until the program's setup call (SetupMainFormAsync or SetupConsoleAppAsync) has run.</summary>
        private bool setupPending = true;

        /// <summary>Whether the program's setup call is still to run; Dispose logs it as a failure.</summary>
        internal bool tIsU()
        {
            return setupPending;
        }

        private void rIsS(bool value)
        {
            setupPending = value;
        }

        /// <summary>
        /// Application.SetHighDpiMode(PerMonitorV2) for .NET Framework, which lacks it: the process
        /// is made per-monitor (v2) DPI aware through Windows before any window exists. Like
        /// SetHighDpiMode it answers false rather than throwing when that cannot be done (an older
        /// Windows, or no user32 at all).
        /// </summary>
        private static bool SetHighDpiModePerMonitorV2()
        {
            try
            {
                return BFNativeMethods.SetProcessDpiAwarenessContext(new IntPtr(-4));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// The window program's setup, on the UI thread after its main form is made and before it
        /// is shown: the exit routine that ExitApplicationSAFE runs (the main form's safe exit),
        /// the hidden helper window that GUI-thread calls go through when no form is current
        /// (FormInvokeGUIThread; making its handle registers the audio and network callbacks and
        /// the session and shell messages), and the first licence load (a trial is set up on the
        /// first run where allowed; its prompts are shown at once). Like SetupConsoleAppAsync it
        /// ends the pending setup whether or not a step failed; a failure is logged.
        /// </summary>
        /// <param name="owner">The window licence messages are shown over; null for none.</param>
        /// <param name="linkTagHelpInternetConnection">The help page on internet connection settings.</param>
        /// <param name="licenseReason">Extra text for the log of the first licence load.</param>
        /// <param name="apiAppId">The program's id with the sign-in and analytics servers.</param>
        /// <param name="apiLoginArea">The login form layout of the program's sign-in.</param>
        /// <param name="methodSafeExitApplication">The main form's safe exit.</param>
        /// <param name="methodGetFeatureUsage">The program's feature flags for its usage data.</param>
        public Task SetupMainFormAsyncUITHREADONLY(ValtaRel.ThemedForm owner, LinkTagID linkTagHelpInternetConnection, string licenseReason, BFAPIAppIDEnum apiAppId, MI7E.DI7j.fEpK apiLoginArea, sEpS methodSafeExitApplication, FeatureUsageHandler methodGetFeatureUsage)
        {
            try
            {
                dITI.wITl.VITc("SetupMainForm: app " + apiAppId.ToString() + ", login area " + apiLoginArea.ToString() + ", help " + linkTagHelpInternetConnection.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                if (methodSafeExitApplication == null)
                {
                    throw new Exception("A main form needs its safe exit routine.");
                }
                qIBe = methodSafeExitApplication;

                if (VIOt == null)
                {
                    VIOt = new XtK.CtB(this, "SyncingHelperMessageWindow");
                    // Reading Handle makes the window; CreateControl makes none for a hidden form.
                    _ = VIOt.Handle;
                }

                LicenseKeyLoad(owner, true, iIO5, BFMessageBoxModeEnum.Instant, null, null, "SetupMainForm " + licenseReason, out _, out _);

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return Task.CompletedTask;
            }
            finally
            {
                rIsS(false);
            }
        }
    }
}
