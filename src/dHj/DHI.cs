/*
 * Schedules and runs the product's automatic and manual update checks, and starts a downloaded
 * installer. Setup creates a timer. Its first tick, after the startup delay, switches it to the
 * release or beta period and runs a startup check; later ticks run timer checks unless the dH2
 * setting is off or a full-screen process is found. CheckForUpdateStartDONOTUSE copies the beta
 * flag, reason, license code and feature flags into fields, then hands CheckForUpdateTHREAD to the
 * thread manager from bfData.EIsh(). That worker sends the fields to the server, compares the
 * returned version with the running one, and either reports no update or opens the update window.
 * LaunchUpdateInstallerIfNeeded writes the bytes held in YoR.To9.Voi to a file named by
 * GetUpdateFilename and starts it, falling back once from the common data folder to local app
 * data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using ElvoRio;

namespace dHj
{
    /// <summary>
    ///  EVVONEX Update Handler.
    /// </summary>
    public partial class dHI : IDisposable
    {
        /// <summary>
        /// Period used after the first tick when the beta setting LHU is off. TimerUpdateTick also
        /// compares the timer's current interval with this and BetaCheckInterval to tell a periodic
        /// tick from the startup tick.
        /// </summary>
        private static readonly FS5.cSh ReleaseCheckInterval = FS5.cSh.ESy(84);
        /// <summary>
        /// Period used after the first tick when LHU is on. The startup delay given to Setup must
        /// differ from both periods, or the first tick is taken for a periodic one and the timer is
        /// never restarted.
        /// </summary>
        private static readonly FS5.cSh BetaCheckInterval = FS5.cSh.ESy(28);

        /// <summary>
        /// Registry setting read in real time with no caching. When its PnDx() returns false,
        /// TimerUpdateTick logs and skips the automatic check; direct calls to
        /// CheckForUpdateStartDONOTUSE are not gated by it.
        /// </summary>
        public static readonly YIyE.jIyj dH2 =
            new YIyE.jIyj(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1894025399 ^ BnLs.inLf.pn4Q.hnWd), true, true, ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching, ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

        /// <summary>
        /// Registry setting whose PnDx() value gives the betaUpdate flag of each automatic check
        /// and picks the steady timer period. The flag is read again on every tick, but the period
        /// is chosen only once, at the startup tick.
        /// </summary>
        public static readonly YIyE.jIyj LHU = new YIyE.jIyj(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1798965269 ^ BnLs.inLf.pn4Q.KnWT), false, false, ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching, ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

        /// <summary>
        /// Required context; the constructor throws when it is null, so every other instance member
        /// can dereference it.
        /// </summary>
        private readonly zIfU.BFData bfData;
        /// <summary>
        /// Written by CheckForUpdateStartDONOTUSE just before the worker is queued and read by
        /// CheckForUpdateTHREAD on the other thread, like the fields that follow it.
        /// </summary>
        private bool isBetaUpdate;
        /// <summary>
        /// Tested before a new check is queued, so overlapping checks are refused; it is cleared in
        /// the worker's finally block.
        /// </summary>
        private Thread? checkThread;
        /// <summary>
        /// Derived from the license key on each start; the worker sends it only when it is exactly
        /// 32 characters long, otherwise it sends an empty string.
        /// </summary>
        private string licenseCode;
        /// <summary>
        /// Two-character feature codes mapped to flags; rebuilt on every start, first by
        /// buildDataFeatures and then with four built-in entries.
        /// </summary>
        private Dictionary<string, bool> features;
        /// <summary>
        /// Extra JSON from the builder delegate, sent as is; it keeps its previous value when no
        /// builder was given to Setup.
        /// </summary>
        private string featureExtraJSON;
        /// <summary>
        /// Decides whether a run is silent; see IsSilentUpdateReason.
        /// </summary>
        private ElvoRio.BFPublicEnums.BFUpdateReasonEnum updateReason;
        /// <summary>
        /// When false, a failed worker run only logs; timer-driven checks pass false.
        /// </summary>
        private bool showMessageOnCheckError;
        /// <summary>
        /// Status set per product when a check starts; the worker may move it from IsInProgress to
        /// IsCheckPending when a bool in the server response is true.
        /// </summary>
        internal yEix AH4;
        /// <summary>
        /// Optional builder given to Setup and invoked on every start to fill the feature
        /// dictionary.
        /// </summary>
        private GEio? buildDataFeatures;
        /// <summary>
        /// Created as the last step of Setup. It stays null for the two excluded products or when
        /// Setup fails earlier, which mHc and tH6 report.
        /// </summary>
        private TIpU.wIp2? checkTimer;
        private static dHI? instance;

        /// <summary>
        /// Returns the timer's current interval: the startup delay until the first tick, then the
        /// release or beta period. It returns FS5.cSh.Empty when Setup never created a timer.
        /// </summary>
        internal FS5.cSh mHc()
        {
            if (checkTimer != null)
                return checkTimer.pIp9();
            return FS5.cSh.Empty;
        }

        /// <summary>
        /// Describes the timer state as text: a fixed message when there is no timer, otherwise the
        /// IsRunning flag converted by the bool extension eKQ.
        /// </summary>
        internal string tH6()
        {
            if (checkTimer == null)
                return InH5.AnHh.KnQX(-385063868 ^ -1670023518 ^ BnLs.inLf.pn4Q.cn4i);
            return GarneNix.Booleans.BoolExtensions.eKQ(checkTimer.IsRunning);
        }

        /// <summary>
        /// Sets non-null defaults first, so later reads never meet null strings or dictionaries.
        /// The bfData null check runs after the log call and is not caught here, so a null context
        /// aborts construction instead of producing an object that every method would fail on.
        /// </summary>
        internal dHI(zIfU.BFData bfData)
        {
            FnLg.znLS.zY7Q();

            licenseCode = "";
            features = new Dictionary<string, bool>();
            featureExtraJSON = "";

            showMessageOnCheckError = true;
            dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 969452924 ^ BnLs.inLf.pn4Q.An4B), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

            this.bfData = bfData;
            if (this.bfData == null)
                throw new Exception(InH5.AnHh.KnQX(~1022739090 ^ -184107929 ^ BnLs.inLf.pn4Q.znWL));
        }

        /// <summary>
        /// Releases the timer so no further ticks start checks; errors during disposal are logged
        /// and not rethrown.
        /// </summary>
        public void Dispose() 
        {
            try
            {
                STD.DTu.Dispose(ref checkTimer);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Call once after construction to start automatic checks. intervalStartupSEC is converted
        /// with FS5.cSh.QSM and becomes the delay before the first tick. The two excluded products
        /// return before anything else and get no timer; any exception is logged and leaves
        /// checkTimer unset.
        /// </summary>
        internal void Setup(uint intervalStartupSEC, ValtaRel.ThemedForm owner, ElvoRio.BFPublicEnums.LinkTagID linkHelpConnectionSettings, GEio? methodBuildDataFeatures)
        {
            try
            {
                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShow)
                    return;

                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShowManager)
                    return;

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1857822558 ^ -1488033072 ^ BnLs.inLf.pn4Q.znWL) + vyB.xys.hyK(intervalStartupSEC, null), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                // A missing owner or GUI-thread invoker is only logged in Fail mode. Setup
                // continues, and the proxy prompt below receives the owner as given.
                if (owner == null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-53543183 ^ -608160431 ^ BnLs.inLf.pn4Q.bnLO), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                    if (zIfU.BFData.TIsX?.FormInvokeGUIThread == null)
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -894176262 ^ BnLs.inLf.pn4Q.jn4w), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
                else if (owner.vpT.FormInvokeGUIThread == null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1898248215 ^ BnLs.inLf.pn4Q.RnLG), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }

                // A missing builder is logged but allowed; every later check then starts from an
                // empty feature set plus the four built-in entries.
                buildDataFeatures = methodBuildDataFeatures;
                if (buildDataFeatures == null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868 ^ -261590463 ^ BnLs.inLf.pn4Q.cnWU), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }

                // Runs before the timer exists, so a throw here is caught below and no automatic
                // checks are scheduled.
                uIt5.WIth.CheckProxySettingsWithPrompt(bfData, owner, linkHelpConnectionSettings);

                // The timer uses PauseDuringCallbacks mode, the startup delay as its first
                // interval and TimerUpdateTick as its callback.
                checkTimer = new TIpU.wIp2(bfData, InH5.AnHh.KnQX(994190425 << 6 ^ -2009999862 ^ BnLs.inLf.pn4Q.XnLw), true, FS5.cSh.QSM(intervalStartupSEC), ElvoRio.BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerUpdateTick);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Update check timer event.
        /// </summary>
        private void TimerUpdateTick()
        {
            // Gates each tick on product, the dH2 setting and full-screen processes. It then runs
            // a periodic check, or on the first tick switches the timer to its steady period and
            // runs the startup check.
            string procString = default!;

            try
            {
                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShow)
                    return;

                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShowManager)
                    return;

                // Checked on every tick, so turning the setting off skips checks without stopping
                // the timer; the next tick reads it again.
                if (!dH2.PnDx())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1014775939 ^ BnLs.inLf.pn4Q.InWD), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return;
                }

                // essential to check if any known processes are running full screen
                var fullScreenCheck = new CalroRelHelperLib.BFFullScreenCheckEnum(bfData, GetMonitors, (check, windowHandle, processPath, windowClass, monitorsFull) => false);
                // The detector is built with GetMonitors as its monitor source and a callback that
                // returns false for every candidate; SIli holds the processes it reports.
                if (fullScreenCheck.SIli.Count > 0)
                {
                    procString = "";
                    foreach (var bfProcessEnum in fullScreenCheck.SIli)
                    {
                        // Processes whose main file name ends with the fixed suffix (ordinal
                        // compare, case ignored) are skipped, so only the others can postpone the
                        // check.
                        if (qMW.QM4.EndsWithOrdinalIgnoreCase(bfData.wIsi().GetProcessMainFileName(bfProcessEnum.jIlu, default), new[] { InH5.AnHh.KnQX(-683474306 ^ -227215271 ^ BnLs.inLf.pn4Q.YnLz) }))
                            continue;

                        // Appends each remaining process's text to procString through LvP with a
                        // separator argument; procString stays empty when every listed process was
                        // skipped.
                        iv8.uvt.LvP(ref procString, InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -265739117 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(724685064 << 1 ^ 419208202 ^ BnLs.inLf.pn4Q.Qn4F) + bfProcessEnum.ToStringBF() + InH5.AnHh.KnQX(-70070245 ^ -1539832716 ^ BnLs.inLf.pn4Q.FnLq));
                    }

                    // Returning here also skips the timer restart below. On the startup tick the
                    // interval therefore stays at the startup delay, and the next tick is again
                    // handled as a startup tick.
                    if (procString.Length > 0)
                    {
                        // The update check will be postponed while any full screen process is running.
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-1213342038 ^ -1395984345 ^ BnLs.inLf.pn4Q.qnWE) + procString, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                        return;
                    }
                }

                // A null timer here means Setup never reached its last step; the exception is
                // caught below and only logged.
                if (checkTimer == null)
                    throw new Exception(InH5.AnHh.KnQX(873860987 ^ 1328782222 ^ BnLs.inLf.pn4Q.WnLy));

                // Ticks are told apart by interval. Example: with startup delay 30 and release
                // period P, tick 1 sees 30, restarts the timer at P and checks as Auto_Startup;
                // tick 2 sees P, matches, and checks as Auto_Timer.
                if (checkTimer.pIp9() == ReleaseCheckInterval || checkTimer.pIp9() == BetaCheckInterval)
                {
                    CheckForUpdateStartDONOTUSE(LHU.PnDx(), false, ElvoRio.BFPublicEnums.BFUpdateReasonEnum.Auto_Timer);
                    return;
                }

                // Switches from the startup delay to the period matching LHU. This happens only
                // once, so a later change of LHU alters betaUpdate for each check but not the
                // period.
                if (!LHU.PnDx())
                    checkTimer.Start(ReleaseCheckInterval, true);
                else
                    checkTimer.Start(BetaCheckInterval, true);

                CheckForUpdateStartDONOTUSE(LHU.PnDx(), false, ElvoRio.BFPublicEnums.BFUpdateReasonEnum.Auto_Startup);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Prepares the shared fields for one check and queues CheckForUpdateTHREAD, returning
        /// before the server is contacted. The timer calls it with showMessageOnCheckError false
        /// and an Auto_ reason, which makes the run silent. Exceptions are logged and not rethrown.
        /// </summary>
        public void CheckForUpdateStartDONOTUSE(bool betaUpdate, bool showMessageOnCheckError, ElvoRio.BFPublicEnums.BFUpdateReasonEnum updateReason)
        {
            try
            {
                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShow)
                    return;

                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CloudShowManager)
                    return;

                dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -895804349 ^ BnLs.inLf.pn4Q.Tn48) + betaUpdate.ToString() + InH5.AnHh.KnQX(1717301895 >> 3 ^ 2018551728 ^ BnLs.inLf.pn4Q.tnLM) + updateReason.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                // Sets AH4 by product: CheckCentral starts IsInProgress; products rejected by
                // mINw.rIN1.eINz are marked IsSuccess at once; the rest start IsInProgress or
                // IsCheckPending, depending on bfData.QIBz().
                if (bfData.ProductID == ElvoRio.BFPublicEnums.BFProductID.CheckCentral)
                    AH4 = yEix.IsInProgress;
                else if (!mINw.rIN1.eINz(bfData.ProductID))
                    AH4 = yEix.IsSuccess;
                else if (bfData.QIBz())
                    AH4 = yEix.IsInProgress;
                else
                    AH4 = yEix.IsCheckPending;

                isBetaUpdate = betaUpdate;
                // kUy combines the license key with bfData.XIKI(); the worker later drops the
                // result unless it is exactly 32 characters long.
                licenseCode = MUK.DUB.kUy(bfData.LicenseKey, bfData.XIKI());

                this.updateReason = updateReason;
                this.showMessageOnCheckError = showMessageOnCheckError;

                // A fresh dictionary on each call keeps entries from an earlier check out of this
                // one; the builder fills it in place and returns the extra JSON through its out
                // parameter.
                features = new Dictionary<string, bool>();
                if (buildDataFeatures != null)
                {
                    buildDataFeatures.Invoke(features, out featureExtraJSON);
                    if (features == null)
                        features = new Dictionary<string, bool>();
                }

                // Tested before the built-in entries are added, so it reflects only what the
                // builder produced; with no builder this logs in Fail mode on every check.
                if (features.Count == 0)
                    dITI.wITl.VITc(InH5.AnHh.KnQX(282449369 ^ 2142080021 ^ BnLs.inLf.pn4Q.anLK), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                try
                {
                    // Becomes true when any setting in VEd.kE6.rE2 reads successfully with a
                    // non-empty value. The loop stops at the first such setting and is skipped
                    // entirely when EEX() is false.
                    bool settingFound = false;
                    if (VEd.kE6.EEX())
                    {
                        foreach (var setting in VEd.kE6.rE2)
                        {
                            if (!setting.ReadSettingValue(out string settingValue, out _, out _))
                                continue;
                            if (settingValue.Length <= 0)
                                continue;
                            settingFound = true;
                            break;
                        }
                    }

                    // Dictionary.Add throws on an existing key. If the builder already used one of
                    // these four codes, the exception is caught below and logged, and the
                    // remaining built-in entries are not added.
                    features.Add(InH5.AnHh.KnQX(-962612217 ^ -510558101 ^ BnLs.inLf.pn4Q.bnLO), settingFound);
                    features.Add(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 828422415 ^ BnLs.inLf.pn4Q.UnWX), TcT.zcX.HasValidAuthenticatedDataSaved);
                    features.Add(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1642962150 ^ BnLs.inLf.pn4Q.KnWT), dITI.wITl.eITD());
                    features.Add(InH5.AnHh.KnQX(~-830590478 ^ 1005121337 ^ BnLs.inLf.pn4Q.RnLG), bfData.QIOK.PnDx());
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(2128409294 ^ 1506985538 ^ BnLs.inLf.pn4Q.bnLO), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }

                // Refuses to start while an earlier worker has not cleared checkThread. The busy
                // message is shown only for non-silent reasons, so timer checks just log a
                // warning.
                if (checkThread != null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1857822558 ^ -1047030789 ^ BnLs.inLf.pn4Q.UnWX), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                    if (!IsSilentUpdateReason())
                        PISU.TIS2.ShowError(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, bfData.bIs1().OIdD(ijx.Vj8.Key.BFUpdateCheck_AlreadyInProgress, []), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow, null);
                    return;
                }

                // A null thread manager throws before anything is queued, and the outer catch logs
                // it.
                if (bfData.EIsh() == null)
                    throw new Exception(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1328642032 ^ BnLs.inLf.pn4Q.xn4y));

                // The manager is asked to allow duplicates; the reason's text is passed as the
                // last argument.
                bfData.EIsh().AddThreadSta(CheckForUpdateTHREAD, InH5.AnHh.KnQX(-1160861851 << 1 ^ 17270258 ^ BnLs.inLf.pn4Q.tnLM), ElvoRio.BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, this.updateReason.ToString());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Auto_Startup and Auto_Timer count as silent: no busy or no-update dialog is shown,
        /// errors go through cIgu.TIgW.UIgD instead of a blocking dialog, and a stored skipped
        /// version is honoured. Every other reason is treated as user-initiated.
        /// </summary>
        private bool IsSilentUpdateReason()
        {
            return updateReason == ElvoRio.BFPublicEnums.BFUpdateReasonEnum.Auto_Startup || updateReason == ElvoRio.BFPublicEnums.BFUpdateReasonEnum.Auto_Timer;
        }

        /// <summary>
        /// Runs on the worker thread. It builds the request from the shared fields, sends it with a
        /// blocking call, and chooses between a no-update notice, a silent skip and the update
        /// window. Every failure lands in one catch, and the finally block clears checkThread.
        /// </summary>
        private void CheckForUpdateTHREAD()
        {
            string featureString = default!;
            int _64or32bit = default!;
            Yn7.UnO tempProductComs = default!;
            int serverproductbuild = default!;
            Version productVersion = default!;
            bool productRevisionIsDev = default!;
            string productName = default!, linkInfo = default!;
            Version productVersionThisProgram = default!;

            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -808536760 ^ BnLs.inLf.pn4Q.Bn4X), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                string lang = "";
                int processArchitecture = 0;
                string licenseKeyCode = licenseCode;

                featureString = "";
                // Each key is upper-cased and followed by its converted flag, in dictionary
                // enumeration order. A key of any other length is logged and left out; for
                // example, {ab:true, xyz:false} contributes only the AB entry.
                if (features != null && features.Count > 0)
                {
                    foreach (string featureKey in features.Keys)
                    {
                        if (featureKey.Length != 2)
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-655652143 << 5 ^ 759994766 ^ BnLs.inLf.pn4Q.Un4d) + featureKey, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                            continue;
                        }
                        featureString = featureString + featureKey.ToUpperInvariant() + o5T.t5X.e52(G9H.L9r.A9B(features[featureKey]), null);
                    }
                }

                // The empty catch lets the request go on, using the defaults set above for any
                // value not yet assigned.
                try
                {
                    // The IETF tag is trimmed and lower-cased, e.g. "en-US" becomes "en-us".
                    lang = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag.Trim().ToLowerInvariant();
                    processArchitecture = (int)wOB.SOs.uO5(oIRR.hIR9.BIRi());
                    // Codes of any length other than 32 are replaced by an empty string before
                    // sending.
                    if (licenseKeyCode.Length != 32)
                        licenseKeyCode = "";
                }
                catch { }

                // Process bitness is 32 unless aIRq.lIRa reports 64-bit. It is sent alongside the
                // numeric architecture value and the ARM64 flag.
                _64or32bit = 32;
                if (aIRq.lIRa.IsProcessArchitectureCurrent64bit())
                    _64or32bit = 64;

                // Parameters go into tempProductComs.One, with the method chosen by type: EnDY
                // takes bools, Enuz and enDl take strings, and YnDd takes ints.
                tempProductComs = new Yn7.UnO(bfData, bfData.ProductID, EES.yEU.GEF(bfData.ProductID));
                tempProductComs.One.EnDY(InH5.AnHh.KnQX(-1382551077 ^ -1476472369 ^ BnLs.inLf.pn4Q.RnLG), isBetaUpdate);
                tempProductComs.One.Enuz(InH5.AnHh.KnQX(1178697754 ^ 1527301789 ^ BnLs.inLf.pn4Q.Ln4p), lang);
                tempProductComs.One.YnDd(InH5.AnHh.KnQX(-476038363 ^ -995225871 ^ BnLs.inLf.pn4Q.bnLO), processArchitecture);
                tempProductComs.One.YnDd(InH5.AnHh.KnQX(-1038437996 ^ -1864152667 ^ BnLs.inLf.pn4Q.Wn4R), _64or32bit);
                tempProductComs.One.EnDY(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -501618927 ^ BnLs.inLf.pn4Q.FnWl), aIRq.lIRa.GetProcessArchitectureCurrent(false) == ElvoRio.BFPublicEnums.ArchitectureEnum.ARM64);
                tempProductComs.One.Enuz(InH5.AnHh.KnQX(921100232 ^ 1855635430 ^ BnLs.inLf.pn4Q.An4B), Qm6.nmY.ymd(YT0.CTC.GetDotNetWindowsDesktopInstalledVersionHighest()));
                tempProductComs.One.enDl(InH5.AnHh.KnQX(994190425 << 6 ^ -1524489197 ^ BnLs.inLf.pn4Q.RnLJ), featureString);
                tempProductComs.One.enDl(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 96956153 ^ BnLs.inLf.pn4Q.TnWW), featureExtraJSON);
                tempProductComs.One.enDl(InH5.AnHh.KnQX(-910786162 ^ -403480888 ^ BnLs.inLf.pn4Q.bn42), licenseKeyCode);

                // This entry is added only when both bfData.WIfK() and bfData.WIfM() are true.
                if (bfData.WIfK() && bfData.WIfM())
                    tempProductComs.One.nnDc(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 457335814 ^ BnLs.inLf.pn4Q.FnWl), bfData.wIf7());

                // SendRequestNoWindowBLOCKS waits for the answer; running here keeps that wait off
                // the thread that called CheckForUpdateStartDONOTUSE.
                ServerApi.ApiResponse fNqg = tempProductComs.SendRequestNoWindowBLOCKS(ElvoRio.BFPublicEnums.BFAPIFunctionEnum.UpdateCheck, null);

                // A non-OK status and a missing update node become exceptions, so they share the
                // catch's logging and optional error message.
                if (fNqg.PcI != ElvoRio.BFPublicEnums.BFAPIResponseStatusEnum.OK)
                    throw new Exception(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1095690668 ^ BnLs.inLf.pn4Q.RnLG));

                ElvoRio.BFJsonNode? updateNode = fNqg.Vnz(InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -839635744 ^ BnLs.inLf.pn4Q.LnL5));
                if (updateNode == null)
                    throw new Exception(InH5.AnHh.KnQX(-1136824777 ^ -1688908518 ^ BnLs.inLf.pn4Q.wn4j));

                // A missing build field reads as 0. The version is read as Base64 text and parsed
                // by G9H.L9r.tRj.
                serverproductbuild = updateNode.ReadValueInt(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 233676377 ^ BnLs.inLf.pn4Q.TnW9), 0);
                productVersion = G9H.L9r.tRj(updateNode.ReadValueStringBase64(InH5.AnHh.KnQX(1208456493 ^ 270714626 ^ BnLs.inLf.pn4Q.Xn4b)));
                productRevisionIsDev = productVersion.Revision > 100;

                productName = updateNode.ReadValueStringBase64(InH5.AnHh.KnQX(-335452966 ^ -429373840 ^ BnLs.inLf.pn4Q.RnLG));
                linkInfo = updateNode.ReadValueStringBase64(InH5.AnHh.KnQX(1114268477 << 6 ^ -2016310467 ^ BnLs.inLf.pn4Q.Ln4p));

                // When the server sets this bool, AH4 moves from IsInProgress to IsCheckPending
                // and bGS.fGU.SafeShowWindow is called; any other AH4 value is kept.
                if (updateNode.ReadValueBool(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -182493123 ^ BnLs.inLf.pn4Q.HnLV), false))
                {
                    if (AH4 == yEix.IsInProgress)
                        AH4 = yEix.IsCheckPending;
                    bGS.fGU.SafeShowWindow(bfData);
                }

                productVersionThisProgram = G9H.L9r.tRj(System.Windows.Forms.Application.ProductVersion);

                if (!(productVersion > productVersionThisProgram))
                {
                    if (!IsSilentUpdateReason())
                        PISU.TIS2.FISS(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, bfData.bIs1().OIdD(ijx.Vj8.Key.BFUpdateCheck_NoUpdate, []), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow, null);
                    return;
                }

                // Only silent checks honour a skipped version. If the value stored under the
                // current user's registry hive equals the offered version exactly, the run logs
                // and ends; a manual check still offers that version.
                if (IsSilentUpdateReason())
                {
                    string skippedVersionText = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(1747777553 ^ 638824835 ^ BnLs.inLf.pn4Q.TnWW), true);
                    if (skippedVersionText.Length > 0)
                    {
                        Version skippedVersion = G9H.L9r.tRj(skippedVersionText);
                        if (skippedVersion.Equals(productVersion))
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-364667116 >> 3 ^ -1958047781 ^ BnLs.inLf.pn4Q.Rn47) + skippedVersion.ToString() + InH5.AnHh.KnQX(-539085880 ^ -2144014263 ^ BnLs.inLf.pn4Q.FnLq), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                            return;
                        }
                    }
                }

                // When YoR.To9.Ooa is already true, nothing is shown and the run only logs a
                // warning.
                if (YoR.To9.Ooa)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(1647785640 << 5 ^ 1191169252 ^ BnLs.inLf.pn4Q.VnWS), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return;
                }

                // The last two arguments are true only for user-initiated reasons.
                YoR.To9.SafeShowWindow(bfData, this, productName, linkInfo, productVersionThisProgram, productVersion, productRevisionIsDev, serverproductbuild, !IsSilentUpdateReason(), !IsSilentUpdateReason());
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                // Timer checks pass false here, so their failures are only logged. With true, a
                // silent reason reports through cIgu.TIgW.UIgD and any other reason through a
                // blocking error dialog.
                if (showMessageOnCheckError)
                {
                    if (IsSilentUpdateReason())
                        cIgu.TIgW.UIgD(bfData, Melvorix.ExceptionHelper.QsR(bfData.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdate_Strings_ErrorDownload, []), ex, true));
                    else
                        PISU.TIS2.ShowError(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, bfData.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdate_Strings_ErrorDownload, []), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.ForceFocusWindow, ex);
                }
            }
            finally
            {
                // Runs on success, early return and failure alike, so this run never causes the
                // next start to be refused.
                checkThread = null;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to install or an installer process was started, and
        /// false only after the fallback folder also failed. Saves the bytes, checks the written
        /// size, then starts the file directly when UAC is enabled or the process is already an
        /// administrator, and through StartProcessAsAdministrator otherwise.
        /// </summary>
        internal static bool LaunchUpdateInstallerIfNeeded(zIfU.BFData bfData, ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum launchMode)
        {
            int exitCode = default!;
            string downloadPath = "";

            try
            {
                // No data or a NULL file type means nothing to launch; this is logged and returns
                // true.
                if (YoR.To9.Voi == null || YoR.To9.uoy == ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-276942087 ^ -1218744428 ^ BnLs.inLf.pn4Q.Xn4b), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return true;
                }

                // Gets a fresh path, deleting an old file or numbering around it; an empty path
                // means GetUpdateFilename failed.
                downloadPath = GetUpdateFilename(bfData, true, true, launchMode, YoR.To9.uoy, 0);
                if (downloadPath.Length == 0)
                    throw new Exception(InH5.AnHh.KnQX(-185926398 ^ -992529654 ^ BnLs.inLf.pn4Q.Un4d));

                // A failed write throws the localized save-failed text, and the writer's error
                // output is ignored.
                if (!bIcc.lIcn.WriteAllBytes(downloadPath, YoR.To9.Voi, out _))
                    throw new Exception(bfData.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdate_Strings_DownloadFailedSave, []));

                XI11.nI1k.Sleep(2000u, false);
                bIcc.lIcn.sIcU(downloadPath, true);

                // The file length on disk must equal the array length; for example, 1,048,576
                // bytes written must read back as 1,048,576, and any difference throws into the
                // fallback below.
                if (bIcc.lIcn.YIcQ(downloadPath) != YoR.To9.Voi.Length)
                    throw new Exception(InH5.AnHh.KnQX(~1698837438 ^ -1179693577 ^ BnLs.inLf.pn4Q.Pn46));

                // The parameters embed the common program data folder from MUK.DUB.XUw and a value
                // from oIjj.IIjI.sIjE(null) converted by ehG.zho.Ghz; when YoR.To9.so1 is true,
                // one more fixed piece is appended.
                string commandLineParameters = InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1772543043 ^ BnLs.inLf.pn4Q.tnLM) + MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.ProgramDataCommon, true, "", true) + InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1386626910 ^ BnLs.inLf.pn4Q.Fn4V) + ehG.zho.Ghz(oIjj.IIjI.sIjE(null)) + InH5.AnHh.KnQX(-1231605120 ^ -1579480877 ^ BnLs.inLf.pn4Q.fn4x);
                if (YoR.To9.so1)
                    commandLineParameters += InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1644980584 ^ BnLs.inLf.pn4Q.UnWX);

                dITI.wITl.VITc(InH5.AnHh.KnQX(-70070245 ^ -524944300 ^ BnLs.inLf.pn4Q.qnWE) + downloadPath + InH5.AnHh.KnQX(693565282 ^ 1664946942 ^ BnLs.inLf.pn4Q.An4g) + commandLineParameters + InH5.AnHh.KnQX(~914771354 ^ -140220934 ^ BnLs.inLf.pn4Q.Sn4H), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                // This branch makes two attempts: a direct start, then after a pause a
                // shell-execute start. If both fail, the exception drives the fallback.
                if (Trp.crw.IsUacEnabled || Trp.crw.IsAdministrator)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(~-1914128872 ^ 1864128602 ^ BnLs.inLf.pn4Q.HnLV) + downloadPath + InH5.AnHh.KnQX(693565282 ^ 591316608 ^ BnLs.inLf.pn4Q.RnLG), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                    if (cINy.lINZ.StartProcessDirect(downloadPath, out _, commandLineParameters, "", ElvoRio.BFNativeEnums.ShowWindowEnum.SW_SHOWNORMAL))
                        return true;

                    XI11.nI1k.Sleep(2000u, false);

                    if (cINy.lINZ.StartProcessShellExecuteNoWait(downloadPath, commandLineParameters, "", ElvoRio.BFPublicEnums.ShellExecuteVerbEnum.NULL, ElvoRio.BFNativeEnums.ShowWindowEnum.SW_SHOWNORMAL))
                        return true;

                    throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -1431908427 ^ BnLs.inLf.pn4Q.HnLV));
                }

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1436410827 ^ -1670406345 ^ BnLs.inLf.pn4Q.znWL) + downloadPath + InH5.AnHh.KnQX(-189008690 ^ -63271549 ^ BnLs.inLf.pn4Q.NnL8), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                // Otherwise elevation is requested; on failure the message includes startError and
                // the exit code from the out parameter.
                if (cINy.lINZ.StartProcessAsAdministrator(bfData, downloadPath, commandLineParameters, FS5.cSh.OSi(decimal.One), true, out exitCode, out string startError))
                    return true;

                throw new Exception(InH5.AnHh.KnQX(-1425942415 ^ -692262526 ^ BnLs.inLf.pn4Q.Wn4G) + startError + InH5.AnHh.KnQX(-1382551077 ^ -1331823346 ^ BnLs.inLf.pn4Q.HnLV) + o5T.t5X.e52(exitCode, null) + InH5.AnHh.KnQX(724685064 << 1 ^ 1779062034 ^ BnLs.inLf.pn4Q.SnW4));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1640334930 ^ 1021386704 ^ BnLs.inLf.pn4Q.Vn44) + downloadPath, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                XI11.nI1k.Sleep(2000u, false);

                // The fallback happens only once: Default retries with Alternate_AppDataLocal. If
                // that call fails, its own catch shows an error dialog and returns false without
                // recursing again.
                if (launchMode == ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum.Default)
                    return LaunchUpdateInstallerIfNeeded(bfData, ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum.Alternate_AppDataLocal);

                PISU.TIS2.ShowError(bfData, null, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, bfData.bIs1().OIdD(ijx.Vj8.Key.BFFormUpdate_Strings_ErrorDownload, []), "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, ex);
                return false;
            }
            finally
            {
                // Runs after every call, so on the fallback path it runs once for the nested call
                // and again for the outer one.
                cINy.lINZ.hINk();
            }
        }

        /// <summary>
        /// Builds the installer path for a launch mode and file type, returning an empty string on
        /// any failure. When an existing file cannot be deleted, the method calls itself with
        /// number + 1, which is appended to the name: base, base1, base2 and so on. At number 25 an
        /// undeletable file throws, so at most 26 names are tried before "" is returned.
        /// </summary>
        internal static string GetUpdateFilename(zIfU.BFData bfData, bool createFolderIfNotExist, bool deleteFileIfExists, ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum launchMode, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum fileType, int number)
        {
            string downloadFilename = "";
            try
            {
                // Default uses the common program data folder and Alternate_AppDataLocal the local
                // app data folder. Both names are bfData.QIBC() plus a fixed suffix, and any other
                // mode throws.
                if (launchMode == ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum.Default)
                    downloadFilename = MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.ProgramDataCommon, createFolderIfNotExist, bfData.QIBC() + InH5.AnHh.KnQX(1641767670 ^ 1451301952 ^ BnLs.inLf.pn4Q.InWD), true);
                else if (launchMode == ElvoRio.BFPublicEnums.BFUpdateCheckLaunchModeEnum.Alternate_AppDataLocal)
                    downloadFilename = MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.AppDataLocal, createFolderIfNotExist, bfData.QIBC() + InH5.AnHh.KnQX(-364667116 >> 3 ^ -2101067856 ^ BnLs.inLf.pn4Q.UnLk), true);
                else
                    throw new Exception(InH5.AnHh.KnQX(~2087252623 ^ -1898067514 ^ BnLs.inLf.pn4Q.Nn4J) + launchMode.ToString());

                // Number 0 adds nothing, so the first attempt uses the plain name.
                if (number > 0)
                    downloadFilename += o5T.t5X.e52(number, null);

                // MSI gets one fixed extension and every other file type the other.
                if (fileType == ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.MSI)
                    downloadFilename += InH5.AnHh.KnQX(1771785018 ^ 585567395 ^ BnLs.inLf.pn4Q.Bn4X);
                else
                    downloadFilename += InH5.AnHh.KnQX(1640334930 ^ 1601963366 ^ BnLs.inLf.pn4Q.Gn4D);

                // Returns at once when deletion was not requested or sIcU with false reports false
                // for this path.
                if (!deleteFileIfExists || !bIcc.lIcn.sIcU(downloadFilename, false))
                    return downloadFilename;

                // After the delete with its wait value of 500m, the path is tested again; if sIcU
                // still returns true, the next number is tried.
                bIcc.lIcn.DeleteFileWithWait(downloadFilename, 500m);

                if (!bIcc.lIcn.sIcU(downloadFilename, false))
                    return downloadFilename;

                if (number >= 25)
                    throw new Exception(InH5.AnHh.KnQX(-1903482288 ^ -1962328617 ^ BnLs.inLf.pn4Q.LnL5));

                // The file could not be deleted, so try the next numbered file name.
                return GetUpdateFilename(bfData, createFolderIfNotExist, true, launchMode, fileType, number + 1);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
            return "";
        }

        /// <summary>
        /// Supplies the monitor list to the full-screen detector: sorted by device ID, duplicate
        /// bounds ignored, no splits, attached monitors only.
        /// </summary>
        private hIgO.fIgK[] GetMonitors()
        {
            return bfData.NIsy().GetMonitorsTHROWS(ElvoRio.BFPublicEnums.BFGetMonitorsSortModeEnum.SortByDeviceID, ElvoRio.BFPublicEnums.BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits, ElvoRio.BFPublicEnums.BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, ElvoRio.BFPublicEnums.BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
        }

        /// <summary>
        /// Test this before calling Snyw, which returns the field without a null check.
        /// </summary>
        internal static bool Pny1()
        {
            return instance == null;
        }

        /// <summary>
        /// Returns the shared instance through the null-forgiving operator, so the result is null
        /// whenever Pny1 returns true.
        /// </summary>
        internal static dHI Snyw()
        {
            return instance!;
        }

        /// <summary>
        /// Builder contract used by Setup: fill the given dictionary with two-character codes and
        /// set featureExtraJSON. Keys of other lengths are dropped when the request is built, and
        /// reusing one of the four built-in codes stops the built-in entries that follow it from
        /// being added.
        /// </summary>
        public delegate void GEio(Dictionary<string, bool> features, out string featureExtraJSON);
    }
}
