/*
 * Applies a requested monitor layout to the attached displays, working on the UI thread.
 * SetMonitorConfigUITHREADONLY is the entry point. It resets detached monitors, then asks
 * SetMonitorConfig_AreAnyChangesRequired whether anything differs, and returns early if nothing
 * does. Otherwise it runs the clone step, up to three move passes (each committed by
 * SetMonitorConfig_ApplySettingsOldApiUITHREADONLY) and finally the DPI step. Both helpers re-read
 * the current monitors and walk them through ForEachMonitorToSet, passing a fresh state object
 * whose callback records what differs. SetDisplayConfigRawUITHREADONLY is the lowest layer: it
 * turns a mode into Win32 SetDisplayConfig flags, makes the call, then refreshes and logs every
 * monitor.
 */
using ElvoRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeEnums;

namespace SIQ3
{
    public abstract partial class uIQ5
    {
        private const decimal HalfStep = 0.5m;

        internal static uIQ5 defaultInstance;

        /// <summary>
        /// Re-reads the monitors and runs the afr callback of a fresh gu state for each requested
        /// monitor. The callback reports through settingsChangedLoop whether it staged anything.
        /// Only when something was staged does it commit, using ChangeDisplaySettingsExW with a
        /// null device and null mode; in Win32 that call applies display changes previously written
        /// to the registry. It returns true unless an exception occurs, and the caller in this file
        /// ignores the out flag.
        /// </summary>
        private static bool SetMonitorConfig_ApplySettingsOldApiUITHREADONLY(BFData bfData, List<kE1U> monitorsToSet, out bool settingsChanged)
        {
            settingsChanged = false;
            try
            {
                uIQ5.gu applyState = new();

                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out DISPLAYCONFIG_PATH_INFO[] _, out DISPLAYCONFIG_MODE_INFO[] _, InH5.AnHh.KnQX(-680101930 << 1 ^ -2016207268 ^ BnLs.inLf.pn4Q.Tn48));

                LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsFromEnum, InH5.AnHh.KnQX(2031472895 ^ 1209160404 ^ BnLs.inLf.pn4Q.TnW9));

                // The flag is cleared before the loop so only callbacks from this pass can set it;
                // it is then copied to the out parameter.
                applyState.settingsChangedLoop = false;
                ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, InH5.AnHh.KnQX(-1093591618 ^ -1262686880 ^ BnLs.inLf.pn4Q.RnLG), applyState.afr, out List<hIgO.fIgK> _);
                settingsChanged = applyState.settingsChangedLoop;

