/*
 * Applies a requested monitor arrangement and per-monitor DPI scaling on the UI thread, and
 * defines the per-monitor record those requests are built from. Both static methods fetch the
 * current display-config paths and modes plus enumerated records for the requested monitors, log
 * them, then run ForEachMonitorToSet with a callback bound to a per-call state object whose flags
 * they read afterwards. The move path clears flags on the paths of attached monitors and submits
 * the edited arrays through SetDisplayConfigRawUITHREADONLY, falling back to the old desktop API
 * on any exception. kE1U holds one monitor's id, name, splits, bounds, orientation, scaling, DPI
 * and hover state, and can be built from an enumerated record or JSON and written back to JSON.
 */
using ElvoRio;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SIQ3
{
    /// <summary>
    /// General aka "static" / non-instance/application funcs
    /// </summary>
    public abstract partial class uIQ5
    {
        /// <summary>
        /// [UI THREAD]
        /// </summary>
        private static void SetMonitorConfig_MoveMonitorsUITHREADONLY(zIfU.BFData bfData, iE1T setMonitorConfigMode, List<kE1U> monitorsToSet, bool forceApply, bool allowRefreshRateDeltaCheck, ref bool settingsChanged)
        {
            // Per-call state object whose agb method is handed to ForEachMonitorToSet; the paths
            // and modes arrays stored on it are the same ones edited in the loop and submitted at
            // the end.
            hc before_needsApplyReason_stats_hc = new();
            before_needsApplyReason_stats_hc.allowRefreshRateDeltaCheck = allowRefreshRateDeltaCheck;
            try
            {
                hIgO.fIgK[] monitorsToSetAndFromEnum;
                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out monitorsToSetAndFromEnum, out before_needsApplyReason_stats_hc.displayConfigPaths, out before_needsApplyReason_stats_hc.displayConfigModes);
                LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsToSetAndFromEnum);
                // Reset after the data is fetched so the decision starts from no change;
                // forceApply then marks an apply as needed whatever the loop finds.
                before_needsApplyReason_stats_hc.needsApply = false;
                before_needsApplyReason_stats_hc.needsApplyReason = "";
                if (forceApply)
                {
                    SetNeedsApplyReasonAlwaysApply(ref before_needsApplyReason_stats_hc.needsApply, ref before_needsApplyReason_stats_hc.needsApplyReason);
                }

                List<hIgO.fIgK> monitorsToSetRecords;
                // The callback runs against the same hc instance, so anything it records in
                // needsApply or the path arrays carries into the loop and the final check.
                ForEachMonitorToSet(monitorsToSet, monitorsToSetAndFromEnum, nameof(SetMonitorConfig_MoveMonitorsUITHREADONLY), new QE12(before_needsApplyReason_stats_hc.agb), out monitorsToSetRecords);
                foreach (hIgO.fIgK monitorsToSetRecord in monitorsToSetRecords)
                {
                    // Detached records are skipped without touching needsApply; a record that
                    // fails LIgh is logged as a failure and also skipped.
                    if (!monitorsToSetRecord.QIFt) continue;
                    if (!monitorsToSetRecord.LIgh())
                    {
                        dITI.wITl.VITc("SplitMonitorInfo wasn't able to lookup path for NULL monitor with name: " + monitorsToSetRecord.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true); continue;
                    }

                    // Any attached record that reaches this point forces an apply, even when its
                    // path index is then not found in the paths array and only a warning is
                    // logged.
                    SetNeedsApplyReasonAlwaysApply(ref before_needsApplyReason_stats_hc.needsApply, ref before_needsApplyReason_stats_hc.needsApplyReason);
                    if (vyB.xys.ayJ(monitorsToSetRecord.TIFE(), before_needsApplyReason_stats_hc.displayConfigPaths))
                    {
                        // Clears the flags of the path at this monitor's index before the arrays
                        // are submitted.
                        before_needsApplyReason_stats_hc.displayConfigPaths[monitorsToSetRecord.TIFE()].flags = ElvoRio.BFNativeEnums.DISPLAYCONFIG_PATH_INFO_FlagsEnum.NULL;
                    }
                    else
                    {
                        dITI.wITl.VITc("SetMonitorConfig: wasn't found in path lookup for monitor: " + monitorsToSetRecord.ToString() + " and pathIndex: " + monitorsToSetRecord.ToStringBF(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    }
                }
                // Stays false only when forceApply was off, no attached record got past LIgh, and
                // the callback left needsApply unset; settingsChanged is then left as the caller
                // passed it.
                if (!before_needsApplyReason_stats_hc.needsApply)
                {
                    dITI.wITl.VITc("method: SetMonitorConfig, no changes needed", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

                    return;
                }

                // Set before the submit call, so if SetDisplayConfigRawUITHREADONLY throws, the
                // catch still sees true and ORs in the old API result.
                settingsChanged = true;
                // The reason text built up above is passed both as the submit description and to
                // RsC.
                Melvorix.ExceptionHelper.RsC(SetDisplayConfigRawUITHREADONLY(bfData, setMonitorConfigMode, before_needsApplyReason_stats_hc.displayConfigPaths, before_needsApplyReason_stats_hc.displayConfigModes, ElvoRio.BFNativeEnums.SetDisplayConfigFlagsEnum.NULL, "new SetDisplayConfig: " + before_needsApplyReason_stats_hc.needsApplyReason), "SetDisplayConfig: " + before_needsApplyReason_stats_hc.needsApplyReason, "");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("SetDisplayConfig_New exception thrown, will attempt to use old desktop API", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // Any exception from fetching data, the loop or the submit falls back to the old
                // desktop API with the same monitor list.
                SetMonitorConfig_ApplySettingsOldApiUITHREADONLY(bfData, monitorsToSet, out bool oldApiSettingsChanged);
                // The flag is only raised here, never cleared, so a true set before the exception
                // survives the fallback.
                settingsChanged = settingsChanged || oldApiSettingsChanged;
            }
        }

        /// <summary>
        /// [UI THREAD]
        /// </summary>
        private static bool SetMonitorConfig_SetDpiUITHREADONLY(zIfU.BFData bfData, List<kE1U> monitorsToSet, out bool dpiValueWasChanged)
        {
            // Cleared first so every early return and the catch leave it false, unless the loop
            // result was already copied out before an exception.
            dpiValueWasChanged = false;
            try
            {
                hd dpiLoopState = new hd();
                // Returns false without touching any monitor when the reported version value is
                // below 100 or the system uses custom scaling.
                if ((int)oIRR.hIR9.tIRZ() < 100)
                {
                    dITI.wITl.VITc("minimum winver not met for display scaling feature", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
                if (FT9.xTA.IsSystemUsingCustomScaling(out decimal customScaling))
                {
                    dITI.wITl.VITc("IsSystemUsingCustomScaling: " + wOB.SOs.dOK(customScaling, null) + ", display scaling not changed", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
                SetMonitorConfig_GetMonitorDataUITHREADONLY(bfData, monitorsToSet, out var monitorsToSetAndFromEnum, out var displayConfigPaths, out var displayConfigModes);
                LogMonitorsToSetAndFromEnum(monitorsToSet, monitorsToSetAndFromEnum, "");
                dpiLoopState.dpiValueWasChangedLoop = false;
                // The agc callback runs against dpiLoopState, and its dpiValueWasChangedLoop flag
                // is read straight after as this method's out result.
                ForEachMonitorToSet(monitorsToSet, monitorsToSetAndFromEnum, nameof(SetMonitorConfig_SetDpiUITHREADONLY), new QE12(dpiLoopState.agc), out List<hIgO.fIgK> monitorsToSetRecords);
                dpiValueWasChanged = dpiLoopState.dpiValueWasChangedLoop;
                // True is returned both when nothing changed and after a change, so the return
                // value only reports that the method ran to the end without bailing out or
                // throwing.
                if (!dpiValueWasChanged)
                {
                    dITI.wITl.VITc("method: SetMonitorConfig_SetDpi, no changes needed", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }
                // Monitor data is refreshed only when at least one DPI value changed; if this call
                // throws, the out flag is already true while the method returns false.
                bfData.NIsy().ForceUpdateMonitorsUITHREADONLY(aIvs.pIvf.wEkd.AdvApiChange, "Changed monitor DPI scaling");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false rather than rethrown.
                dITI.wITl.VITc("SetDpi exception thrown", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// per-monitor adapter properties
        /// </summary>
        public partial class kE1U : AI6e.CI6p
        {
            /// <summary>
            /// E.g. json name: “id”
            /// </summary>
            public readonly uint nE1O;
            /// <summary>
            /// E.g. json name: "name"
            /// </summary>
            public readonly IIHP.NIHG NE17;

            /// <summary>
            /// Starts empty; the adapter and record constructors replace it with a copy of the
            /// given splits, while the JSON constructor appends to this initial list.
            /// </summary>
            public readonly List<BFMonitorEnumSplitSub> YE1J = new();

            /// <summary>
            /// Backing field of IsAttached; both bE1f and PE1B return false while it is false.
            /// </summary>
            private bool ME1h;
            /// <summary>
            /// E.g. json name: "x","y","width","height"
            /// </summary>
            private Rectangle rE15 = Rectangle.Empty;
            /// <summary>
            /// E.g. json name: “hovered”
            /// </summary>
            private GIHB.FIHs kE13 = new(0, 0, false);
            /// <summary>
            /// E.g. json name : “orientation”
            /// </summary>
            private BFPublicEnums.BFMonitorOrientationEnum xE1i;

            /// <summary>
            /// E.g. json name: "scaling"
            /// </summary>
            private BFNativeEnums.DisplayConfigScalingEnum iE1M;

            /// <summary>
            /// E.g. json name: "dpi"
            /// </summary>
            private uint xE1Z = 100;

            /// <summary>
            /// Monitor detection, add source (how the monitor was found, for diagnostic logging purposes)
            /// </summary>
            private BFPublicEnums.BFMonitorAddSource GE1y;

            /// <summary>
            /// Last working layout, set through dE1R and read through vE19; Rectangle.Empty means
            /// none is stored. It is neither written by WriteToJson nor read by the JSON
            /// constructor.
            /// </summary>
            private Rectangle qE1m = Rectangle.Empty;

            public bool IsAttached { get => ME1h; set { ME1h = value; } }
            /// <summary>
            /// MONITOR ARRANGEMENT "BOUNDS" RECTANGLE
            /// </summary>
            public Rectangle Bounds { get => rE15; set => rE15 = value; }

            /// <summary>
            /// Hover state getter; every constructor except the adapter one sets it through lE1H.
            /// </summary>
            public GIHB.FIHs kE1r()
            {
                return kE13;
            }

            public void lE1H(GIHB.FIHs hoveredMode)
            {
                kE13 = hoveredMode;
            }

            public BFPublicEnums.BFMonitorOrientationEnum Orientation { get => xE1i; set { xE1i = value; } }

            public BFNativeEnums.DisplayConfigScalingEnum DisplayConfigScaling { get => iE1M; set => iE1M = value; }

            /// <summary>
            /// Defaults to 100; the record and JSON constructors force it back to 100 when the
            /// value is not in BFNativeDisplayConfig.DpiValues, but the setter itself accepts any
            /// value.
            /// </summary>
            public uint DpiScalingPercent { get => xE1Z; set { xE1Z = value; } }

            public BFPublicEnums.BFMonitorAddSource MonitorAddSource { get => GE1y; set => GE1y = value; }

            internal Rectangle vE19()
            {
                return qE1m;
            }

            internal void dE1R(Rectangle lastWorkingLayout)
            {
                qE1m = lastWorkingLayout;
            }

            /// <summary>
            /// True only for an attached monitor whose Bounds start at the origin (0,0); the size
            /// is ignored.
            /// </summary>
            public bool bE1f()
            {
                if (!IsAttached)
                {
                    return false;
                }
                Rectangle knankChk = Bounds;
                return knankChk.Location == Point.Empty;
            }

            /// <summary>
            /// True only for an attached monitor that has a non-empty last working layout stored
            /// through dE1R.
            /// </summary>
            public bool PE1B()
            {
                if (!IsAttached)
                {
                    return false;
                }
                return vE19() != Rectangle.Empty;
            }

            /// <summary>
            /// Leaves attachment false, Bounds empty and DPI at 100; a null adapterName throws, so
            /// no instance is created.
            /// </summary>
            public kE1U(uint adapterId, IIHP.NIHG adapterName, List<BFMonitorEnumSplitSub> splits, BFPublicEnums.BFMonitorAddSource _monitorAddSource)
            {
                nE1O = adapterId;
                NE17 = adapterName ?? throw new Exception("null adapterName");
                MonitorAddSource = _monitorAddSource;
                YE1J = BFMonitorEnumSplitSub.CopySplits(splits);
            }

            /// <summary>
            /// Copies an enumerated monitor record; a null name throws.
            /// </summary>
            public kE1U(hIgO.fIgK monitor)
            {
                nE1O = monitor.YIg3();
                NE17 = monitor.oIFK ?? throw new Exception("null monitor name");
                IsAttached = monitor.QIFt;
                Bounds = monitor.zIvn;
                // The scale factor is converted to a percent and truncated by the cast, e.g. 1.25
                // gives 125; the check below replaces any result not found in DpiValues with 100.
                DpiScalingPercent = (uint)(monitor.BIgo() * 100);
                if (GarneNix.Arrays.ArrayExtensions.Contains(ElvoRio.BFNativeDisplayConfig.DpiValues, this.DpiScalingPercent) is false)
                {
                    DpiScalingPercent = 100;
                }
                YE1J = BFMonitorEnumSplitSub.CopySplits(monitor.PIvI);
                Orientation = monitor.Orientation;
                lE1H(monitor.IIFU());
                DisplayConfigScaling = monitor.xIFm;
                MonitorAddSource = monitor.MIFo;
            }

            /// <summary>
            /// RetainLayoutLastWorkingLayout
            /// </summary>
            public kE1U(zIfU.BFData bfData, BFJsonNode jsonNode)
            {
                // Missing keys fall back to the default given to each reader; the name comes from
                // the namePair child, not from the plain name property that WriteToJson also
                // writes.
                NE17 = IIHP.NIHG.dIQl(bfData, jsonNode.GetChildNode("namePair"));
                IsAttached = jsonNode.ReadValueBool("attached", false);
                Orientation = PT1.ETm<BFPublicEnums.BFMonitorOrientationEnum>.PTo(jsonNode.ReadValueInt("orientation", 0), BFPublicEnums.BFMonitorOrientationEnum.Landscape, false);
                lE1H(new GIHB.FIHs(jsonNode.ReadValueInt("hoveredValue", 0), jsonNode.ReadValueInt("selectedValue", 0), jsonNode.ReadValueBool("hoveredFromHKR", false)));
                DisplayConfigScaling = PT1.ETm<BFNativeEnums.DisplayConfigScalingEnum>.wTb(jsonNode.ReadValueUInt("scaling", 0), BFNativeEnums.DisplayConfigScalingEnum.NULL, false);
                // A missing dpi reads as 0 and then goes through the same DpiValues check as the
                // record constructor, ending at 100 when it is not listed.
                DpiScalingPercent = jsonNode.ReadValueUInt("dpi", 0);
                if (GarneNix.Arrays.ArrayExtensions.Contains(ElvoRio.BFNativeDisplayConfig.DpiValues, this.DpiScalingPercent) is false)
                {
                    DpiScalingPercent = 100;
                }
                nE1O = jsonNode.ReadValueUInt("id", 0);
                // Each child of the splits node is appended to the initially empty YE1J list.
                foreach (BFJsonNode inode in jsonNode.GetChildNode("splits").Children)
                {
                    YE1J.Add(new BFMonitorEnumSplitSub(inode));
                }
                Bounds = new(jsonNode.ReadValueInt("x", 0)
                    , jsonNode.ReadValueInt("y", 0)
                    , width: jsonNode.ReadValueInt("width", 0)
                    , height: jsonNode.ReadValueInt("height", 0));
                // NewApi is the fallback passed to PTo for the monitorAddSource value.
                MonitorAddSource = PT1.ETm<BFPublicEnums.BFMonitorAddSource>.PTo(jsonNode.ReadValueInt("monitorAddSource", 0), BFPublicEnums.BFMonitorAddSource.NewApi, false);
            }

            /// <summary>
            /// RetainLayoutLastWorkingLayout
            /// </summary>
            public void WriteToJson(vI6c.BI6n jsonWriter)
            {
                // Writes every property the JSON constructor reads, plus a plain name string from
                // WIQd; the last working layout is not written.
                jsonWriter.UI6Y("namePair", NE17);
                jsonWriter.Enuz("name", NE17.WIQd());
                jsonWriter.inDX("id", nE1O);
                jsonWriter.EnDY("attached", IsAttached);
                jsonWriter.YnDd("x", Bounds.X);
                jsonWriter.YnDd("y", Bounds.Y);
                jsonWriter.YnDd("width", Bounds.Width);
                jsonWriter.YnDd("height", Bounds.Height);
                jsonWriter.YnDd("hoveredValue", kE1r().wIHJ());
                jsonWriter.YnDd("selectedValue", kE1r().RIH3());
                jsonWriter.EnDY("hoveredFromHKR", kE1r().fIHO());
                jsonWriter.YnDd("orientation", (int)Orientation);
                jsonWriter.inDX("scaling", (uint)DisplayConfigScaling);
                jsonWriter.YnDd("monitorAddSource", (int)MonitorAddSource);
                jsonWriter.inDX("dpi", DpiScalingPercent);
                // The array scope object is disposed after all splits are written, closing the
                // splits array.
                using (qI6D.hI6u arrayObj = jsonWriter.StartPropertyArrayNeedDispose("splits")) foreach (BFMonitorEnumSplitSub item in YE1J) { jsonWriter.uI66(item); }
            }
        }
    }
}
