/*
 * Applies display configuration paths through one flag set with a retry using the other, and
 * prepares and validates a list of monitors to set before any change is pushed. The preparation
 * reads the current monitors, paths and modes. Unless the request list is null, it then adds
 * enumerated monitors the request lacks as detached entries, clears offsets, assigns mirror
 * offsets to attached entries that share bounds, and throws on a bad result: no attached entry, no
 * primary, conflicting primaries, or overlapping bounds. ForEachMonitorToSet pairs requested
 * entries with enumerated monitors and reports the unmatched ones. The SetNeedsApplyReason helpers
 * record and log value changes and can raise a shared needs-apply flag.
 */
using System;
using System.Collections.Generic;
using ElvoRio;
using DirectN;
using System.Reflection.Emit;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Policy;
using System.Numerics;

namespace SIQ3
{
    public abstract partial class uIQ5
    {
        /// <summary>
        /// Makes at most two calls. If the first flag combination returns a non-zero result, the
        /// other combination is tried once. The retry's result goes to ExceptionHelper.RsC with
        /// text naming the first attempt that failed. A zero first result ends the method with no
        /// retry.
        /// </summary>
        private static void ApplyDisplayConfigPathsWithFallbackUITHREADONLY(zIfU.BFData driverless, uIQ5.iE1T reasonForSorting, ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, Boolean trySuppliedDisplayConfigFirst, string reason_HardwareActionReasonToLog_Text)
        {
            // The caller picks the order: the supplied display config first, with a
            // topology-supplied retry, or the reverse.
            if (trySuppliedDisplayConfigFirst)
            {
                if (SetDisplayConfigPathsUITHREADONLY(driverless, reasonForSorting, displayConfigPaths, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_USE_SUPPLIED_DISPLAY_CONFIG | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_APPLY, "SuppliedDisplayConfig - " + reason_HardwareActionReasonToLog_Text) != 0)
                    Melvorix.ExceptionHelper.RsC(SetDisplayConfigPathsUITHREADONLY(driverless, reasonForSorting, displayConfigPaths, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_APPLY | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_ALLOW_PATH_ORDER_CHANGES | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_TOPOLOGY_SUPPLIED, "TopologySupplied retry - " + reason_HardwareActionReasonToLog_Text), "SuppliedDisplayConfig failed - " + reason_HardwareActionReasonToLog_Text, "");
            }
            else
            {
                if (SetDisplayConfigPathsUITHREADONLY(driverless, reasonForSorting, displayConfigPaths, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_APPLY | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_ALLOW_PATH_ORDER_CHANGES | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_TOPOLOGY_SUPPLIED, "TopologySupplied - " + reason_HardwareActionReasonToLog_Text) != 0)
                    Melvorix.ExceptionHelper.RsC(SetDisplayConfigPathsUITHREADONLY(driverless, reasonForSorting, displayConfigPaths, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_USE_SUPPLIED_DISPLAY_CONFIG | ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_APPLY, "SuppliedDisplayConfig retry - " + reason_HardwareActionReasonToLog_Text), "TopologySupplied failed - " + reason_HardwareActionReasonToLog_Text, "");
            }
        }

        /// <summary>
        /// Adds extra flags according to the value of oIRR.hIR9.tIRZ(). A value of at least 100
        /// adds the virtual-mode-aware flag, and at least 110 adds the virtual-refresh-rate-aware
        /// flag as well. For example, 110 gets both flags, 105 gets only the first, and 99 gets
        /// neither. The caller's flags are kept in every case.
        /// </summary>
        [zcq.Gca]
        private static ElvoRio.BFNativeEnums.HResultCodesEnum SetDisplayConfigPathsUITHREADONLY(zIfU.BFData driverless, uIQ5.iE1T reasonForSorting, ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum flags, string reason_HardwareActionReasonToLog_Text)
        {
            if ((int)oIRR.hIR9.tIRZ() >= 100)
                flags |= ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_VIRTUAL_MODE_AWARE__Win10Minimum;
            if ((int)oIRR.hIR9.tIRZ() >= 110)
                flags |= ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.SDC_VIRTUAL_REFRESH_RATE_AWARE__Win11Minimum;
            // Only paths are passed here, with an empty mode array, so every call from this method
            // leaves the mode list out.
            return SetDisplayConfigRawUITHREADONLY(driverless, reasonForSorting, displayConfigPaths, System.Array.Empty<ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO>(), flags, reason_HardwareActionReasonToLog_Text);
        }

