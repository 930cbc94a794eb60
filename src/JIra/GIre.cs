/*
 * Reads the active display paths and modes and compares them with the serialized snapshots of the
 * previous run. When they differ, it builds one monitor entry for each usable active path. Each
 * entry takes its bounds from the path's source mode, its work area and device name from the
 * Screen with identical bounds, and its rotation and refresh rate from the path's target.
 * Success_MonitorsHaveChanged returns the new list with the path and mode arrays;
 * Success_MonitorsNoChange and Error leave the list null and the arrays empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFPublicEnums;

namespace JIra
{
    /// <summary>
    /// The monitors as the display configuration (QueryDisplayConfig) gives them, the first way
    /// the monitor list tries (RIrG.QIro). Only its first stage is here: the active paths, their
    /// source modes as bounds, the primary one at 0,0. The full enumeration (EDID identities,
    /// video cards, drivers) is src/MonitorTools/DisplayConfigMonitors.cs, which is not yet in the
    /// build; where the display configuration can't be read (not Windows) the result is Error and
    /// the caller falls back to Screen.AllScreens.
    /// </summary>
    internal abstract partial class GIre
    {
        internal static BFMonitorEnumResultEnum GetMonitors(zIfU.BFData bfData, string fromLastEnumDisplayConfigPathsSerialized, string fromLastEnumDisplayConfigModesSerialized, string fromLastEnumRawDisplayMonitorsSerialized, string reason, out List<hIgO.fIgK> monitors, out DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out DISPLAYCONFIG_MODE_INFO[] displayConfigModes, out string rawDisplayMonitorsSerializedJSON, out string debugCSV)
        {
            // The out parameters start empty, so the early no-change return gives a null list and
            // empty arrays, not the arrays just read.
            monitors = null;
            displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
            displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
            // This value and debugCSV stay empty on every return from this method.
            rawDisplayMonitorsSerializedJSON = "";
            debugCSV = "";
            try
            {
                QueryDisplayConfigFlagsEnum flags = QueryDisplayConfigFlagsEnum.QDC_ONLY_ACTIVE_PATHS;
                uint pathCount = 0, modeCount = 0;
                if (GetDisplayConfigBufferSizes(flags, ref pathCount, ref modeCount) != HResultCodesEnum.ERROR_SUCCESS) throw new Exception("GetDisplayConfigBufferSizes failed");
                DISPLAYCONFIG_PATH_INFO[] paths = new DISPLAYCONFIG_PATH_INFO[pathCount];
                DISPLAYCONFIG_MODE_INFO[] modes = new DISPLAYCONFIG_MODE_INFO[modeCount];
                if (QueryDisplayConfig(flags, ref pathCount, paths, ref modeCount, modes, IntPtr.Zero) != HResultCodesEnum.ERROR_SUCCESS) throw new Exception("QueryDisplayConfig failed");
                // QueryDisplayConfig can write fewer entries than the sizes asked for, so the
                // arrays are trimmed to what it wrote; for example, room for 4 modes with 3
                // written leaves 3.
                if (pathCount < paths.Length) Array.Resize(ref paths, (int)pathCount);
                if (modeCount < modes.Length) Array.Resize(ref modes, (int)modeCount);
                // An empty result counts as failure, so the caller gets Error rather than an empty
                // list.
                if (paths.Length == 0 || modes.Length == 0) throw new Exception("QueryDisplayConfig returned no paths or modes");

                // Both snapshots unchanged: nothing to do.
                if (!string.IsNullOrWhiteSpace(fromLastEnumDisplayConfigPathsSerialized) && !string.IsNullOrWhiteSpace(fromLastEnumDisplayConfigModesSerialized)
                    && qMW.QM4.EqualsOrdinal(rIZj.sIZI.SerializeToJson(paths, false, false), fromLastEnumDisplayConfigPathsSerialized)
                    && qMW.QM4.EqualsOrdinal(rIZj.sIZI.SerializeToJson(modes, false, false), fromLastEnumDisplayConfigModesSerialized))
                {
                    // Reached only when both previous snapshots are non-blank and the new arrays
                    // serialize to exactly the same JSON under ordinal comparison; a blank
                    // snapshot always forces a rebuild.
                    return BFMonitorEnumResultEnum.Success_MonitorsNoChange;
                }

                Screen[] screens = Screen.AllScreens;
                List<hIgO.fIgK> found = new List<hIgO.fIgK>();
                for (uint i = 0; i < paths.Length; i++)
                {
                    DISPLAYCONFIG_PATH_INFO path = paths[i];
                    if (!path.flags.HasFlag(DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE)) continue;
                    // A source mode index out of range skips the path, while an out-of-range
                    // target index only falls back to an empty target mode.
                    if (path.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx >= modes.Length) continue;
                    DISPLAYCONFIG_SOURCE_MODE source = modes[path.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx].sourceMode;
                    // For example, a 2560 by 1440 source mode at 1920,0 gives Rectangle(1920, 0,
                    // 2560, 1440).
                    Rectangle bounds = new Rectangle(source.position.X, source.position.Y, source.width, source.height);

                    // The path record keeps the path's index and its mode indexes, which the
                    // monitor configuration (SIQ3.uIQ5) edits the path and mode arrays by.
                    DISPLAYCONFIG_MODE_INFO target = path.targetInfo.targetModeInfo.Union1_ModeInfoIdx < modes.Length ? modes[path.targetInfo.targetModeInfo.Union1_ModeInfoIdx] : default(DISPLAYCONFIG_MODE_INFO);
                    rIHj.TIHI raw = new rIHj.TIHI(path, modes[path.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx], target, i, i + 1, i);
                    raw.bounds = bounds;
                    // Primary means a non-empty rectangle at the desktop origin: 1920 by 1080 at
                    // 0,0 qualifies, and the same size at 1920,0 does not.
                    raw.primary = bounds.Width > 0 && bounds.Height > 0 && bounds.X == 0 && bounds.Y == 0;
                    raw.bfMonitorTypeFromP1Is2 = BFMonitorTypeEnum.Normal;
                    // Uses the 1-based position in the path array, so the third path gives
                    // "DISPLAY3", whatever the screen's device name is.
                    raw.bfIndepDataLinks = IIHP.NIHG.gIHb(bfData, "DISPLAY" + (i + 1));
                    // The work area and device name are the ones Windows gives the screen with these bounds.
                    Rectangle workArea = bounds;
                    foreach (Screen screen in screens)
                    {
                        // With no screen of identical bounds, the work area stays equal to the
                        // bounds and deviceName stays unset.
                        if (screen.Bounds == bounds) { workArea = screen.WorkingArea; raw.deviceName = screen.DeviceName; break; }
                    }
                    hIgO.fIgK monitor = new hIgO.fIgK(bfData, raw.bfIndepDataLinks, raw, i + 1, i, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.NewApi, "", 0u, path.sourceInfo.id, path.sourceInfo.adapterId, default(ID), default(BFNativeStructs.LUID), default(ID), default(BFNativeStructs.LUID), path.targetInfo.id, path.targetInfo.adapterId, path.targetInfo.scaling);
                    monitor.zIvn = bounds;
                    monitor.hIvc = workArea;
                    monitor.JIvY = workArea;
                    monitor.wIvd = workArea;
                    monitor.OrientationRaw = path.targetInfo.rotation;
                    monitor.OrientationRawOriginal = path.targetInfo.rotation;
                    // Portrait only when taller than wide: 1080 by 1920 is portrait, and a square
                    // mode counts as landscape.
                    monitor.Orientation = bounds.Height > bounds.Width ? BFMonitorOrientationEnum.Portrait : BFMonitorOrientationEnum.Landscape;
                    // The refresh rate goes in as its raw numerator and denominator, for example
                    // 60000 and 1001, and both setters get equal values.
                    monitor.CIFS(new GIHB.FIHs((int)path.targetInfo.refreshRate.Numerator, (int)path.targetInfo.refreshRate.Denominator, false));
                    monitor.RIFv(new GIHB.FIHs((int)path.targetInfo.refreshRate.Numerator, (int)path.targetInfo.refreshRate.Denominator, false));
                    monitor.QIFt = true;
                    // The same origin test as raw.primary, so the two always agree.
                    monitor.fIFV = bounds.Width > 0 && bounds.Height > 0 && bounds.X == 0 && bounds.Y == 0;
                    monitor.hIFP = monitor.fIFV;
                    monitor.dIFb = monitor.zIvn;
                    monitor.WIFz = monitor.hIvc;
                    monitor.zIvl = monitor.YIg3();
                    monitor.hIgG(decimal.One);
                    found.Add(monitor);
                }
                // If every path was skipped, the result is Error rather than an empty success.
                if (found.Count == 0) throw new Exception("No active display path");

                monitors = found;
                displayConfigPaths = paths;
                displayConfigModes = modes;
                return BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "JIra", "GetMonitors");
                // Resets the out parameters so that Error always comes with a null list and empty
                // arrays.
                monitors = null;
                displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                return BFMonitorEnumResultEnum.Error;
            }
        }
    }
}