                if (settingsChanged)
                {
                    ElvoRio.BFNativeEnums.ChangeDisplaySettingsExReturnCodesEnum returnCode = ElvoRio.BFNativeMethods.ChangeDisplaySettingsExW(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ElvoRio.BFNativeEnums.ChangeDisplaySettingsExFlagsEnum.NULL, IntPtr.Zero);

                    // Zero is the Win32 success code for ChangeDisplaySettingsEx; any other code
                    // is logged as a failure together with its enum name.
                    if (returnCode == 0)
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(855390465 ^ 300573753 ^ BnLs.inLf.pn4Q.Pn46), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -633635167 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-335452966 ^ -1759122137 ^ BnLs.inLf.pn4Q.rnWv), 110);
                    }
                    else
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1373936741 ^ BnLs.inLf.pn4Q.lnWs) + returnCode.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1141904921 ^ -258508828 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(1129887134 ^ 1683116988 ^ BnLs.inLf.pn4Q.bnLO), 112);
                    }

                    // A forced refresh follows so that the next read of monitor data sees the
                    // committed layout rather than cached values.
                    bfData.NIsy().ForceUpdateMonitorsUITHREADONLY(aIvs.pIvf.wEkd.ForceRefresh, InH5.AnHh.KnQX(-53543183 ^ -705622271 ^ BnLs.inLf.pn4Q.Tn48));
                }

                return true;
            }
            catch (Exception xxEx)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1178697754 ^ 148566440 ^ BnLs.inLf.pn4Q.Qn4F), xxEx, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1685241067 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(1114268477 << 6 ^ -1706681354 ^ BnLs.inLf.pn4Q.FnWl), 121);
                // If the exception comes after the copy on the earlier line, settingsChanged may
                // already be true even though false is returned.
                return false;
            }
        }

        /// <summary>
        /// Decides whether the requested layout differs from the current one and explains why. The
        /// afv callback of a fresh gw state appends reasons to sbChanges for each requested
        /// monitor. ForEachMonitorToSet hands back the enumerated monitors that were left over.
        /// Among those, any with QIFt set also counts as a change when LIgh() succeeds. The result
        /// is true exactly when the collected reason text is non-empty.
        /// </summary>
        [zcq.Gca]
        private static bool SetMonitorConfig_AreAnyChangesRequired(BFData bfData, List<kE1U> monitorsToSet, out string changeReason)
        {
            try
            {
                uIQ5.gw changesState = new();

                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] monitorsFromEnum, out DISPLAYCONFIG_PATH_INFO[] _, out DISPLAYCONFIG_MODE_INFO[] _, InH5.AnHh.KnQX(-252404653 ^ -1712014727 ^ BnLs.inLf.pn4Q.lnWs));
                // The builder must exist before ForEachMonitorToSet runs, because the callback
                // appends into it.
                changesState.sbChanges = new StringBuilder();
                ForEachMonitorToSet(monitorsToSet, monitorsFromEnum, InH5.AnHh.KnQX(725043382 << 2 ^ -1616280724 ^ BnLs.inLf.pn4Q.VnWg), changesState.afv, out List<hIgO.fIgK> remainingMonitors);

                foreach (hIgO.fIgK monitorFromEnum in remainingMonitors)
                {
                    // Only leftover monitors with QIFt set are looked at. Those whose LIgh() check
                    // fails are logged as failures and skipped without adding a reason.
                    if (monitorFromEnum.QIFt)
                    {
                        if (!monitorFromEnum.LIgh())
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-1373617747 ^ -668570192 ^ BnLs.inLf.pn4Q.Rn47) + monitorFromEnum.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 40411469 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(1982361036 ^ 1175548736 ^ BnLs.inLf.pn4Q.Un4d), 52);
                        }
                        else
                        {
                            EVDADOR.StringBuilderExtensions.eyE(changesState.sbChanges, InH5.AnHh.KnQX(1884340331 ^ 1396923757 ^ BnLs.inLf.pn4Q.Pn46), vyB.xys.hyK(monitorFromEnum.YIg3(), null) + InH5.AnHh.KnQX(1249952090 ^ 1107588453 ^ BnLs.inLf.pn4Q.NnL8));
                            // One qualifying leftover monitor is enough to make the reason text
                            // non-empty, so the scan stops at the first one.
                            break;
                        }
                    }
                }

                changeReason = EVDADOR.StringBuilderExtensions.MZe(changesState.sbChanges);
                return changeReason.Length > 0;
            }
            catch (Exception exx)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1205148969 ^ BnLs.inLf.pn4Q.enWF), exx, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-70070245 ^ -1904395164 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(1253894659 ^ 635491804 ^ BnLs.inLf.pn4Q.sn4E), 65);
                // On an exception the method returns false with the message in changeReason. The
                // caller reads false as "no changes required" and takes its early-return path.
                changeReason = InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1388845610 ^ BnLs.inLf.pn4Q.tnLM) + exx.Message;
                return false;
            }
        }

        #region Full monitor config setter

        /// <summary>
        /// Moves the monitors and sets the DPI. If changes are already applied, does nothing.
        /// </summary>
        public static bool SetMonitorConfigUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, bool forceApply, string reason, out bool settingsChangedMain)
        {
            try
            {
                // WIfr is called on the data object before anything else, ahead of the start log
                // entry.
                bfData.WIfr();
                dITI.wITl.VITc(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1679792206 ^ BnLs.inLf.pn4Q.Yn4z) + reason + InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 461724236 ^ BnLs.inLf.pn4Q.VnWS) + setMonitorConfigMode.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1207754154 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 474621803 ^ BnLs.inLf.pn4Q.TnWW), 38);

                // When oIQ1() is true the method throws straight away. The outer catch logs it and
                // returns false, without ever reaching the inner try or its finally.
                if (oIQ1())
                    throw new Exception(InH5.AnHh.KnQX(-1382551077 ^ -1475267704 ^ BnLs.inLf.pn4Q.LnL5) + reason + InH5.AnHh.KnQX(693565282 ^ 1546337940 ^ BnLs.inLf.pn4Q.cn4i) + setMonitorConfigMode.ToString());

                // The out parameter is assigned here and again in the catch, so every exit path,
                // including the early return, gives it a value.
                settingsChangedMain = false;
                try
                {
                    // eIQw(true) is paired with eIQw(false) in the finally below, so it is reset
                    // on every exit from here on, including the no-change return and exceptions.
                    eIQw(true);

                    // Each detached monitor gets empty bounds and a DpiScalingPercent of 1 before
                    // the change check. The comparison and the later steps then see fixed values
                    // for it instead of whatever it held.
                    foreach (kE1U monitorsToSetLoop in monitorsToSet)
                    {
                        if (monitorsToSetLoop.IsAttached == false)
                        {
                            monitorsToSetLoop.Bounds = Rectangle.Empty;
                            monitorsToSetLoop.dE1R(Rectangle.Empty);
                            monitorsToSetLoop.DpiScalingPercent = 1;
                        }
                    }

                    // When nothing differs, the method logs, reports no change and returns
                    // success; the finally block still refreshes and logs.
                    if (!SetMonitorConfig_AreAnyChangesRequired(bfData, monitorsToSet, out string changeReason))
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-1182085536 ^ -812848009 ^ BnLs.inLf.pn4Q.Rn47) + reason + InH5.AnHh.KnQX(-476038363 ^ -840877713 ^ BnLs.inLf.pn4Q.bn42), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1585541603 ^ 706699963 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 862704653 ^ BnLs.inLf.pn4Q.Fn4V), 62);
                        settingsChangedMain = false;
                        return true; // Changes already applied
                    }

                    // Before any layout change, an empty split list is written through
                    // SaveMonitorSplitsToRegistry under the TestMonitorSplits setting.
                    yIr1.hIrk.SaveMonitorSplitsToRegistry(new List<BFMonitorEnumSplitBase>(), yIr1.hIrk.TestMonitorSplits, InH5.AnHh.KnQX(-1425942415 ^ -442799539 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(282449369 ^ 357767124 ^ BnLs.inLf.pn4Q.LnL5));

                    SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out hIgO.fIgK[] allMonitorConfigFromEnums, out DISPLAYCONFIG_PATH_INFO[] _, out DISPLAYCONFIG_MODE_INFO[] _, InH5.AnHh.KnQX(213156674 ^ 1940710643 ^ BnLs.inLf.pn4Q.xn4y));
                    LogMonitorsToSetAndFromEnum(monitorsToSet, allMonitorConfigFromEnums, reason + InH5.AnHh.KnQX(~1698837438 ^ -1377604857 ^ BnLs.inLf.pn4Q.InWD));

                    bool settingsChanged;

                    // Clone / Unclone monitors
                    settingsChanged = false;

                    // The clone/unclone step runs once, before any moves, and its ref flag only
                    // ever raises settingsChangedMain.
                    SetMonitorConfig_EnableDisableCloneUncloneMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, ref settingsChanged);

                    if (settingsChanged == true)
                        settingsChangedMain = true;

                    // Up to three move passes. Each pass snapshots the current paths and modes,
                    // runs the move step and stops if the move step changed nothing. Otherwise it
                    // commits through the old API, re-reads, and compares the before and after
                    // snapshots. If they are identical, the commit had no visible effect; a
                    // warning is logged and the loop ends. If the layout changed, another pass
                    // follows.
                    for (int attemptCount = 1; attemptCount <= 3; attemptCount++)
                    {
                        SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out allMonitorConfigFromEnums, out DISPLAYCONFIG_PATH_INFO[] CurrentDisplayConfigPathsAll, out DISPLAYCONFIG_MODE_INFO[] CurrentDisplayConfigModes, InH5.AnHh.KnQX(-70070245 ^ -943789103 ^ BnLs.inLf.pn4Q.SnW4) + attemptCount);
                        settingsChanged = false;
                        // forceApply is honoured only on the first pass, and the retry flag is set
                        // only on later ones. With forceApply true, pass 1 passes (true, false)
                        // and passes 2 and 3 pass (false, true).
                        SetMonitorConfig_MoveMonitorsUITHREADONLY(bfData, setMonitorConfigMode, monitorsToSet, forceApply && attemptCount == 1, attemptCount > 1, ref settingsChanged);

                        if (settingsChanged == false)
                            break;

                        SetMonitorConfig_ApplySettingsOldApiUITHREADONLY(bfData, monitorsToSet, out bool _);

                        settingsChangedMain = true;

                        SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out allMonitorConfigFromEnums, out DISPLAYCONFIG_PATH_INFO[] PostSetDisplayConfigPathsAll, out DISPLAYCONFIG_MODE_INFO[] PostSetDisplayConfigDisplayConfigModes, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -152487052 ^ BnLs.inLf.pn4Q.xn4y) + attemptCount);

                        // Paths and modes are compared by ordinal equality of their JSON
                        // serializations, which serves as a structural comparison of the two
                        // native struct arrays.
                        if (qMW.QM4.EqualsOrdinal(rIZj.sIZI.SerializeToJson(CurrentDisplayConfigPathsAll, false, false), rIZj.sIZI.SerializeToJson(PostSetDisplayConfigPathsAll, false, false)) && qMW.QM4.EqualsOrdinal(rIZj.sIZI.SerializeToJson(CurrentDisplayConfigModes, false, false), rIZj.sIZI.SerializeToJson(PostSetDisplayConfigDisplayConfigModes, false, false)))
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-910786162 ^ -1829523249 ^ BnLs.inLf.pn4Q.Yn4z) + reason + InH5.AnHh.KnQX(263086578 ^ 1914142747 ^ BnLs.inLf.pn4Q.Wn4G), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(888436872 << 4 ^ 740468090 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(1178697754 ^ 2049817210 ^ BnLs.inLf.pn4Q.SnW4), 98);
                            settingsChangedMain = true;
                            break;
                        }
                    }

                    // This is set true unconditionally, so any run that gets past the no-change
                    // check reports a change, even when the first move pass found nothing.
                    settingsChangedMain = true;
                    // DPI is set last, after positions have settled; its own changed flag is
                    // discarded.
                    SetMonitorConfig_SetDpiUITHREADONLY(bfData, monitorsToSet, out bool _);

                    return true;
                }
                finally
                {
                    // The finally runs on every exit from the inner try. An exception thrown here
                    // is caught by the outer catch, which then returns false.
                    eIQw(false);
                    bfData.UpdateCachedAudioDevicesDONOTUSE(InH5.AnHh.KnQX(-680101930 << 1 ^ -443254711 ^ BnLs.inLf.pn4Q.Bn4X), false, true);
                    bfData.NIsy().ForceUpdateMonitorsUITHREADONLY(aIvs.pIvf.wEkd.RefreshLikeNormal, InH5.AnHh.KnQX(855390465 ^ 1792913430 ^ BnLs.inLf.pn4Q.Xn4b));
                    dITI.wITl.VITc(InH5.AnHh.KnQX(1988732321 << 6 ^ -1056160284 ^ BnLs.inLf.pn4Q.LnLm) + reason + InH5.AnHh.KnQX(725043382 << 2 ^ -1646614031 ^ BnLs.inLf.pn4Q.TnW9), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1409282273 ^ -193416989 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-1436410827 ^ -1922501081 ^ BnLs.inLf.pn4Q.bnLO), 118);
                }

            }
            catch (Exception exx)
            {
                // This catch also receives exceptions from the inner try after its finally has
                // run. It reports no change and returns false.
                dITI.wITl.VITc(InH5.AnHh.KnQX(1717301895 >> 3 ^ 1424683767 ^ BnLs.inLf.pn4Q.Xn4b) + reason + InH5.AnHh.KnQX(~-830590478 ^ 114992563 ^ BnLs.inLf.pn4Q.InWD), exx, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1481407671 ^ 1127186568 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-1373617747 ^ -668573640 ^ BnLs.inLf.pn4Q.Rn47), 123);
                settingsChangedMain = false;
                return false;
            }
        }

        #endregion  Full monitor config setter

        #region Raw display settings

        /// <summary>
        /// Lowest level monitor config changes.
        /// </summary>
        [zcq.Gca]
        public static HResultCodesEnum SetDisplayConfigRawUITHREADONLY(BFData bfData, iE1T setMonitorConfigMode, DISPLAYCONFIG_PATH_INFO[] displayConfigPathsAll, DISPLAYCONFIG_MODE_INFO[] displayConfigModes, SetDisplayConfigFlagsEnum flagsOverride, string reason)
        {
            // This method has no try block, so exceptions from the mode switch or the native calls
            // propagate to the caller.
            dITI.wITl.VITc(InH5.AnHh.KnQX(-539085880 ^ -324363946 ^ BnLs.inLf.pn4Q.VnWg) + reason + InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1622792891 ^ BnLs.inLf.pn4Q.rnWv), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(681608544 >> 1 ^ 1030732424 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-189008690 ^ -62962733 ^ BnLs.inLf.pn4Q.NnL8), 139);

            SetDisplayConfigFlagsEnum flags;
            // ApplyAndSaveSettings applies the supplied configuration and saves it to the display
            // database. TestSettings only validates it, without applying. Any other mode throws.
            switch (setMonitorConfigMode)
            {
                case iE1T.ApplyAndSaveSettings:
                    flags = SetDisplayConfigFlagsEnum.SDC_USE_SUPPLIED_DISPLAY_CONFIG | SetDisplayConfigFlagsEnum.SDC_APPLY | SetDisplayConfigFlagsEnum.SDC_SAVE_TO_DATABASE | SetDisplayConfigFlagsEnum.SDC_ALLOW_CHANGES;
                    break;
                case iE1T.TestSettings:
                    flags = SetDisplayConfigFlagsEnum.SDC_USE_SUPPLIED_DISPLAY_CONFIG | SetDisplayConfigFlagsEnum.SDC_VALIDATE | SetDisplayConfigFlagsEnum.SDC_ALLOW_CHANGES;
                    break;
                default:
                    throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -1866389591 ^ BnLs.inLf.pn4Q.wn4j) + setMonitorConfigMode.ToString());
            }

            // A non-zero override replaces the computed flags entirely. The mode switch still runs
            // first, so an unsupported mode throws even when an override is given.
            if (flagsOverride != 0)
            {
                flags = flagsOverride;
            }

            // Only the paths accepted by the afq predicate are passed to SetDisplayConfig; the
            // mode array is passed as given.
            DISPLAYCONFIG_PATH_INFO[] displayConfigPathsForSetDisplayConfig = displayConfigPathsAll.Where(gt.afo.afq).ToArray();

            HResultCodesEnum hr;
            // There are three call shapes. With modes present, both arrays are passed, even if
            // filtering left zero paths. With no modes but some paths, the mode pointer is null.
            // With neither, both pointers are null and both counts are zero.
            if (displayConfigModes.Length != 0)
            {
                hr = SetDisplayConfig((uint)displayConfigPathsForSetDisplayConfig.Length, displayConfigPathsForSetDisplayConfig, (uint)displayConfigModes.Length, displayConfigModes, flags);
            }
            else if (displayConfigPathsForSetDisplayConfig.Length != 0)
            {
                hr = SetDisplayConfig((uint)displayConfigPathsForSetDisplayConfig.Length, displayConfigPathsForSetDisplayConfig, 0u, IntPtr.Zero, flags);
            }
            else
            {
                hr = SetDisplayConfig(0u, IntPtr.Zero, 0u, IntPtr.Zero, flags);
            }

            // Pauses for a duration read through TryGetRegistrySleepTweakOrDefault, falling back
            // to the value from PnDx, before the monitors are read back.
            XI11.nI1k.Sleep(MiscTools.TryGetRegistrySleepTweakOrDefault((decimal)tImF.GImg.IImw.PnDx()), false);

            dITI.wITl.VITc(InH5.AnHh.KnQX(-1093591618 ^ -1481517851 ^ BnLs.inLf.pn4Q.cnWU) + reason + InH5.AnHh.KnQX(1647785640 << 5 ^ 1191121684 ^ BnLs.inLf.pn4Q.VnWS) + hr.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(520396443 >> 3 ^ 791620912 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-1425942415 ^ -100859990 ^ BnLs.inLf.pn4Q.Wn4R), 180);

            // After a forced refresh, all monitors are read sorted by bounds, with detached ones
            // included and no splits, and each one is logged as a trace of the result.
            bfData.NIsy().ForceUpdateMonitorsUITHREADONLY(aIvs.pIvf.wEkd.ForceRefresh, InH5.AnHh.KnQX(-767846020 >> 6 ^ -787879393 ^ BnLs.inLf.pn4Q.bn42) + reason);

            hIgO.fIgK[] monitors = bfData.NIsy().GetMonitorsTHROWS(ElvoRio.BFPublicEnums.BFGetMonitorsSortModeEnum.SortByBounds, ElvoRio.BFPublicEnums.BFGetMonitorsBoundsModeEnum.AllMonitors, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits, ElvoRio.BFPublicEnums.BFGetMonitorsAttachedModeEnum.ShowAll, ElvoRio.BFPublicEnums.BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);

            for (int monitorIndex = 0; monitorIndex < monitors.Length; monitorIndex++)
            {
                hIgO.fIgK monitor = monitors[monitorIndex];
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1093591618 ^ -1016530257 ^ BnLs.inLf.pn4Q.Wn4G) + reason + InH5.AnHh.KnQX(-655652143 << 5 ^ 1079318620 ^ BnLs.inLf.pn4Q.Vn44) + monitor.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -1013945207 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1114918218 ^ BnLs.inLf.pn4Q.znWL), 184);
            }

            // The native result is returned unchanged; this method does not act on a failure code,
            // so checking it is left to the caller.
            return hr;
        }

        #endregion Raw display settings

    }
}