        /// <summary>
        /// The out list starts as every enumerated monitor, and each match removes one entry.
        /// Requested entries that resolve to no monitor are logged and skipped, and their monitor
        /// is not removed. When the callback returns false the loop stops at once, so monitors for
        /// later entries stay in the unmatched list even if they would have matched.
        /// </summary>
        private static void ForEachMonitorToSet(List<uIQ5.kE1U> monitorsToSet, hIgO.fIgK[] monitorsFromEnum, string reason, uIQ5.QE12 methodForEachMonitorToSet, out List<hIgO.fIgK> monitorsFromEnumUnmatched)
        {
            // This is a copy, so the removals below never change the caller's array.
            monitorsFromEnumUnmatched = new List<hIgO.fIgK>(monitorsFromEnum);
            foreach (uIQ5.kE1U monitorToSet in monitorsToSet)
            {
                // GetMonitor gets the raw ids of the requested entry and also returns an error
                // text. That text is used only in the duplicate log line below.
                var monitor = GetMonitor(monitorsFromEnum, monitorToSet.NE17, monitorToSet.nE1O, out string typeErrorText, reason);
                if (monitor == null)
                {
                    dITI.wITl.VITc("SetMonitorConfig() - '" + reason + "' - monitor type error: does not apply to monitorToSet = " + monitorToSet.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    continue;
                }
                // now also checks for duplicates!
                if (monitorsFromEnumUnmatched.Contains(monitor))
                    monitorsFromEnumUnmatched.Remove(monitor);
                else
                    dITI.wITl.VITc("SetMonitorConfig() - '" + reason + "' - monitor type error: " + typeErrorText + " DUPLICATE from monitorToSet = " + monitorToSet.ToString() + ", monitor = " + monitor.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                // An entry flagged as a duplicate still reaches this test, so the callback can run
                // more than once for the same enumerated monitor. Monitors that fail LIgh() are
                // logged and never passed to the callback.
                if (monitor.LIgh() == false)
                    dITI.wITl.VITc("SetMonitorConfig() - '" + reason + "' - monitor type error: may be SFProxy, monitorToSet = " + monitorToSet.ToString() + ", type = " + monitor.ToStringBF(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                else if (methodForEachMonitorToSet(monitorToSet, monitor) == false)
                    return;
            }
        }

        /// <summary>
        /// Mutates monitorsToSet in place: it appends entries, clears offsets, resets bounds and
        /// may change IsPrimary. The caller's list is therefore the validated request when the
        /// method returns. Monitors are fetched sorted by path index across all bounds, with no
        /// splits and both attached and detached shown. GetMonitorsTHROWS can throw before any out
        /// value is set.
        /// </summary>
        private static void SetMonitorConfig_GetMonitorDataUITHREADONLY(zIfU.BFData bfData, List<uIQ5.kE1U> monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[] displayConfigModes, string reason = "")
        {
            monitorsFromEnum = bfData.NIsy().GetMonitorsTHROWS(ElvoRio.BFPublicEnums.BFGetMonitorsSortModeEnum.SortByPathIndex, ElvoRio.BFPublicEnums.BFGetMonitorsBoundsModeEnum.AllMonitors, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits, ElvoRio.BFPublicEnums.BFGetMonitorsAttachedModeEnum.ShowAll, ElvoRio.BFPublicEnums.BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
            displayConfigPaths = bfData.NIsy().zIrW();
            displayConfigModes = bfData.NIsy().fIrD();

            // NEW: if monitorsToSet == null assume we just want all monitors as attached for convenience of caller
            if (monitorsToSet == null)
            {
                // A null request returns right after the three reads, so none of the additions or
                // checks below run, and monitorsToSet stays null for the caller.
                return;
            }

            // For each enumerated monitor, every requested entry is resolved through GetMonitor
            // until one matches it. With n monitors and m entries this costs up to n times m
            // lookups.
            foreach (var monitorEnum in monitorsFromEnum)
            {
                var found = false;
                foreach (var monitorToSet in monitorsToSet)
                {
                    var monitor = GetMonitor(monitorsFromEnum, monitorToSet.NE17, monitorToSet.nE1O, out string typeErrorText, "SetMonitorConfig_GetMonitorDataUITHREADONLY() - '" + reason + "' - 0 - ");
                    if (monitor == monitorEnum)
                    {
                        found = true;
                        break;
                    }
                }
                // add in monitors we don't know about and set to off / detached
                if (!found)
                {
                    // The new entry has empty bounds and is detached, so it takes no part in the
                    // layout being set.
                    var monitorToSet = new uIQ5.kE1U(monitorEnum);
                    monitorToSet.Bounds = System.Drawing.Rectangle.Empty;
                    monitorToSet.IsAttached = false;
                    monitorsToSet.Add(monitorToSet);
                    dITI.wITl.VITc("CheckMonitorsValid() - '" + reason + "' - Adding extra monitor not known about: " + monitorToSet.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
            foreach (var monitorToSet in monitorsToSet)
            {
                // Offsets are cleared for every entry before the mirror pass sets them again.
                // Detached entries also get empty bounds, which the overlap check relies on.
                monitorToSet.dE1R(System.Drawing.Rectangle.Empty); // clear offsets
                if (!monitorToSet.IsAttached)
                    monitorToSet.Bounds = System.Drawing.Rectangle.Empty;
            }

            // Stops at the first entry passing bE1f(); only whether one exists matters here.
            var mainMonitorYetFound = false;
            foreach (var monitorToSet in monitorsToSet)
            {
                if (monitorToSet.bE1f())
                {
                    mainMonitorYetFound = true;
                    break;
                }
            }
            if (mainMonitorYetFound == false)
            {
                var newMainMonitorFound = false;
                // The callback returns true every time, so all matched entries are visited. Only
                // the first attached entry passing bE1f() is acted on. If its monitor is inactive,
                // IsPrimary is forced to false on the entry.
                ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, "CheckMonitorsValid() - " + reason, delegate (uIQ5.kE1U monitorToSet, hIgO.fIgK monitor)
                {
                    if (newMainMonitorFound == false & monitorToSet.bE1f() && monitorToSet.IsAttached == true)
                    {
                        newMainMonitorFound = true;
                        if (monitor.IsInactive() == true) // don't save new main monitor as we're detaching the main monitor!
                        {
                            monitorToSet.SetVal(uIQ5.hr.IsPrimary, false);
                            dITI.wITl.VITc("CheckMonitorsValid() - '" + reason + "' - Forcing IsPrimary from true to false: " + monitorToSet.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                        }
                    }
                    return true;
                }, out _);
            }


            // 2018-09-01
            // - update any monitorsToSet with same Bounds to extend / clone same screen (mirror)
            foreach (var monitorToSet1 in monitorsToSet)
            {
                // Each attached pair with equal bounds gets the first entry's bounds as the offset
                // on both entries. For example, two attached entries at (0,0,1920,1080) both end
                // with offset (0,0,1920,1080), and the pair is visited twice with the same result.
                if (monitorToSet1.IsAttached)
                {
                    foreach (var monitorToSet2 in monitorsToSet)
                    {
                        if (monitorToSet2.IsAttached && monitorToSet1 != monitorToSet2 && monitorToSet1.Bounds == monitorToSet2.Bounds)
                        {
                            monitorToSet1.dE1R(monitorToSet1.Bounds);
                            monitorToSet2.dE1R(monitorToSet1.Bounds);
                        }
                    }
                }
            }


            // At least one attached entry is required; a layout with every monitor detached throws
            // here.
            var anyAttached = false;
            foreach (var monitorToSet in monitorsToSet)
            {
                if (monitorToSet.IsAttached)
                {
                    anyAttached = true;
                    break;
                }
            }
            if (!anyAttached)
                throw new System.Exception("SetMonitorConfig() - '" + reason + "' - no monitors to set (IsAttached = true)!");

            // Counts the entries passing bE1f(), and among those the ones that also pass PE1B().
            var primaryFoundCount = 0;
            var primaryAndAttachedFoundCount = 0;
            foreach (var monitorToSet in monitorsToSet)
            {
                if (monitorToSet.bE1f())
                {
                    primaryFoundCount++;
                    if (monitorToSet.PE1B() == true)
                        primaryAndAttachedFoundCount++;
                }
            }
            // in theory you can't check IsPrimary == true and IsAttached == false via Windows display settings
            if (primaryFoundCount == 0)
                throw new System.Exception("SetMonitorConfig() - '" + reason + "' - no monitors to set on main (IsPrimary = true)! Set a monitor on main or use BF_(Partial)MoveAllWindowsToSpecifiedMonitor_UITHREADONLY(sendToConfigMonitorsWithSideEffects) before running to move any windows to a different monitor!");
            // in theory you can't check IsPrimary == true and IsAttached == false via Windows display settings
            if ((primaryFoundCount > 1) && (primaryFoundCount > primaryAndAttachedFoundCount))
                throw new System.Exception("SetMonitorConfig() - '" + reason + "' - multiple monitors set IsPrimary == true but not all are also attached or active and these should be -mutually- exclusive, but may be achievable after extends (#ATTACHMENTS)!");

            // overlapping monitors may brick screen, not fixed by reboot, unknown how to recover
            foreach (var monitorToSet1 in monitorsToSet)
            {
                // Every ordered pair is compared, so each pair is checked twice.
                // Rectangle.IntersectsWith needs a strict overlap. Adjacent bounds such as
                // (0,0,1920,1080) and (1920,0,1920,1080) do not intersect, because 1920 < 0 + 1920
                // is false. An empty rectangle never intersects anything, so detached entries
                // cannot trigger the throw.
                foreach (var monitorToSet2 in monitorsToSet)
                {
                    if (monitorToSet1 != monitorToSet2)
                    {
                        // NEW, can't overlap attached monitors but inactive monitors will always have Bounds == Rectangle.Empty
                        if (monitorToSet1.PE1B() == true && monitorToSet1.vE19() == monitorToSet2.vE19())
                            continue;
                        if (monitorToSet1.Bounds.IntersectsWith(monitorToSet2.Bounds))
                            throw new System.Exception("SetMonitorConfig() - '" + reason + "' - overlapping monitors able to brick screen - this exception stops the code just before trying to push potentially bad changes!");
                    }
                }
            }
        }

        /// <summary>
        /// Always returns valueNew, so a caller can assign the result straight back to the field it
        /// is tracking. Each of the three texts must be non-blank, or the method throws before any
        /// comparison. needsApply is only ever raised here, never cleared, and only when
        /// setNeedsApplyIfDifferent is true.
        /// </summary>
        [zcq.Gca]
        private static T SetNeedsApplyReasonNEW<T>(bool setNeedsApplyIfDifferent, ref bool needsApply, ref string needsApplyReason, string method, string reason, uIQ5.kE1U monitorToSet, string type, T valueCurrent, T valueNew) where T : struct, IEquatable<T>
        {

            if (String.IsNullOrWhiteSpace(method))
                throw new System.Exception("SetNeedsApplyReasonNEW: must pass a non-empty string in 'method' parameter");

            if (String.IsNullOrWhiteSpace(reason))
                throw new System.Exception("SetNeedsApplyReasonNEW: must pass a non-empty string in 'reason' parameter");

            if (String.IsNullOrWhiteSpace(type))
                throw new System.Exception("SetNeedsApplyReasonNEW: must pass a non-empty string in 'type' parameter");

            // Only a real change is recorded. For example, current 60 and new 75 produce the text
            // "60 -> 75" in both the reason and the log; equal values leave both untouched.
            if (!(valueNew.Equals(valueCurrent)))
            {
                string logValueChange = valueCurrent.ToString() + " -> " + valueNew.ToString();
                iv8.uvt.LvP(ref needsApplyReason, "IsPrimary = True is caused by", $"{vyB.xys.hyK(monitorToSet.nE1O, null)} {reason}: {type} {logValueChange}");

                dITI.wITl.VITc($"{method} was caused by {reason}: {type} {logValueChange} applied to {monitorToSet.ToString()}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                if (setNeedsApplyIfDifferent == true)
                    needsApply = true;

            }

            return valueNew;
        }

        /// <summary>
        /// Matches the method above but for enum types. Enums do not implement IEquatable&lt;T&gt;,
        /// so this overload uses the Enum constraint and compares through Equals. Its reason label
        /// text also differs from the one above.
        /// </summary>
        [zcq.Gca]
        private static T SetNeedsApplyReasonEnum<T>(bool setNeedsApplyIfDifferent, ref bool needsApply, ref string needsApplyReason, string method, string reason, uIQ5.kE1U monitorToSet, string type, T valueCurrent, T valueNew) where T : struct, Enum
        {

            if (String.IsNullOrWhiteSpace(method))
                throw new System.Exception("SetNeedsApplyReasonEnum: must pass a non-empty string in 'method' parameter");

            if (String.IsNullOrWhiteSpace(reason))
                throw new System.Exception("SetNeedsApplyReasonEnum: must pass a non-empty string in 'reason' parameter");

            if (String.IsNullOrWhiteSpace(type))
                throw new System.Exception("SetNeedsApplyReasonEnum: must pass a non-empty string in 'type' parameter");

            if (!(valueNew.Equals(valueCurrent)))
            {
                string logValueChange = valueCurrent.ToString() + " -> " + valueNew.ToString();
                iv8.uvt.LvP(ref needsApplyReason, "DisplaySettings.exe was caused by", $"{vyB.xys.hyK(monitorToSet.nE1O, null)} {reason}: {type} {logValueChange}");

                dITI.wITl.VITc($"{method} was caused by {reason}: {type} {logValueChange} applied to {monitorToSet.ToString()}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);

                if (setNeedsApplyIfDifferent == true)
                    needsApply = true;

            }

            return valueNew;
        }

        /// <summary>
        /// Raises needsApply on every call, whether or not the values differ. The parameter order
        /// puts valueNew before valueCurrent. Equal strings under ordinal comparison are logged as
        /// "(unchanged X)", and differing ones as "X -&gt; Y". A null monitorToSet is allowed and
        /// is shown as MULTIMULTIMULTI.
        /// </summary>
        private static void SetNeedsApplyReasonAlwaysApply(ref bool needsApply, ref string needsApplyReason, string method = "", string reason = "", uIQ5.kE1U monitorToSet = null, string type = "", string valueNew = "", string valueCurrent = "")
        {
            string valueOldToLog = "(unchanged " + valueCurrent + ")";
            if (!qMW.QM4.EqualsOrdinal(valueNew, valueCurrent))
            {
                string logValueChange = valueCurrent + " -> " + valueNew;
                valueOldToLog = logValueChange;
            }
            needsApply = true;
            // The fallback also applies when hyK returns null for a non-null monitor.
            iv8.uvt.LvP(ref needsApplyReason, "DisplaySettings.exe was caused by", $"{(monitorToSet != null ? vyB.xys.hyK(monitorToSet.nE1O, null) : null) ?? "MULTIMULTIMULTI"} {reason}: {type} {valueOldToLog}"); // cope with multi-monitor usage

            dITI.wITl.VITc($"{method} was caused by {reason}: {type} {valueOldToLog} applied to {monitorToSet?.ToString() ?? "MULTIMULTIMULTI"}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
        }

        /// <summary>
        /// Writes one log line per requested entry, then one per enumerated monitor, so the two
        /// lists can be compared in the log after the merge.
        /// </summary>
        private static void LogMonitorsToSetAndFromEnum(List<uIQ5.kE1U> monitorsToSet, hIgO.fIgK[] monitorsFromEnumFORLOGGING, string reason = "")
        {
            foreach (var monitorToSet in monitorsToSet)
                dITI.wITl.VITc("CheckMonitorsValid() - '" + reason + "' - (top version of monitorToSet after merge = " + monitorToSet.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            foreach (var monitorFromEnum in monitorsFromEnumFORLOGGING)
                dITI.wITl.VITc("CheckMonitorsValid() - '" + reason + "' - (top version of monitorFromEnum) = " + monitorFromEnum.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
        }
    }

}
