/*
 * Resolves stored monitor identities against the monitors enumerated now, and pushes enable,
 * disable, clone and unclone changes to the display configuration paths. GetMonitor tries a series
 * of matching tiers in turn and returns the first unique hit, or null.
 * SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY runs four steps in order:
 * unclone, enable/disable, unclone again, then clone. Each step re-reads monitor data, matches
 * paths, runs a per-monitor callback through ForEachMonitorToSet on a retryParams object, then
 * runs cleanup. It applies the paths only when a needsApply flag was raised. The shared
 * settingsChanged flag records whether any step applied.
 */
using System;
using System.Collections.Generic;
using ElvoRio;
using BFDiagnostics;
using CommonTools;
using DisplayMonitors;
using MonitorIdentity;
using NativeTools;
using static ElvoRio.TextTools;

namespace SIQ3
{
    public abstract partial class uIQ5
    {
        /// <summary>
        /// Tries four tiers in order and returns from the first that succeeds, setting debugInfo to
        /// a tag naming that tier: "[0]" unique-id match, "[1]" IsSameMonitor match, "[2]" fallback
        /// path, "[9]" raw number match, "[-1]" none. The first two tiers accept only a single
        /// match. The last two accept the first match in array order.
        /// </summary>
        [zcq.Gca]
        private static hIgO.fIgK GetMonitor(hIgO.fIgK[] monitorsFromEnum, IIHP.NIHG monitorUniqueId, uint monitorDeviceIdRaw, out string debugInfo, string reason)
        {
            // Counting every hit, rather than stopping at the first, is what detects duplicates;
            // resultMonitor ends up holding the last matching entry.
            int matchCount = 0;
            hIgO.fIgK resultMonitor = null;
            for (int i = 0; i < monitorsFromEnum.Length; ++i)
            {
                hIgO.fIgK monitorFromEnum = monitorsFromEnum[i];
                if (monitorFromEnum.oIFK.IsSameMonitorWithId(monitorUniqueId))
                {
                    matchCount++;
                    resultMonitor = monitorFromEnum;
                }
            }

            if (resultMonitor != null)
            {
                // A unique match returns here. Two or more matches only log a failure and fall
                // through to the next tier, so duplicates never pick an arbitrary monitor at this
                // tier.
                if (matchCount == 1)
                {
                    debugInfo = "[0]";
                    return resultMonitor;
                }

                dITI.wITl.VITc("GetMonitor error: more than one monitor matched using UniqueId. reason=" + reason + ". monitorIdAttempted=" + monitorUniqueId, null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            // Both variables are reset so the second tier's count is not inflated by first-tier
            // hits. For example, two first-tier hits plus one here still gives matchCount 1.
            matchCount = 0;
            resultMonitor = null;
            for (int i = 0; i < monitorsFromEnum.Length; ++i)
            {
                hIgO.fIgK monitorFromEnum = monitorsFromEnum[i];
                if (monitorFromEnum.oIFK.IsSameMonitor(monitorUniqueId))
                {
                    matchCount++;
                    resultMonitor = monitorFromEnum;
                }
            }

            // The same uniqueness rule applies. The log text calls this tier the DeviceId match,
            // and the comparison is IsSameMonitor.
            if (resultMonitor != null)
            {
                if (matchCount == 1)
                {
                    debugInfo = "[1]";
                    return resultMonitor;
                }

                dITI.wITl.VITc("GetMonitor error: more than one monitor matched using DeviceId. (should be rare) reason=" + reason + ". attempted monitorId=" + monitorUniqueId, null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }

            // This tier runs only when the identity carries a non-empty fallback path. It returns
            // the first enumerated monitor with the same path without checking for others, and
            // logs a warning each time it is used.
            if (monitorUniqueId.FallbackDevicePath.Length > 0)
            {
                for (int i = 0; i < monitorsFromEnum.Length; ++i)
                {
                    hIgO.fIgK monitorFromEnum = monitorsFromEnum[i];
                    if (monitorFromEnum.oIFK.HasSameFallbackPath(monitorUniqueId))
                    {
                        dITI.wITl.VITc($"GetMonitor matched using FallbackDevicePath, reason=\"{reason}\", monitorId={monitorUniqueId.ToString()}, found={monitorFromEnum.ToString()}", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        debugInfo = "[2]";
                        return monitorFromEnum;
                    }
                }
            }

            // A raw value of zero skips this tier entirely. Otherwise the first monitor whose
            // YIg3() equals the raw value is returned.
            if (monitorDeviceIdRaw > 0)
            {
                for (int i = 0; i < monitorsFromEnum.Length; ++i)
                {
                    hIgO.fIgK monitorFromEnum = monitorsFromEnum[i];
                    if (monitorFromEnum.YIg3() == monitorDeviceIdRaw)
                    {
                        // Builds a space-joined string of every enumerated identity, used only in
                        // the warning below, so the log shows what was available when this tier
                        // had to be used.
                        string iteratedValues = "";
                        for (int j = 0; j < monitorsFromEnum.Length; ++j)
                        {
                            iv8.uvt.LvP(ref iteratedValues, " ", monitorsFromEnum[j].oIFK.ToString());
                        }

                        dITI.wITl.VITc($"GetMonitor error matched using index. (should be rare) reason={reason}. monitorIdAttempted={monitorUniqueId.ToString()}. found={monitorFromEnum.ToString()}. iterated values: {iteratedValues}", null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        debugInfo = "[9]";
                        return monitorFromEnum;
                    }
                }
            }

            // No tier matched. Callers receive null and must handle it, since nothing is thrown
            // here.
            dITI.wITl.VITc("GetMonitor error: no monitor matched. reason=" + reason + ". attempted monitorId=" + monitorUniqueId, null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            debugInfo = "[-1]";
            return null;
        }

        #region CloneGroups
        #region CloneGroups - GetMonitorsFromMonitorEnum
        /// <summary>
        /// Builds one kE1U per monitor that is enumerated now, in enumeration order. The
        /// paths and modes that come back are discarded.
        /// </summary>
        [zcq.Gca]
        public static List<kE1U> GetMonitorsFromMonitorEnum(BFData bfData)
        {
            SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, null, out hIgO.fIgK[] monitors, out var _, out var _2, "GetMonitorsFromMonitorEnum::e.1");

            List<kE1U> monitorSettingsAll = new List<kE1U>();
            // Enumeration order is preserved, and an empty enumeration yields an empty list.
            foreach (hIgO.fIgK monitorFromEnum in monitors)
            {
                monitorSettingsAll.Add(new kE1U(monitorFromEnum));
            }

            return monitorSettingsAll;
        }
        #endregion
        #region CloneGroups - setting config to monitors
        #region CloneGroups - setting config to monitors - EnableMonitorUITHREADONLY
        /// <summary>
        /// Returns true only after the ACTIVE flag is set and the apply call completes. Any
        /// exception, including the not-found one thrown below, is logged and turned into false, so
        /// callers never see it.
        /// </summary>
        public static bool EnableMonitorUITHREADONLY(BFData bfData, uint monitorPathInfoIndex)
        {
            try
            {
                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, null, out hIgO.fIgK[] monitorsFromEnum, out BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[] displayConfigModes, "EnableMonitorUITHREADONLY::e.1");

                bool monitorWasFound = false;
                // The index must equal TIFE() of some enumerated monitor before it is used to
                // address displayConfigPaths.
                for (int j = 0; j < monitorsFromEnum.Length; j++)
                {
                    if (monitorsFromEnum[j].TIFE() == monitorPathInfoIndex)
                    {
                        monitorWasFound = true;
                        break;
                    }
                }
                if (!monitorWasFound)
                {
                    throw new Exception("EnableMonitorUITHREADONLY: monitorPathInfoIndex was not found. " + monitorPathInfoIndex);
                }
                // The flag is OR-ed in, so the path's other flags are kept. monitorPathInfoIndex
                // is used directly as the position in the path array returned above.
                displayConfigPaths[monitorPathInfoIndex].flags |= BFNativeEnums.DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE;

                // Applies the whole path and mode arrays just read, with ApplyAndSaveSettings and
                // no extra SetDisplayConfig flags.
                Melvorix.ExceptionHelper.RsC(SetDisplayConfigRawUITHREADONLY(bfData, iE1T.ApplyAndSaveSettings, displayConfigPaths, displayConfigModes, BFNativeEnums.SetDisplayConfigFlagsEnum.NULL, "EnableMonitorUITHREADONLY::e.2"), "EnableMonitorUITHREADONLY::e.3", "");

                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        #endregion
        #region CloneGroups - setting config to monitors - SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY
        private static void SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, ref bool settingsChanged)
        {
            try
            {
                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out var _, out var _2, "SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY::e.1");

                LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY");

                // Reset once here so that the four steps below can each raise it through the
                // shared ref. It reports true if any of them applied.
                settingsChanged = false;//Use this in case both enable/disable and clone/unclone needs to be done.

                // Unclone runs both before and after enable/disable, so any cloning still present
                // after monitors are switched on or off is undone before the clone step. Each call
                // re-reads monitor data itself.
                SetMonitorConfig_UncloneMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, ref settingsChanged);
                SetMonitorConfig_EnableDisableMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, ref settingsChanged);
                SetMonitorConfig_UncloneMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, ref settingsChanged);

                // Cloning runs last. The modified paths it outputs are not used here.
                SetMonitorConfig_CloneMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, ref settingsChanged, out var _3);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                // When any step throws, the old-API path is applied for the same monitors. Its
                // result is OR-ed in, so a true already set by an earlier successful step is kept.
                SetMonitorConfig_ApplySettingsOldApiUITHREADONLY(bfData, monitorsToSet, out var _4);
                settingsChanged = settingsChanged || _4;
            }
        }
        #endregion
        #region CloneGroups - setting config to monitors - SetMonitorConfig_UncloneMonitorsUITHREADONLY
        /// <summary>
        /// Three passes, each ending early when it finds no work. The first pass sets
        /// areMonitorsCloned, the second sets areClonedMonitorsChanging, and only the third changes
        /// paths. When nothing is cloned, or no cloned monitor changes, nothing is matched or
        /// applied and settingsChanged is left untouched.
        /// </summary>
        private static void SetMonitorConfig_UncloneMonitorsUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, ref bool settingsChanged)
        {
            SetMonitorConfig_UncloneMonitorsUITHREADONLY_RetryParams retryParams = new SetMonitorConfig_UncloneMonitorsUITHREADONLY_RetryParams();

            SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out retryParams.displayConfigPaths, out var _, "SetMonitorConfig_UncloneMonitorsUITHREADONLY::e.1");

            LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_UncloneMonitorsUITHREADONLY");

            // The callbacks only ever raise these flags, so they must be cleared before each pass.
            retryParams.areMonitorsCloned = false;
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_UncloneMonitorsUITHREADONLY::1/3", retryParams.SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_Check, out var _);
            if (!retryParams.areMonitorsCloned)
                return;

            retryParams.areClonedMonitorsChanging = false;
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_UncloneMonitorsUITHREADONLY::2/3", retryParams.SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_Check_ReturningChangingMonitors, out var _2);
            if (!retryParams.areClonedMonitorsChanging)
                return;

            // Path matching here passes false for useMonitorToSetForIsAttached, unlike the
            // enable/disable and clone steps, which pass true.
            retryParams.displayConfigPaths = SetMonitorConfig_AttemptToMatchPaths(monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, false);
            retryParams.needsApply = false;
            retryParams.needsApplyReason = "";
            // Enumerated monitors that no monitor to set matched come back in
            // monitorsFromEnumUnmatched, which feeds the cleanup below.
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_UncloneMonitorsUITHREADONLY::3/3", retryParams.SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_TryUnclone, out List<hIgO.fIgK> monitorsFromEnumUnmatched);

            retryParams.displayConfigPaths = SetMonitorConfig_CleanupAfterUITHREADONLY(monitorsFromEnumUnmatched, monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, ref retryParams.needsApply, ref retryParams.needsApplyReason);
            if (retryParams.needsApply)
            {
                settingsChanged = true;
                // The accumulated reason is appended to the log tag, so a failed apply shows why
                // it was attempted. This step passes false as the fourth argument, where
                // enable/disable passes true.
                ApplyDisplayConfigPathsWithFallbackUITHREADONLY(bfData, setMonitorConfigMode, retryParams.displayConfigPaths, false, "SetMonitorConfig_UncloneMonitorsUITHREADONLY::e.2" + retryParams.needsApplyReason);
            }
        }
        #endregion
        #region CloneGroups - setting config to monitors - SetMonitorConfig_EnableDisableMonitorsUITHREADONLY
        /// <summary>
        /// Single-pass form of the step pattern: match paths, run the callback afw for each monitor
        /// to set, clean up unmatched monitors, then apply only if needsApply was raised.
        /// </summary>
        private static void SetMonitorConfig_EnableDisableMonitorsUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, ref bool settingsChanged)
        {
            gx retryParams = new gx();

            SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out retryParams.displayConfigPaths, out var _, "SetMonitorConfig_EnableDisableMonitorsUITHREADONLY::e.1");

            LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_EnableDisableMonitorsUITHREADONLY");

            // Paths are matched before the callback runs, so the callback works on the updated
            // array.
            retryParams.displayConfigPaths = SetMonitorConfig_AttemptToMatchPaths(monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, true);
            retryParams.needsApply = false;
            retryParams.needsApplyReason = "";
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_EnableDisableMonitorsUITHREADONLY::2/2", retryParams.afw, out List<hIgO.fIgK> monitorsFromEnumUnmatched);

            retryParams.displayConfigPaths = SetMonitorConfig_CleanupAfterUITHREADONLY(monitorsFromEnumUnmatched, monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, ref retryParams.needsApply, ref retryParams.needsApplyReason);
            if (retryParams.needsApply)
            {
                settingsChanged = true;
                ApplyDisplayConfigPathsWithFallbackUITHREADONLY(bfData, setMonitorConfigMode, retryParams.displayConfigPaths, true, "SetMonitorConfig_EnableDisableMonitorsUITHREADONLY::e.2" + retryParams.needsApplyReason);
            }
        }
        #endregion
        #region CloneGroups - setting config to monitors - SetMonitorConfig_CloneMonitorsUITHREADONLY
        /// <summary>
        /// Same pattern as enable/disable, with a fresh cloneSources collection per call.
        /// displayConfigPathsModified is assigned before the apply decision, so it holds the
        /// cleaned-up paths even when nothing is applied.
        /// </summary>
        private static void SetMonitorConfig_CloneMonitorsUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, ref bool settingsChanged, out BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPathsModified)
        {
            gy retryParams = new gy();

            SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out retryParams.displayConfigPaths, out var _, "SetMonitorConfig_CloneMonitorsUITHREADONLY::e.1");

            LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_CloneMonitorsUITHREADONLY");

            retryParams.displayConfigPaths = SetMonitorConfig_AttemptToMatchPaths(monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, true);
            retryParams.needsApply = false;
            retryParams.needsApplyReason = "";
            // A new collection on every call keeps clone sources from a previous call out of this
            // one.
            retryParams.cloneSources = new();
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_CloneMonitorsUITHREADONLY::3/3", retryParams.afx, out List<hIgO.fIgK> monitorsFromEnumUnmatched);

            retryParams.displayConfigPaths = SetMonitorConfig_CleanupAfterUITHREADONLY(monitorsFromEnumUnmatched, monitorsToSet, monitorsFromEnum, retryParams.displayConfigPaths, ref retryParams.needsApply, ref retryParams.needsApplyReason);

            displayConfigPathsModified = retryParams.displayConfigPaths;

            if (retryParams.needsApply)
            {
                settingsChanged = true;
                ApplyDisplayConfigPathsWithFallbackUITHREADONLY(bfData, setMonitorConfigMode, retryParams.displayConfigPaths, false, "SetMonitorConfig_CloneMonitorsUITHREADONLY::e.2" + retryParams.needsApplyReason);
            }
        }
        #endregion
        #region CloneGroups - setting config to monitors - attempt to do
        /// <summary>
        /// Packs the path array and the attached-flag choice into retryParams, and starts
        /// cloneGroupIdx at zero for each call. It then returns whatever path array the callbacks
        /// left there. The unmatched list produced by the pass is not used.
        /// </summary>
        [zcq.Gca]
        private static BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] SetMonitorConfig_AttemptToMatchPaths(List<kE1U> monitorsToSetRaw, hIgO.fIgK[] monitorsFromEnum, BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, bool useMonitorToSetForIsAttached)
        {
            gz retryParams = new gz();
            retryParams.displayConfigPaths = displayConfigPaths;
            retryParams.useMonitorToSetForIsAttached = useMonitorToSetForIsAttached;

            retryParams.cloneGroupIdx = 0;
            ForEachMonitorToSet(monitorsToSetRaw, monitorsFromEnum, "SetMonitorConfig_CloneMonitorsUITHREADONLY_ActionRetryAction::3/3", retryParams.afy, out List<hIgO.fIgK> monitorsFromEnumUnmatched);

            return retryParams.displayConfigPaths;
        }
        #endregion
        #region CloneGroups - setting config to monitors - SetMonitorConfig_CleanupAfterUITHREADONLY
        /// <summary>
        /// Two phases. First, each unmatched enumerated monitor with QIFt and fIFV set has its path
        /// switched off, and needsApply is raised. Second, the callback afz runs for every monitor
        /// to set. The returned array replaces the caller's copy.
        /// </summary>
        [zcq.Gca]
        private static BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] SetMonitorConfig_CleanupAfterUITHREADONLY(List<hIgO.fIgK> monitorsFromEnumUnmatched, List<kE1U> monitorsToSet, hIgO.fIgK[] monitorsFromEnum, BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, ref bool needsApply, ref string needsApplyReason)
        {
            ha retryParams = new ha();

            retryParams.displayConfigPaths = displayConfigPaths;
            foreach (hIgO.fIgK monitorFromEnum in monitorsFromEnumUnmatched)
            {
                // Unmatched monitors without QIFt are skipped without any change or log.
                if(monitorFromEnum.QIFt)
                {
                    if (monitorFromEnum.fIFV)
                    {
                        // needsApply is raised before the bounds check, so an apply still happens
                        // even when the path index turns out to be invalid and only the warning is
                        // logged.
                        SetNeedsApplyReasonAlwaysApply(ref needsApply, ref needsApplyReason, "CleanupAfter(PrimaryButNotMatched)", "PrimaryButNotMatched", null, "", "", "");
                        // Writing to the array only happens when ayJ accepts the index. Otherwise
                        // the warning below reports it as out of bounds.
                        if (vyB.xys.ayJ(monitorFromEnum.TIFE(), retryParams.displayConfigPaths))
                        {
                            retryParams.displayConfigPaths[monitorFromEnum.TIFE()].flags = BFNativeEnums.DISPLAYCONFIG_PATH_INFO_FlagsEnum.NULL;//Setting flags to zero will turn off the monitor.
                        }
                        else
                        {
                            dITI.wITl.VITc("SetMonitorConfig_CleanupAfterUITHREADONLY: Could not CLEANUP monitor path info - index out of bounds. monitorFromEnum=" + monitorFromEnum.ToString() + " | " + monitorFromEnum.ToStringBF(), null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        }
                    }
                    else
                    {
                        // An unmatched monitor with QIFt but not fIFV is only logged as a failure,
                        // and its path is left as it was.
                        dITI.wITl.VITc("FUBDPQUIEFPIHQUWF: ForEachMonitorToSet WildCardEnabled_Unmatched!!!: " + monitorFromEnum.ToString(), null, BFPublicEnums.BFLogModeEnum.Fail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    }
                }
            }

            // This pass covers every monitor to set, matched or not. Its unmatched output is not
            // used.
            ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "SetMonitorConfig_CleanupAfterUITHREADONLY::3/3", retryParams.afz, out var _);

            return retryParams.displayConfigPaths;
        }
        #endregion
        #endregion
        #endregion
    }
}
