/*
 * Enumerates the machine's monitors through the Windows DisplayConfig API and turns each display
 * path into a Monitor object, with a classic EnumDisplayDevices route as an alternative and as a
 * supplement. GetMonitors is the entry point: it either builds the list from EnumDisplayDevices
 * alone or calls GetMonitorsRaw, which queries paths and modes through GetDisplayPathsModes,
 * compares them as JSON with serializations from an earlier call, and only on a difference builds
 * MonitorRaw entries with video card, device path, EDID and driver data read from the registry.
 * GetMonitors then collapses those entries into one Monitor per device path, fills bounds, work
 * area, refresh rate and orientation, lets SecondStageAsNeeded append adapters DisplayConfig did
 * not report, and applies DPI scales from the raw display monitor list. Without the previous
 * serializations every call counts as changed. Failures are logged and reported as an Error result
 * with null or empty outputs rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvoRio;
using static ElvoRio.BFPublicEnums;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFExceptionTools;

namespace MonitorTools
{
    /// <summary>
    /// Abstract and made only of static members, so it is never instantiated; all state travels
    /// through parameters and out values, and nothing is kept between calls.
    /// </summary>
    internal abstract class DisplayConfigMonitors
    {
        /// <summary>
        /// Fills the path and mode arrays in two native steps: GetDisplayConfigBufferSizes gives
        /// the counts, the arrays are allocated, then QueryDisplayConfig fills them and the arrays
        /// are trimmed to what it wrote. Any exception, including those raised by the
        /// ThrowException checks on the two native results, is logged and turned into false with
        /// two empty arrays.
        /// </summary>
        [Throw.BFCatch]
        private static bool GetDisplayPathsModes(out DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out DISPLAYCONFIG_MODE_INFO[] displayConfigModes)
        {
            try
            {
                // numberOfDisplayDevices receives the path count and pathSize the mode count, as
                // the allocations below show; both are passed by ref and updated by each native
                // call.
                uint pathSize = 0, numberOfDisplayDevices = 0;
                // QDC_ALL_PATHS asks for every path, including inactive ones, so disabled or
                // disconnected targets appear too; GetMonitorsRaw later separates them with the
                // DISPLAYCONFIG_PATH_ACTIVE flag.
                var flags = QueryDisplayConfigFlagsEnum.QDC_ALL_PATHS;
                // QDC_INCLUDE_HMD is added only when this version check passes, so head-mounted
                // display paths are requested there and nowhere else.
                if (Tools.Text.winVerInfo.IsWindows10_1703_OrHigher())
                {
                    flags = flags | QueryDisplayConfigFlagsEnum.QDC_INCLUDE_HMD;
                }

                // The counts are read with the same flags value later passed to
                // QueryDisplayConfig, so the allocations are sized for the query that fills them.
                ThrowException(BFNativeDisplayConfig.GetDisplayConfigBufferSizes(flags, ref numberOfDisplayDevices, ref pathSize), "GetDisplayConfigBufferSizes failed", "");

                // A zero count would allocate an empty array; 500 slots are used instead and the
                // fill call then reports how many it actually wrote.
                if (numberOfDisplayDevices == 0)
                {
                    numberOfDisplayDevices = 500;
                    BFDebug.Log("GetDisplayConfigBufferSizes returned no paths; using " + numberOfDisplayDevices.ToStringInvariant(), null, BFLogModeEnum.Fail);
                }

                // Same fallback for the mode count, which pathSize holds here.
                if (pathSize == 0)
                {
                    pathSize = 500;
                    BFDebug.Log("GetDisplayConfigBufferSizes returned no modes; using " + pathSize.ToStringInvariant(), null, BFLogModeEnum.Fail);
                }

                displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[numberOfDisplayDevices];
                displayConfigModes = new DISPLAYCONFIG_MODE_INFO[pathSize];

                // On success QueryDisplayConfig lowers both counts to the number of entries
                // written, e.g. 500 allocated paths with 6 returned leave numberOfDisplayDevices
                // at 6.
                ThrowException(BFNativeDisplayConfig.QueryDisplayConfig(flags, ref numberOfDisplayDevices, displayConfigPaths, ref pathSize, displayConfigModes, IntPtr.Zero), "QueryDisplayConfig failed", "");

                // Trims the path array to the returned count so later loops never see
                // default-filled tail entries; with 6 of 500 used, a 6-element copy replaces the
                // array.
                if (numberOfDisplayDevices < displayConfigPaths.Length)
                {
                    displayConfigPaths = BFArrayTools.CopyOldValuesIntoNewArray(displayConfigPaths, 0, (int)numberOfDisplayDevices);
                }

                // Same trim for modes; the mode indices stored in each path are positions in this
                // trimmed array.
                if (pathSize < displayConfigModes.Length)
                {
                    displayConfigModes = BFArrayTools.CopyOldValuesIntoNewArray(displayConfigModes, 0, (int)pathSize);
                }

                return true;
            }
            catch (Exception e)
            {
                // Both outs must be assigned on every exit, so the failure path hands back empty
                // arrays rather than null.
                BFDebug.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                return false;
            }
        }

        /// <summary>
        /// Builds MonitorRaw entries from the current DisplayConfig paths and modes unless their
        /// JSON matches the previous serializations, in which case it returns
        /// Success_MonitorsNoChange with null lists and empty arrays. On a change it returns
        /// Success_MonitorsHaveChanged with two sorted lists: monitorsRawSortedNotFiltered holds
        /// every path that has both a video card name and path, monitorsRawSortedFiltered only
        /// those whose target is available. Any exception, including the explicit empty-data
        /// checks, yields Error with null lists and empty arrays.
        /// </summary>
        [Throw.BFCatch]
        internal static BFMonitorEnumResultEnum GetMonitorsRaw(BFData bfData, string fromLastEnumDisplayConfigPathsSerialized, string fromLastEnumDisplayConfigModesSerialized, string reason, out List<MonitorRaw> monitorsRawSortedFiltered, out List<MonitorRaw> monitorsRawSortedNotFiltered, out DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out DISPLAYCONFIG_MODE_INFO[] displayConfigModes)
        {
            var result = BFMonitorEnumResultEnum.NULL;

            try
            {
                // Each of these checks throws a bare exception so that a failed query, or an empty
                // path or mode set, ends in the shared catch block and an Error result.
                if (!GetDisplayPathsModes(out displayConfigPaths, out displayConfigModes))
                {
                    throw new Exception();
                }

                if (displayConfigPaths == null)
                {
                    throw new Exception();
                }

                if (displayConfigPaths.Length == 0)
                {
                    throw new Exception();
                }

                if (displayConfigModes == null)
                {
                    throw new Exception();
                }

                if (displayConfigModes.Length == 0)
                {
                    throw new Exception();
                }

                // Change detection: a missing previous serialization of either kind counts as
                // changed and only logs a warning, so a first call always builds the lists. Paths
                // are compared before modes, ordinally, on JSON made with these SerializeToJson
                // arguments, so stored strings must be produced the same way for an unchanged
                // setup to match.
                if (string.IsNullOrWhiteSpace(fromLastEnumDisplayConfigPathsSerialized))
                {
                    BFDebug.Log(reason + ": No previous DisplayConfig paths to compare", null, BFLogModeEnum.Warn);
                }
                else if (string.IsNullOrWhiteSpace(fromLastEnumDisplayConfigModesSerialized))
                {
                    BFDebug.Log(reason + ": No previous DisplayConfig modes to compare", null, BFLogModeEnum.Warn);
                }
                else if (!displayConfigPaths.SerializeToJson(false, false).EqualsOrdinal(fromLastEnumDisplayConfigPathsSerialized))
                {
                    BFDebug.Log(reason + ": Found something changed inside DisplayConfig paths", null, BFLogModeEnum.Warn);
                }
                else if (!displayConfigModes.SerializeToJson(false, false).EqualsOrdinal(fromLastEnumDisplayConfigModesSerialized))
                {
                    BFDebug.Log(reason + ": Found something changed inside DisplayConfig modes", null, BFLogModeEnum.Warn);
                }
                else
                {
                    // Everything matches: nothing is built, and the arrays go back empty instead
                    // of the fresh ones, so this result carries no new data for the caller to
                    // store.
                    BFDebug.Log(reason + ": DisplayConfig paths and modes unchanged", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);

                    monitorsRawSortedFiltered = null;
                    monitorsRawSortedNotFiltered = null;
                    displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                    displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                    return BFMonitorEnumResultEnum.Success_MonitorsNoChange;
                }

                // Fresh lists are created only once a change is known; the unchanged branch above
                // returns null lists instead.
                monitorsRawSortedFiltered = new List<MonitorRaw>();
                monitorsRawSortedNotFiltered = new List<MonitorRaw>();

                // One MonitorRaw per path, in path order; the loop index is passed to the
                // constructor together with both raw mode indices.
                for (uint i = 0; i < displayConfigPaths.Length; i++)
                {
                    DISPLAYCONFIG_PATH_INFO displayConfigPath = displayConfigPaths[i];
                    DISPLAYCONFIG_MODE_INFO sourceMode = default;
                    DISPLAYCONFIG_MODE_INFO targetMode = default;

                    // A mode index at or beyond the trimmed mode array leaves the mode at its
                    // default instead of throwing, so a path without usable mode indices still
                    // produces an entry, with zeroed source position and size.
                    if (displayConfigPath.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx < displayConfigModes.Length)
                    {
                        sourceMode = displayConfigModes[displayConfigPath.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx];
                    }

                    if (displayConfigPath.targetInfo.targetModeInfo.Union1_ModeInfoIdx < displayConfigModes.Length)
                    {
                        targetMode = displayConfigModes[displayConfigPath.targetInfo.targetModeInfo.Union1_ModeInfoIdx];
                    }

                    // The raw mode indices are stored alongside the looked-up modes, so
                    // GetMonitorRawByDevicePath can later judge an entry by them even when the
                    // lookup fell back to defaults.
                    MonitorRaw monitorRaw = new MonitorRaw(displayConfigPath, sourceMode, targetMode, i, displayConfigPath.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx, displayConfigPath.targetInfo.targetModeInfo.Union1_ModeInfoIdx);

                    // isActive comes from the path flag, not from target availability;
                    // OrientationRaw may be rewritten below while OrientationRawOriginal keeps the
                    // rotation DisplayConfig reported.
                    monitorRaw.isActive = displayConfigPath.flags.HasFlag(DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE);
                    monitorRaw.OrientationRaw = displayConfigPath.targetInfo.rotation;
                    monitorRaw.OrientationRawOriginal = displayConfigPath.targetInfo.rotation;
                    // Throws for an output technology it does not map, which aborts the whole
                    // enumeration with Error.
                    SetOutputTechnologySort(monitorRaw);

                    // Active paths take their desktop rectangle from the source mode's position
                    // and size; a path counts as primary when that rectangle is non-empty and
                    // starts at the origin, e.g. 2560x1440 at (0,0) is primary while 1920x1080 at
                    // (-1920,0) is not.
                    if (monitorRaw.isActive)
                    {
                        monitorRaw.dcRealBounds = new Rectangle(sourceMode.sourceMode.position.X, sourceMode.sourceMode.position.Y, sourceMode.sourceMode.width, sourceMode.sourceMode.height);
                        monitorRaw.isPrimary = (monitorRaw.dcRealBounds.Width > 0 && monitorRaw.dcRealBounds.Height > 0 && monitorRaw.dcRealBounds.X == 0 && monitorRaw.dcRealBounds.Y == 0);
                    }
                    else
                    {
                        // Inactive paths have no desktop area, so they are never primary and carry
                        // an empty rectangle, which the width and height swaps below leave empty.
                        monitorRaw.dcRealBounds = Rectangle.Empty;
                        monitorRaw.isPrimary = false;
                    }

                    // The driver mode out value is discarded; only the adapter device path and the
                    // DriverDesc-based name are kept.
                    GetVideoCardInfo(displayConfigPath.targetInfo, out monitorRaw.vidCardDevicePath, out monitorRaw.vidCardName, out _);

                    // When the adapter path is missing but a name was found, a substitute of name,
                    // '&' and the adapter id keeps the entry eligible for the lists at the end of
                    // the loop, which need both a name and a path; with neither, the entry is
                    // logged and later dropped.
                    if (monitorRaw.vidCardDevicePath.Length == 0)
                    {
                        if (monitorRaw.vidCardName.Length != 0)
                        {
                            monitorRaw.vidCardDevicePath = monitorRaw.vidCardName + "&" + monitorRaw.adapterIdDC.ToStringSimple();

                            BFDebug.Log(reason + ": Missing video card path, using video card name for " + monitorRaw.ToString(), null, BFLogModeEnum.Warn);
                        }
                        else
                        {
                            BFDebug.Log(reason + ": Missing video card info for " + monitorRaw.ToString(), null, BFLogModeEnum.Warn);
                        }
                    }

                    // Fills device path, driver mode, connector instance and unique id; on its own
                    // failures this call still returns a synthesized path and id instead of
                    // throwing.
                    GetMonitorInfoFromTargetInfo(bfData, displayConfigPath, out monitorRaw.monitorDevicePath, out monitorRaw.driverMode, out monitorRaw.connectorInstance, out monitorRaw.monitorUniqueId);

                    // Reached only if GetMonitorInfoFromTargetInfo left the path empty; the
                    // substitute joins the DISPLAY constant, unique id, adapter id, connector
                    // instance and output technology with '#', so entries differing in any of
                    // these get different paths for the grouping in GetMonitors.
                    if (monitorRaw.monitorDevicePath.Length == 0)
                    {
                        monitorRaw.monitorDevicePath = $"{Win32Constants.DISPLAY + "#"}{monitorRaw.monitorUniqueId.ToStringBF()}#{monitorRaw.adapterIdDC.ToStringSimple()}#{monitorRaw.connectorInstance.ToStringInvariant()}#{monitorRaw.outputTechnologySort.ToString()}";

                        BFDebug.Log(reason + ": Missing monitorDevicePath for " + monitorRaw.ToString(), null, BFLogModeEnum.Warn);
                    }

                    // Targets whose unique id text equals SYNTHETIC_UNPLUGGED are kept but typed
                    // WeirdWallpaperOnlyIgnoreForMonitorConfig; orientation and output sort are
                    // set again from the same path values.
                    if (monitorRaw.monitorUniqueId.ToStringBF().EqualsOrdinalIgnoreCase(Win32Constants.SYNTHETIC_UNPLUGGED))
                    {
                        monitorRaw.monitorType = BFMonitorTypeEnum.WeirdWallpaperOnlyIgnoreForMonitorConfig;
                        monitorRaw.OrientationRaw = displayConfigPath.targetInfo.rotation;
                        monitorRaw.OrientationRawOriginal = displayConfigPath.targetInfo.rotation;
                        SetOutputTechnologySort(monitorRaw);
                    }

                    // Portrait correction: when the source rectangle is taller than wide,
                    // OrientationRaw steps one quarter turn and, for the ROTATE90 and ROTATE270
                    // inputs, width and height are swapped. For example 1080x1920 with IDENTITY
                    // becomes ROTATE90 and keeps its size, while 1080x1920 with ROTATE90 becomes
                    // ROTATE180 and is stored as 1920x1080.
                    if (monitorRaw.dcRealBounds.Height > monitorRaw.dcRealBounds.Width)
                    {
                        switch (monitorRaw.OrientationRaw)
                        {
                            case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY:
                                monitorRaw.OrientationRaw = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90;
                                break;
                            case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90:
                                monitorRaw.OrientationRaw = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180;
                                BFRectangleTools.SwapWidthAndHeight(ref monitorRaw.dcRealBounds);
                                break;
                            case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180:
                                monitorRaw.OrientationRaw = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270;
                                break;
                            case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270:
                                monitorRaw.OrientationRaw = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;
                                BFRectangleTools.SwapWidthAndHeight(ref monitorRaw.dcRealBounds);
                                break;
                        }
                    }
                    else if (monitorRaw.displayConfigPath.targetInfo.rotation == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90 || monitorRaw.displayConfigPath.targetInfo.rotation == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270)
                    {
                        BFRectangleTools.SwapWidthAndHeight(ref monitorRaw.dcRealBounds);
                    }

                    // Entries without both video card name and path are left out of both lists;
                    // the filtered list also requires an available target, so it is always a
                    // subset of the unfiltered one.
                    if (monitorRaw.vidCardName.Length > 0 && monitorRaw.vidCardDevicePath.Length > 0)
                    {
                        if (displayConfigPath.targetInfo.targetAvailable)
                        {
                            monitorsRawSortedFiltered.Add(monitorRaw);
                        }

                        monitorsRawSortedNotFiltered.Add(monitorRaw);
                    }
                }

                // No available target at all is treated as failure, because GetMonitors builds its
                // monitors from the filtered list.
                if (monitorsRawSortedFiltered.Count == 0)
                {
                    throw new Exception();
                }

                // Both lists use MonitorRaw's own ordering, and GetMonitors walks the filtered
                // list in that order, so Monitor ids follow it.
                monitorsRawSortedFiltered.Sort();

                monitorsRawSortedNotFiltered.Sort();

                result = BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
            }
            catch (Exception e)
            {
                // Outs are reset as on the unchanged path, but the Error result lets callers tell
                // the two apart.
                BFDebug.Log(reason, e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                result = BFMonitorEnumResultEnum.Error;

                monitorsRawSortedFiltered = null;
                monitorsRawSortedNotFiltered = null;
                displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
            }

            return result;
        }

        /// <summary>
        /// Produces the Monitor list plus the raw data the caller keeps for the next comparison.
        /// When classic enumeration is forced it uses EnumDisplayDevices only and returns empty
        /// path and mode arrays; otherwise it relies on GetMonitorsRaw and turns its entries into
        /// Monitor objects. rawDisplayMonitorsSerializedJSON is filled on every successful route,
        /// and debugCSV stays empty except for the one product id checked below.
        /// </summary>
        internal static BFMonitorEnumResultEnum GetMonitors(BFData bfData, string fromLastEnumDisplayConfigPathsSerialized, string fromLastEnumDisplayConfigModesSerialized, string fromLastEnumRawDisplayMonitorsSerialized, string reason, out List<Monitor> monitors, out DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out DISPLAYCONFIG_MODE_INFO[] displayConfigModes, out string rawDisplayMonitorsSerializedJSON, out string debugCSV)
        {
            var result = BFMonitorEnumResultEnum.NULL;

            try
            {
                // The environment switch selects the classic route before any DisplayConfig query
                // is made.
                if (BFEnvironment.IsClassicMonitorEnumerationForced())
                {
                    BFDebug.Log(reason + ": Using classic monitor enumeration", null, BFLogModeEnum.Warn);

                    List<RawDisplayMonitors.MonitorRaw> rawDisplayMonitorsClassic = RawDisplayMonitors.GetDisplayMonitorsRawStructsDONOTUSE();

                    monitors = new List<Monitor>();

                    // With checkDriverMode true the list starts empty, so SecondStageAsNeeded
                    // creates every monitor here and may mark one at the origin as primary.
                    SecondStageAsNeeded(bfData, monitors, rawDisplayMonitorsClassic, true);

                    displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                    displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                    // Serialized with the same SerializeToJson arguments as on the DisplayConfig
                    // route, so a stored string remains comparable if the switch changes between
                    // calls.
                    rawDisplayMonitorsSerializedJSON = rawDisplayMonitorsClassic.SerializeToJson(true, false);
                    debugCSV = "";

                    BFDebug.Log(reason + ": Classic monitor count " + monitors.Count.ToStringInvariant(), null, BFLogModeEnum.Warn);

                    // Classic change detection compares only the serialized raw monitor list, and
                    // case-insensitively, unlike the ordinal comparisons of the DisplayConfig
                    // route.
                    if (!fromLastEnumRawDisplayMonitorsSerialized.EqualsOrdinalIgnoreCase(rawDisplayMonitorsSerializedJSON))
                    {
                        result = BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
                    }
                    else
                    {
                        result = BFMonitorEnumResultEnum.Success_MonitorsNoChange;
                    }
                }
                else
                {
                    // The reason text is extended so log lines from the raw stage can be told
                    // apart from those of GetMonitors.
                    BFMonitorEnumResultEnum rawResult = GetMonitorsRaw(bfData, fromLastEnumDisplayConfigPathsSerialized, fromLastEnumDisplayConfigModesSerialized, reason + ": GetMonitorsRaw from GetMonitors", out List<MonitorRaw> monitorsRaw, out List<MonitorRaw> rawMonitorsNotFiltered, out displayConfigPaths, out displayConfigModes);

                    if (rawResult == BFMonitorEnumResultEnum.Error)
                    {
                        throw new Exception();
                    }

                    // The raw display monitor list is read even when DisplayConfig reported no
                    // change, because its serialization decides between the two results below and
                    // it later supplies work areas and DPI scales.
                    List<RawDisplayMonitors.MonitorRaw> rawDisplayMonitors = RawDisplayMonitors.GetDisplayMonitorsRawStructsDONOTUSE();
                    rawDisplayMonitorsSerializedJSON = rawDisplayMonitors.SerializeToJson(true, false);

                    // A data-expired answer from the raw stage is handled like an error.
                    if (rawResult == BFMonitorEnumResultEnum.DataExpired_NeedToClearAndTryAgain)
                    {
                        throw new Exception();
                    }

                    // DisplayConfig unchanged: if the raw monitor list also matches the previous
                    // copy, nothing changed; if it differs or no previous copy exists,
                    // DataExpired_NeedToClearAndTryAgain is returned with monitors null and empty
                    // arrays, while rawDisplayMonitorsSerializedJSON still carries the new
                    // serialization.
                    if (rawResult == BFMonitorEnumResultEnum.Success_MonitorsNoChange)
                    {
                        monitors = null;
                        displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                        displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                        debugCSV = "";

                        if (!string.IsNullOrWhiteSpace(fromLastEnumRawDisplayMonitorsSerialized) && fromLastEnumRawDisplayMonitorsSerialized.EqualsOrdinal(rawDisplayMonitorsSerializedJSON))
                        {
                            result = BFMonitorEnumResultEnum.Success_MonitorsNoChange;
                        }
                        else
                        {
                            result = BFMonitorEnumResultEnum.DataExpired_NeedToClearAndTryAgain;
                        }
                    }
                    else
                    {
                        // The CSV covers the unfiltered raw list and is built only for the product
                        // id compared here; every other product gets an empty string.
                        if (bfData.ProductID == BFProductID.DONOTUSE_BFCustomerTest_DONOTUSE)
                        {
                            debugCSV = GetMonitorsBuildDebugCSV(rawMonitorsNotFiltered);
                        }
                        else
                        {
                            debugCSV = "";
                        }

                        // These checks repeat what a successful raw stage guarantees; any failure
                        // ends as Error through the catch block.
                        if (monitorsRaw == null)
                        {
                            throw new Exception();
                        }

                        if (monitorsRaw.Count == 0)
                        {
                            throw new Exception();
                        }

                        if (rawMonitorsNotFiltered == null)
                        {
                            throw new Exception();
                        }

                        if (rawMonitorsNotFiltered.Count == 0)
                        {
                            throw new Exception();
                        }

                        foreach (RawDisplayMonitors.MonitorRaw rawDisplayMonitor in rawDisplayMonitors)
                        {
                            BFDebug.LogDetails("RawDisplayMonitor", rawDisplayMonitor.ToString());
                        }

                        // methodId numbers Monitor objects from 1 in creation order, and
                        // monitorDevicePathsDone keeps the lower-cased paths already handled so
                        // several DisplayConfig paths sharing a monitor device path produce a
                        // single Monitor.
                        uint methodId = 0;
                        HashSet<string> monitorDevicePathsDone = new HashSet<string>();

                        monitors = new List<Monitor>();

                        foreach (MonitorRaw filtered in monitorsRaw)
                        {
                            // Paths are lower-cased with the invariant culture, matching the
                            // case-insensitive comparisons in GetMonitorRawByDevicePath.
                            if (monitorDevicePathsDone.Contains(filtered.monitorDevicePath.ToLowerInvariant()))
                            {
                                continue;
                            }

                            monitorDevicePathsDone.Add(filtered.monitorDevicePath.ToLowerInvariant());

                            // The entry that builds the Monitor may differ from the filtered one
                            // that introduced the path, because GetMonitorRawByDevicePath prefers
                            // an entry whose active state agrees with its mode indices.
                            MonitorRaw item = GetMonitorRawByDevicePath(monitorsRaw, rawMonitorsNotFiltered, filtered.monitorDevicePath);

                            BFDebug.LogDetails("MonitorRawFiltered", $"{methodId.ToStringInvariant()} [{filtered.dcRealBounds.ToStringBF()}] {filtered.monitorUniqueId.ToStringBF()} {filtered.outputTechnologySort.ToString()} {filtered.monitorDevicePath}");
                            BFDebug.LogDetails("MonitorRawMatched", $"{methodId.ToStringInvariant()} [{item.dcRealBounds.ToStringBF()}] {item.monitorUniqueId.ToStringBF()} {item.outputTechnologySort.ToString()} {item.monitorDevicePath}");

                            // The constructor gets zero for both numeric ids; the method id is
                            // assigned through SetMethodId in either branch below.
                            Monitor m = new Monitor(bfData, item.monitorUniqueId, item, 0U, 0U, item.vidCardName, item.vidCardDevicePath, item.driverMode, BFMonitorAddSource.NewApi, item.monitorDevicePath, item.connectorInstance, item.sourceIdDC, item.sourceAdapterIdDC, item.sourceModeIdDC, item.sourceModeAdapterIdDC, item.targetModeIdDC, item.targetModeAdapterIdDC, item.idDC, item.adapterIdDC, item.displayConfigScaling);

                            // Active monitor: bounds and countedBounds come from the adjusted
                            // DisplayConfig rectangle, and the work area is looked up from the raw
                            // display monitors by those bounds, then copied into the original,
                            // counted and last work area fields.
                            if (item.isActive)
                            {
                                // Pre-increment gives the first Monitor id 1 and each following
                                // one the next number, active or not.
                                m.SetMethodId(++methodId, 0U);
                                m.SetDisplayConfigPath(item.displayConfigPath);
                                m.SetDpiScalingCurated(item.dpiScalingCurated);
                                m.SetSourceModeIdx(item.sourceModeIdx);
                                m.SetTargetModeIdx(item.targetModeIdx);
                                m.isPrimary = item.isPrimary;
                                m.isPrimaryRaw = item.isPrimary;
                                m.isActive = item.isActive;
                                m.monitorType = item.monitorType;
                                m.bounds = item.dcRealBounds;
                                m.countedBounds = item.dcRealBounds;
                                // GetWorkArea does not throw; if no raw monitor or Screen
                                // rectangle matches the bounds the work area is Empty.
                                m.workArea = GetWorkArea(m.bounds, rawDisplayMonitors);
                                m.workAreaOriginal = m.workArea;
                                m.workAreaCounted = m.workArea;
                                m.workAreaLast = m.workArea;

                                // Both interlaced scan-line orderings count as interlaced; the
                                // flag goes into VSyncFreq and also triggers the numerator halving
                                // below.
                                DisplayConfigScanLineOrderingEnum scanLineOrdering = item.targetModeInfo.targetMode.targetVideoSignalInfo.scanLineOrdering;
                                bool interlaced = scanLineOrdering == DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED || scanLineOrdering == DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_LOWERFIELDFIRST;

                                m.SetRefreshRate(new VSyncFreq(item.targetModeInfo.targetMode.targetVideoSignalInfo.vSyncFreq, interlaced));

                                // For interlaced modes the numerator of the VSyncFreq returned by
                                // GetRefreshRate is halved, e.g. 60000/1000 becomes 30000/1000,
                                // which is 30 Hz instead of 60.
                                if (interlaced)
                                {
                                    VSyncFreq refreshRate = m.GetRefreshRate();
                                    refreshRate.SetNumerator(refreshRate.GetNumerator() / 2);
                                }

                                // The nominal rate is built from the value GetRefreshRate returns
                                // at this point, after the interlace step.
                                m.SetNominalRefreshRate(new VSyncFreq(m.GetRefreshRate()));
                                m.SetDisplayConfigPath(item.displayConfigPath);
                                m.SetDpiScalingCurated(item.dpiScalingCurated);
                                m.SetSourceModeIdx(item.sourceModeIdx);
                                m.SetTargetModeIdx(item.targetModeIdx);
                                m.OrientationRaw = item.OrientationRaw;
                                m.OrientationRawOriginal = item.OrientationRawOriginal;
                                m.Orientation = BFMonitorOrientationEnum.Landscape;

                                // Orientation follows OrientationRaw after the portrait correction
                                // in GetMonitorsRaw: ROTATE90 is Portrait, ROTATE180
                                // LandscapeFlipped, ROTATE270 PortraitFlipped, and anything else
                                // stays Landscape.
                                switch (m.OrientationRaw)
                                {
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90:
                                        m.Orientation = BFMonitorOrientationEnum.Portrait;
                                        break;
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180:
                                        m.Orientation = BFMonitorOrientationEnum.LandscapeFlipped;
                                        break;
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270:
                                        m.Orientation = BFMonitorOrientationEnum.PortraitFlipped;
                                        break;
                                }

                                m.CheckRefreshRateAndSetFromModesIfNeeded();
                            }
                            else
                            {
                                // Inactive monitor: still numbered, but with empty bounds and work
                                // area and a placeholder 60/1 refresh rate instead of one read
                                // from the target mode.
                                m.SetMethodId(++methodId, 0U);
                                m.isActive = false;
                                m.isPrimary = false;
                                m.monitorType = item.monitorType;
                                m.bounds = Rectangle.Empty;
                                m.workArea = Rectangle.Empty;
                                m.SetRefreshRate(new VSyncFreq(60, 1, false));
                                m.SetNominalRefreshRate(new VSyncFreq(60, 1, false));
                                m.Orientation = BFMonitorOrientationEnum.Landscape;
                                m.SetDisplayConfigPath(item.displayConfigPath);
                                m.SetDpiScalingCurated(item.dpiScalingCurated);
                                m.SetSourceModeIdx(item.sourceModeIdx);
                                m.SetTargetModeIdx(item.targetModeIdx);
                                m.OrientationRaw = item.OrientationRaw;
                                m.OrientationRawOriginal = item.OrientationRawOriginal;
                                m.Orientation = BFMonitorOrientationEnum.Landscape;

                                switch (item.OrientationRaw)
                                {
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90:
                                        m.Orientation = BFMonitorOrientationEnum.Portrait;
                                        break;
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180:
                                        m.Orientation = BFMonitorOrientationEnum.LandscapeFlipped;
                                        break;
                                    case DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270:
                                        m.Orientation = BFMonitorOrientationEnum.PortraitFlipped;
                                        break;
                                }
                            }

                            monitors.Add(m);
                        }

                        // With checkDriverMode false, SecondStageAsNeeded only appends adapters
                        // that EnumDisplayDevices sees but no DisplayConfig monitor matches, and
                        // it skips adapters without display modes.
                        SecondStageAsNeeded(bfData, monitors, rawDisplayMonitors, false);

                        // DPI scales go only to active monitors, including any added by
                        // SecondStageAsNeeded, and only on an exact match between countedBounds
                        // and a raw monitor's bounds; if several raw monitors match, each is
                        // applied in turn and the last one stays.
                        foreach (Monitor monitor in monitors)
                        {
                            if (!monitor.isActive)
                            {
                                continue;
                            }

                            bool dpiScaleFound = false;

                            foreach (RawDisplayMonitors.MonitorRaw rawDisplayMonitor in rawDisplayMonitors)
                            {
                                if (rawDisplayMonitor.Bounds.Equals(monitor.countedBounds))
                                {
                                    dpiScaleFound = true;
                                    monitor.UpdateDPIScale(rawDisplayMonitor.DpiScale);
                                }
                            }

                            // A monitor with no matching rectangle keeps whatever DPI scale it
                            // already had; the miss is only logged.
                            if (!dpiScaleFound)
                            {
                                BFDebug.Log("GetMonitors:: No DPI scale found for " + monitor.ToStringBF(), null, BFLogModeEnum.Warn);
                            }
                        }

                        if (monitors.Count > 0)
                        {
                            result = BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
                        }
                        else
                        {
                            result = BFMonitorEnumResultEnum.Error;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure leaves monitors null and every string empty, so the caller receives
                // nothing from this attempt to store.
                BFDebug.Log(reason, e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                monitors = null;
                displayConfigPaths = new DISPLAYCONFIG_PATH_INFO[0];
                displayConfigModes = new DISPLAYCONFIG_MODE_INFO[0];
                rawDisplayMonitorsSerializedJSON = "";
                debugCSV = "";
                result = BFMonitorEnumResultEnum.Error;
            }

            return result;
        }

        /// <summary>
        /// Walks display adapters with EnumDisplayDevicesW and appends a ClassicApi Monitor for
        /// each adapter that has a monitor and no match in the list. checkDriverMode true is the
        /// classic route, where every qualifying adapter is accepted and one at the origin becomes
        /// primary; with false, adapters without display modes from GetDisplayModesOLD are skipped
        /// and added monitors are never primary.
        /// </summary>
        private static void SecondStageAsNeeded(BFData bfData, List<Monitor> monitors, List<RawDisplayMonitors.MonitorRaw> rawDisplayMonitors, bool checkDriverMode)
        {
            // Adapter indices are tried from 0 until the first failing call, capped at 1000
            // iterations; the inner monitor loop works the same way.
            for (uint displayDevicesIndex = 0; displayDevicesIndex < 1000U; displayDevicesIndex++)
            {
                // cb must hold the structure size before each EnumDisplayDevicesW call, so a fresh
                // structure is sized for every index.
                DISPLAY_DEVICEW displayDevice = new DISPLAY_DEVICEW();
                displayDevice.cb = Marshal.SizeOf(displayDevice);

                if (!BFNativeMethods.EnumDisplayDevicesW(IntPtr.Zero, displayDevicesIndex, ref displayDevice, EnumDisplayDevicesFlags.NULL))
                {
                    break;
                }

                List<DISPLAY_DEVICEW> displayMonitors = new List<DISPLAY_DEVICEW>();

                // EDD_GET_DEVICE_INTERFACE_NAME makes DeviceId hold the monitor's device interface
                // path, which the device-path comparisons below expect.
                for (uint displayMonitorsDevicesIndex = 0; displayMonitorsDevicesIndex < 1000U; displayMonitorsDevicesIndex++)
                {
                    DISPLAY_DEVICEW displayMonitor = new DISPLAY_DEVICEW();
                    displayMonitor.cb = Marshal.SizeOf(displayMonitor);

                    if (!BFNativeMethods.EnumDisplayDevicesW(displayDevice.DeviceName, displayMonitorsDevicesIndex, ref displayMonitor, EnumDisplayDevicesFlags.EDD_GET_DEVICE_INTERFACE_NAME))
                    {
                        break;
                    }

                    displayMonitors.Add(displayMonitor);
                }

                // An adapter with no monitor children gets one synthesized from a raw display
                // monitor with the same device name, marked attached to the desktop; with no such
                // raw monitor the adapter is skipped.
                if (displayMonitors.Count == 0)
                {
                    foreach (var item in rawDisplayMonitors)
                    {
                        if (item.DeviceName.EqualsOrdinalIgnoreCase(displayDevice.DeviceName))
                        {
                            displayMonitors.Add(new DISPLAY_DEVICEW(item.DeviceName, "", DISPLAY_DEVICE_StateFlags.DISPLAY_DEVICE_ATTACHED_TO_DESKTOP, "", ""));
                        }
                    }

                    if (displayMonitors.Count == 0)
                    {
                        continue;
                    }
                }

                // -1 asks for the current settings; if that fails, a zeroed structure gives a 0x0
                // rectangle at the origin, which leaves the added monitor inactive.
                DEVMODE_NOUNIONSW deviceMode = new DEVMODE_NOUNIONSW();
                deviceMode.dmSize = (ushort)Marshal.SizeOf(deviceMode);

                if (!BFNativeMethods.EnumDisplaySettingsW(displayDevice.DeviceName, -1, ref deviceMode))
                {
                    deviceMode = new DEVMODE_NOUNIONSW();
                }

                if (!checkDriverMode)
                {
                    List<DisplayModeDEPRECATED2> modes = Monitor.GetDisplayModesOLD(displayDevice.DeviceName, 0, 0, new VSyncFreq(0, 0, false));

                    if (modes == null || modes.Count == 0)
                    {
                        continue;
                    }
                }

                // An adapter counts as present if any monitor has its source name, has the first
                // child's DeviceId as device path, or, for monitors not added by the classic
                // route, has an interface path starting with the fragment the split helper takes
                // from the adapter DeviceId around the DISPLAY constant plus '#'. Only the first
                // child monitor is ever compared or used.
                bool isMissing = true;
                foreach (var monitor in monitors)
                {
                    if (displayDevice.DeviceName.Length > 0 && monitor.GetSourceName().EqualsOrdinalIgnoreCase(displayDevice.DeviceName))
                    {
                        isMissing = false;
                        break;
                    }
                    else if (displayMonitors[0].DeviceId.Length > 0 && monitor.monitorDevicePath.EqualsOrdinalIgnoreCase(displayMonitors[0].DeviceId))
                    {
                        isMissing = false;
                        break;
                    }
                    else if (monitor.AddSource != BFMonitorAddSource.ClassicApi && monitor.GetMonitorInterfacePath().StartsWithOrdinalIgnoreCase(displayDevice.DeviceId.StringSplitRemoveStartsWithCaseInsensitive(Win32Constants.DISPLAY + "#", "#", false)))
                    {
                        isMissing = false;
                        break;
                    }
                }

                // A new monitor gets the next method id after the highest present, e.g. ids 1, 2
                // and 3 give 4, so the numbering from GetMonitors continues.
                if (isMissing)
                {
                    uint newMethodId = 0;

                    foreach (var item in monitors)
                    {
                        if (item.GetMethodId() > newMethodId)
                        {
                            newMethodId = item.GetMethodId();
                        }
                    }

                    // The unique id is generated from the first child's DeviceId alone, and the
                    // monitor has no MonitorRaw and only default DisplayConfig ids.
                    Monitor monitor = new Monitor(bfData, BFMonitorUniqueIdNEW.genMUID(bfData, displayMonitors[0].DeviceId), (MonitorRaw)null, newMethodId + 1U, 0U, displayDevice.DeviceString, "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.ClassicApi, displayMonitors[0].DeviceId, 0U, new ID(), new LUID(), new ID(), new LUID(), new ID(), new LUID(), new ID(), new LUID(), DisplayConfigScalingEnum.NULL);
                    // Bounds come from the DEVMODE position and size; the monitor is active only
                    // when attached to the desktop with a non-empty rectangle.
                    monitor.bounds = new Rectangle(deviceMode.dmPosition.X, deviceMode.dmPosition.Y, deviceMode.dmPelsWidth, deviceMode.dmPelsHeight);
                    monitor.countedBounds = monitor.bounds;
                    monitor.isActive = displayDevice.StateFlags.HasFlag(DISPLAY_DEVICE_StateFlags.DISPLAY_DEVICE_ATTACHED_TO_DESKTOP) && monitor.bounds.Width > 0 && monitor.bounds.Height > 0;
                    monitor.SetRefreshRate(new VSyncFreq(deviceMode.GetRefreshRate()));
                    monitor.SetNominalRefreshRate(new VSyncFreq(monitor.GetRefreshRate()));
                    monitor.isPrimary = checkDriverMode && monitor.bounds.X == 0 && monitor.bounds.Y == 0;
                    monitor.Orientation = BFMonitorOrientationEnum.Landscape;
                    // Defaults before refinement: work area equals the bounds and DPI scale is 1;
                    // attached monitors then take work area and scale from the first raw monitor
                    // with exactly the same bounds.
                    monitor.workArea = monitor.bounds;
                    monitor.UpdateDPIScale(1);

                    if (displayDevice.StateFlags.HasFlag(DISPLAY_DEVICE_StateFlags.DISPLAY_DEVICE_ATTACHED_TO_DESKTOP))
                    {
                        foreach (var item in rawDisplayMonitors)
                        {
                            if (item.Bounds.Equals(monitor.bounds))
                            {
                                monitor.workArea = item.Workarea;
                                monitor.UpdateDPIScale(item.DpiScale);
                                break;
                            }
                        }
                    }

                    // Records the adapter device name that the source-name check above compares
                    // against.
                    monitor.vidCardDeviceName = displayDevice.DeviceName;
                    monitors.Add(monitor);
                }
            }
        }

        /// <summary>
        /// Picks the MonitorRaw for a device path in four passes, comparing paths
        /// case-insensitively: a consistent entry in the filtered list, then one in the unfiltered
        /// list, then any filtered match, then any unfiltered match. Consistent means active with
        /// both mode indices below 9999, or inactive with both above 9999; an active entry with one
        /// index above the limit is reached only by the later passes. Throws when no pass matches,
        /// though from GetMonitors the third pass at least finds the filtered entry that supplied
        /// the path.
        /// </summary>
        private static MonitorRaw GetMonitorRawByDevicePath(List<MonitorRaw> monitorsRawFiltered, List<MonitorRaw> monitorsRawNotFiltered, string monitorDevicePath)
        {
            foreach (var item in monitorsRawFiltered)
            {
                if (item.monitorDevicePath.EqualsOrdinalIgnoreCase(monitorDevicePath))
                {
                    if (item.isActive && item.sourceModeIdx < 9999U && item.targetModeIdx < 9999U)
                    {
                        return item;
                    }

                    if (!item.isActive && item.sourceModeIdx > 9999U && item.targetModeIdx > 9999U)
                    {
                        return item;
                    }
                }
            }

            foreach (var item in monitorsRawNotFiltered)
            {
                if (item.monitorDevicePath.EqualsOrdinalIgnoreCase(monitorDevicePath))
                {
                    if (item.isActive && item.sourceModeIdx < 9999U && item.targetModeIdx < 9999U)
                    {
                        return item;
                    }

                    if (!item.isActive && item.sourceModeIdx > 9999U && item.targetModeIdx > 9999U)
                    {
                        return item;
                    }
                }
            }

            foreach (var item in monitorsRawFiltered)
            {
                if (item.monitorDevicePath.EqualsOrdinalIgnoreCase(monitorDevicePath))
                {
                    return item;
                }
            }

            foreach (var item in monitorsRawNotFiltered)
            {
                if (item.monitorDevicePath.EqualsOrdinalIgnoreCase(monitorDevicePath))
                {
                    return item;
                }
            }

            throw new Exception("DisplayConfig monitor Id missing: " + monitorDevicePath);
        }

        /// <summary>
        /// Writes one CSV row per MonitorRaw with 19 columns whose header order matches the
        /// AddValue calls below, so a column added to one must be added at the same position in the
        /// other. Returns an empty string, after logging, when the list is null or writing fails.
        /// </summary>
        [Throw.BFCatch]
        private static string GetMonitorsBuildDebugCSV(List<MonitorRaw> monitorsFORLOGGINGONLY)
        {
            try
            {
                if (monitorsFORLOGGINGONLY == null)
                {
                    throw new Exception();
                }

                BFFileWriter b = new BFFileWriter(BFFileWriter.BFCSVEnum.Standard, new string[] { "active", "primary", "sourceIdDC", "sourceAdapterIdDC", "sourceModeIdx", "sourceModeStatusFlags", "targetIdDC", "targetAdapterIdDC", "targetModeIdx", "targetModeStatusFlags", "targetAvailable", "connectorInstance", "outputTechnology", "outputTechnologySort", "dcRealBounds", "vidCardName", "vidCardDevicePath", "monitorUniqueId", "monitorDevicePath" }, "");

                foreach (MonitorRaw item in monitorsFORLOGGINGONLY)
                {
                    if (item.isActive)
                    {
                        b.AddValue("Active");
                    }
                    else
                    {
                        b.AddValue("Inactive");
                    }

                    if (item.isPrimary)
                    {
                        b.AddValue("1 Primary");
                    }
                    else
                    {
                        b.AddValue("0 Not Primary");
                    }

                    b.AddValue(item.displayConfigPath.sourceInfo.id.ToString());
                    b.AddValue(item.displayConfigPath.sourceInfo.adapterId.ToString());
                    b.AddValue(item.displayConfigPath.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx.ToStringInvariant());
                    b.AddValue(item.displayConfigPath.sourceInfo.statusFlags.ToString());

                    b.AddValue(item.displayConfigPath.targetInfo.id.ToString());
                    b.AddValue(item.displayConfigPath.targetInfo.adapterId.ToString());
                    b.AddValue(item.displayConfigPath.targetInfo.targetModeInfo.Union1_ModeInfoIdx.ToStringInvariant());
                    b.AddValue(item.displayConfigPath.targetInfo.statusFlags.ToString());

                    if (item.displayConfigPath.targetInfo.targetAvailable)
                    {
                        b.AddValue("Available");
                    }
                    else
                    {
                        b.AddValue("Not Available");
                    }

                    b.AddValue(item.connectorInstance.ToStringInvariant());

                    // Output technology columns show the numeric value and the enum name side by
                    // side, so a number without a name stays readable.
                    b.AddValue(((uint)item.displayConfigPath.targetInfo.outputTechnology).ToString() + " or " + item.displayConfigPath.targetInfo.outputTechnology.ToString());

                    b.AddValue(((uint)item.outputTechnologySort).ToString() + " or " + item.outputTechnologySort.ToString());

                    b.AddValue(item.dcRealBounds.ToStringBF());
                    b.AddValue(item.vidCardName);
                    b.AddValue(item.vidCardDevicePath);
                    b.AddValue(item.monitorUniqueId.ToStringBF());
                    b.AddValue(item.monitorDevicePath);

                    b.NextRow();
                }

                return b.GetText();
            }
            catch (Exception e)
            {
                BFDebug.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                return "";
            }
        }

        /// <summary>
        /// Finds the work area for a bounds rectangle: an exact match among the raw display
        /// monitors first, then a match against each raw monitor's NormalizedBF bounds, then
        /// GetWorkAreaFallbackIfNeeded. Empty bounds return Empty with no lookup; the throw at the
        /// end only routes to the fallback through the catch.
        /// </summary>
        [Throw.BFCatch]
        private static Rectangle GetWorkArea(Rectangle bounds, List<RawDisplayMonitors.MonitorRaw> rawDisplayMonitors)
        {
            try
            {
                if (bounds == Rectangle.Empty)
                    return Rectangle.Empty;

                foreach (RawDisplayMonitors.MonitorRaw item in rawDisplayMonitors)
                {
                    if (item.Bounds == bounds)
                    {
                        return item.Workarea;
                    }
                }

                foreach (RawDisplayMonitors.MonitorRaw item in rawDisplayMonitors)
                {
                    if (item.Bounds.NormalizedBF() == bounds)
                    {
                        return item.Workarea;
                    }
                }

                throw new Exception();
            }
            catch (Exception e)
            {
                BFDebug.Log("failed to get workArea for " + bounds.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                return GetWorkAreaFallbackIfNeeded(bounds);
            }
        }

        /// <summary>
        /// Last resort that searches Windows Forms Screen.AllScreens for identical bounds and
        /// returns that screen's WorkingArea, or Empty, after logging, when nothing matches.
        /// </summary>
        [Throw.BFCatch]
        private static Rectangle GetWorkAreaFallbackIfNeeded(Rectangle bounds)
        {
            try
            {
                if (bounds == Rectangle.Empty)
                {
                    return Rectangle.Empty;
                }

                foreach (System.Windows.Forms.Screen item in System.Windows.Forms.Screen.AllScreens)
                {
                    if (item.Bounds == bounds)
                    {
                        return item.WorkingArea;
                    }
                }

                throw new Exception();
            }
            catch (Exception e)
            {
                BFDebug.Log("GetWorkAreaFallbackIfNeeded failed for " + bounds.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Maps the path's output technology one-to-one onto BFMonitorOutputTechnologySortEnum;
        /// each listed case has a same-named counterpart except HD15, which becomes VGA. Any other
        /// value throws, which in GetMonitorsRaw fails the whole enumeration.
        /// </summary>
        private static void SetOutputTechnologySort(MonitorRaw monitorRaw)
        {
            switch (monitorRaw.displayConfigPath.targetInfo.outputTechnology)
            {
                case DisplayConfigOutputTechnologyEnum.HD15:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.VGA;
                    break;
                case DisplayConfigOutputTechnologyEnum.Other:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.Other;
                    break;
                case DisplayConfigOutputTechnologyEnum.SVideo:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.SVideo;
                    break;
                case DisplayConfigOutputTechnologyEnum.CompositeVideo:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.CompositeVideo;
                    break;
                case DisplayConfigOutputTechnologyEnum.ComponentVideo:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.ComponentVideo;
                    break;
                case DisplayConfigOutputTechnologyEnum.SDTVDongle:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.SDTVDongle;
                    break;
                case DisplayConfigOutputTechnologyEnum.Miracast:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.Miracast;
                    break;
                case DisplayConfigOutputTechnologyEnum.DVI:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.DVI;
                    break;
                case DisplayConfigOutputTechnologyEnum.HDMI:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.HDMI;
                    break;
                case DisplayConfigOutputTechnologyEnum.LVDS:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.LVDS;
                    break;
                case DisplayConfigOutputTechnologyEnum.DJPN:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.DJPN;
                    break;
                case DisplayConfigOutputTechnologyEnum.SDI:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.SDI;
                    break;
                case DisplayConfigOutputTechnologyEnum.DisplayPortExternal:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.DisplayPortExternal;
                    break;
                case DisplayConfigOutputTechnologyEnum.DisplayPortEmbedded:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.DisplayPortEmbedded;
                    break;
                case DisplayConfigOutputTechnologyEnum.UDIExternal:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.UDIExternal;
                    break;
                case DisplayConfigOutputTechnologyEnum.UDIEmbedded:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.UDIEmbedded;
                    break;
                case DisplayConfigOutputTechnologyEnum.DisplayPortUsbTunnel:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.DisplayPortUsbTunnel;
                    break;
                case DisplayConfigOutputTechnologyEnum.Internal:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.Internal;
                    break;
                case DisplayConfigOutputTechnologyEnum.IndirectWired:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.IndirectWired;
                    break;
                case DisplayConfigOutputTechnologyEnum.IndirectVirtual:
                    monitorRaw.outputTechnologySort = BFMonitorOutputTechnologySortEnum.IndirectVirtual;
                    break;
                default:
                    throw new Exception("OutputTechnology value not supported: " + monitorRaw.displayConfigPath.targetInfo.outputTechnology.ToString());
            }
        }

        /// <summary>
        /// Resolves monitor device path, connector instance, driver mode and unique id for one
        /// path. Returns true only when a device path was found and the registry EDID was read and
        /// parsed; the false cases still supply a synthesized or kept path and a unique id built
        /// from whatever names and EDID identifiers are at hand.
        /// </summary>
        private static bool GetMonitorInfoFromTargetInfo(BFData bfData, DISPLAYCONFIG_PATH_INFO path, out string monitorDevicePath, out BFMonitorDriverModeEnum driverMode, out uint connectorInstance, out BFMonitorUniqueIdNEW monitorUniqueId)
        {
            // Assigned before the try so the catch block can tell whether a path had been found.
            monitorDevicePath = "";

            try
            {
                DISPLAYCONFIG_TARGET_DEVICE_NAME targetDeviceName = default;

                // header.size is the marshalled structure size and adapterId plus id select the
                // target; every DisplayConfigGetDeviceInfo request in this class is set up this
                // way.
                targetDeviceName.header.size = (uint)Marshal.SizeOf(targetDeviceName);
                targetDeviceName.header.adapterId = path.targetInfo.adapterId;
                targetDeviceName.header.id = path.targetInfo.id;
                targetDeviceName.header.type = DisplayConfigGetDeviceInfoFlagsEnum.DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME;

                ThrowException(DisplayConfigGetDeviceInfo(ref targetDeviceName), "", "");

                connectorInstance = targetDeviceName.connectorInstance;

                // Trimmed so an all-blank path counts as missing.
                monitorDevicePath = targetDeviceName.monitorDevicePath.Trim();

                // Second source for the path: for an active path with an available target, the
                // monitors under the source's GDI device name are enumerated and the first
                // DeviceId starting with DISPLAY_DEVICES is taken.
                if (monitorDevicePath.Length == 0 && path.targetInfo.targetAvailable && path.flags.HasFlag(DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE))
                {
                    DISPLAYCONFIG_SOURCE_DEVICE_NAME sourceDeviceName = default;

                    sourceDeviceName.header.size = (uint)Marshal.SizeOf(sourceDeviceName);
                    sourceDeviceName.header.adapterId = path.sourceInfo.adapterId;
                    sourceDeviceName.header.id = path.sourceInfo.id;
                    sourceDeviceName.header.type = DisplayConfigGetDeviceInfoFlagsEnum.DISPLAYCONFIG_DEVICE_INFO_GET_SOURCE_NAME;

                    // A failure here ends in the catch block, which then builds the synthetic path
                    // because none has been found yet.
                    ThrowException(DisplayConfigGetDeviceInfo(ref sourceDeviceName), "DisplayConfigGetDeviceInfo failed for " + sourceDeviceName.header.adapterId.ToStringSimple() + "&" + sourceDeviceName.header.id.ToStringSimple() + " " + sourceDeviceName.header.type.ToString(), "");

                    sourceDeviceName.viewGdiDeviceName = sourceDeviceName.viewGdiDeviceName.Trim();

                    for (uint displayMonitorsDevicesIndex = 0; displayMonitorsDevicesIndex < 1000U; displayMonitorsDevicesIndex++)
                    {
                        DISPLAY_DEVICEW displayMonitor = default;
                        displayMonitor.cb = Marshal.SizeOf(displayMonitor);

                        if (!BFNativeMethods.EnumDisplayDevicesW(sourceDeviceName.viewGdiDeviceName, displayMonitorsDevicesIndex, ref displayMonitor, EnumDisplayDevicesFlags.EDD_GET_DEVICE_INTERFACE_NAME))
                        {
                            break;
                        }

                        // Only DeviceIds beginning with DISPLAY_DEVICES are taken, the same prefix
                        // ReadByteArrayFromCurrentControlSetByPathGetParts requires before reading
                        // the registry.
                        if (displayMonitor.DeviceId.Length > 0 && displayMonitor.DeviceId.StartsWithOrdinalIgnoreCase(Win32Constants.DISPLAY_DEVICES))
                        {
                            monitorDevicePath = displayMonitor.DeviceId;

                            BFDebug.Log($"Monitor device path taken from {sourceDeviceName.viewGdiDeviceName} for target {path.targetInfo.id.ToString()} / {path.targetInfo.adapterId.ToString()}, source {path.sourceInfo.id.ToString()} / {path.sourceInfo.adapterId.ToString()}: {monitorDevicePath}", null, BFLogModeEnum.Warn);
                            break;
                        }
                    }
                }

                // No path from either source: a synthetic one from adapter id and target id joined
                // by '&' is used, and the unique id takes the target's friendly name and EDID ids
                // with zero year, week and size.
                if (monitorDevicePath.Length == 0)
                {
                    driverMode = BFMonitorDriverModeEnum.NULL;
                    monitorDevicePath = Win32Constants.DISPLAY + "#" + path.targetInfo.adapterId.ToStringSimple() + '&' + path.targetInfo.id.ToStringSimple();
                    monitorUniqueId = BFMonitorUniqueIdNEW.genMUID(bfData, 1U, targetDeviceName.monitorFriendlyDeviceName, "", targetDeviceName.edidManufactureId.ToStringWindowsRegistrySafe(), targetDeviceName.edidProductCodeId.ToStringWindowsRegistrySafe(), 0U, 0U, 0M, monitorDevicePath);
                    return false;
                }

                // Driver or EDID lookup failed: the unique id is built from the friendly name, or
                // the DriverDesc name when that is blank, plus the EDID ids reported by
                // DisplayConfig.
                if (!GetMonitorInfoGetDriver(monitorDevicePath, out driverMode, out EDIDParsed edidParsed, out byte[] edidRaw, out string monitorNameAlternate) || edidParsed == null || edidRaw == null)
                {
                    driverMode = BFMonitorDriverModeEnum.NULL;

                    string value = targetDeviceName.monitorFriendlyDeviceName.Trim();

                    if (value.Length == 0)
                    {
                        value = monitorNameAlternate;
                    }

                    monitorUniqueId = BFMonitorUniqueIdNEW.genMUID(bfData, 1U, value, "", targetDeviceName.edidManufactureId.ToStringWindowsRegistrySafe(), targetDeviceName.edidProductCodeId.ToStringWindowsRegistrySafe(), 0U, 0U, 0M, monitorDevicePath);
                    return false;
                }

                string friendlyName = targetDeviceName.monitorFriendlyDeviceName.Trim();

                if (friendlyName.Length == 0)
                {
                    friendlyName = monitorNameAlternate;
                }

                // Each EDID field is read in its own try, so one unreadable field leaves only that
                // value at its empty or zero default while the others still feed the unique id.
                string serialNumber = "";
                try
                {
                    serialNumber = edidParsed.SerialNumber.ToStringInvariant();
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID serial number not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                string manufacturerId = "";
                try
                {
                    manufacturerId = BFConvert.ToStringBF(edidParsed.GetManufacturerId());
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID manufacturer id not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                string productCode = "";
                try
                {
                    productCode = edidParsed.GetProductCode().ToStringInvariant();
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID product code not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                uint manufactureYear = 0;
                try
                {
                    manufactureYear = BFConvert.ToUInt32(edidParsed.ManufactureYear);
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID manufacture year not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                uint manufactureWeek = 0;
                try
                {
                    manufactureWeek = BFConvert.ToUInt32(edidParsed.ManufactureWeek);
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID manufacture week not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                decimal screenSize = 0M;
                try
                {
                    screenSize = BFConvert.ToDecimal(edidParsed.GetScreenSize().GetDiagonal());
                }
                catch (Exception e)
                {
                    BFDebug.Log("EDID screen size not readable: " + edidRaw?.ToStringBF(), e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                }

                // All gathered values go into genMUID together with the device path.
                monitorUniqueId = BFMonitorUniqueIdNEW.genMUID(bfData, 1U, friendlyName, serialNumber, manufacturerId, productCode, manufactureYear, manufactureWeek, screenSize, monitorDevicePath);

                return true;
            }
            catch (Exception e)
            {
                // On failure the path is either synthesized as above or kept with an 'Error#'
                // prefix, and the unique id is generated from that path alone.
                BFDebug.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail);

                if (monitorDevicePath.Length == 0)
                {
                    monitorDevicePath = Win32Constants.DISPLAY + "#" + path.targetInfo.adapterId.ToStringSimple() + '&' + path.targetInfo.id.ToStringSimple();
                }
                else
                {
                    monitorDevicePath = "Error#" + monitorDevicePath;
                }

                monitorUniqueId = BFMonitorUniqueIdNEW.genMUID(bfData, monitorDevicePath);
                connectorInstance = 0;
                driverMode = BFMonitorDriverModeEnum.NULL;
                return false;
            }
        }

        /// <summary>
        /// Reads the raw EDID bytes from the device's registry key under Device Parameters and
        /// parses them, then reads DriverDesc for the alternate name and driver mode. An EDID
        /// failure only logs and leaves both EDID outs null while still returning true, so callers
        /// must check them; false comes only from an exception outside the EDID block.
        /// </summary>
        [Throw.BFCatch]
        private static bool GetMonitorInfoGetDriver(string monitorDevicePath, out BFMonitorDriverModeEnum driverMode, out EDIDParsed edidParsed, out byte[] edidRaw, out string monitorNameAlternate)
        {
            try
            {
                try
                {
                    // Any exception from reading or parsing lands in the inner catch, so a monitor
                    // without usable EDID does not stop the driver lookup.
                    edidRaw = ReadByteArrayFromCurrentControlSetByPath(monitorDevicePath, "\\Device Parameters", "EDID");
                    edidParsed = new EDIDParsed(edidRaw);
                }
                catch (Exception e)
                {
                    BFDebug.Log("Unsupported Monitor " + e.ToStringWithDataBF(false, true, true) + " " + monitorDevicePath, null, BFLogModeEnum.Fail, BFLogLevelEnum.L2_Detailed);

                    edidRaw = null;
                    edidParsed = null;
                }

                // DriverDesc is read even when the EDID failed, so driver mode and alternate name
                // still reach the caller.
                monitorNameAlternate = GetMonitorDriverKeyByPath(monitorDevicePath, "", "DriverDesc", out driverMode);

                return true;
            }
            catch (Exception e)
            {
                BFDebug.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                driverMode = BFMonitorDriverModeEnum.NULL;
                edidParsed = null;
                edidRaw = null;
                monitorNameAlternate = "";
            }

            return false;
        }

        /// <summary>
        /// Asks DisplayConfig for the adapter device path of a target and reads the adapter's
        /// DriverDesc as its name. An empty adapter path returns false with an empty name and NULL
        /// driver mode, as does any exception.
        /// </summary>
        private static bool GetVideoCardInfo(DISPLAYCONFIG_PATH_TARGET_INFO targetInfo, out string videoCardDevicePath, out string videoCardName, out BFMonitorDriverModeEnum videoCardDriverMode)
        {
            try
            {
                DISPLAYCONFIG_ADAPTER_NAME videoCardDeviceName = default;

                videoCardDeviceName.header.size = (uint)Marshal.SizeOf(videoCardDeviceName);
                videoCardDeviceName.header.adapterId = targetInfo.adapterId;
                videoCardDeviceName.header.id = targetInfo.id;
                videoCardDeviceName.header.type = DisplayConfigGetDeviceInfoFlagsEnum.DISPLAYCONFIG_DEVICE_INFO_GET_ADAPTER_NAME;

                ThrowException(DisplayConfigGetDeviceInfo(ref videoCardDeviceName), "", "");
                // Trimmed so a blank adapter path is treated as missing.
                videoCardDevicePath = videoCardDeviceName.adapterDevicePath.Trim();

                if (videoCardDevicePath.Length == 0)
                {
                    videoCardName = "";
                    videoCardDriverMode = BFMonitorDriverModeEnum.NULL;
                    return false;
                }

                videoCardName = GetMonitorDriverKeyByPath(videoCardDevicePath, "", "DriverDesc", out videoCardDriverMode);

                return true;
            }
            catch (Exception e)
            {
                BFDebug.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail);
                videoCardDevicePath = "";
                videoCardName = "";
                videoCardDriverMode = BFMonitorDriverModeEnum.NULL;
                return false;
            }
        }

        /// <summary>
        /// Reads a string value from the device's key under HKLM SYSTEM\CurrentControlSet\Enum,
        /// built from the path's prefix and its second and third '#'-separated parts plus subKey.
        /// The driver mode comes from how the value starts: the OEM constant, the built-in
        /// constant, or 'Driver Redirector'; anything else is NULL. An unparsable path returns an
        /// empty string with NULL mode.
        /// </summary>
        [Throw.BFCatch]
        internal static string GetMonitorDriverKeyByPath(string devicePath, string subKey, string valueName, out BFMonitorDriverModeEnum driverMode)
        {
            if (!ReadByteArrayFromCurrentControlSetByPathGetParts(devicePath, out string prefix, out string[] parts))
            {
                driverMode = BFMonitorDriverModeEnum.NULL;
                return "";
            }

            string value = ReadFromCurrentControlSet.ReadValueString(BFRegistryHiveEnum.HKEY_LOCAL_MACHINE, $"SYSTEM\\CurrentControlSet\\Enum\\{prefix.StringSplitRemoveStartsWithCaseInsensitive(Win32Constants.DISPLAY_DEVICES, "", false)}\\{parts[1]}\\{parts[2]}{subKey}", valueName, true).Trim();

            if (value.StartsWithOrdinalIgnoreCase(Win32Constants.DISPLAY_DRIVER_WINDOWS_OEM))
            {
                driverMode = BFMonitorDriverModeEnum.OEM;
            }
            else if (value.StartsWithOrdinalIgnoreCase(Win32Constants.DISPLAY_DRIVER_WINDOWS_BUILTIN))
            {
                driverMode = BFMonitorDriverModeEnum.Builtin;
            }
            else if (value.StartsWithOrdinalIgnoreCase("Driver Redirector"))
            {
                driverMode = BFMonitorDriverModeEnum.VirtualDisplayAdapter;
            }
            else
            {
                driverMode = BFMonitorDriverModeEnum.NULL;
            }

            // When ';%SystemRoot%' appears after the first character, the result starts right
            // after the semicolon, e.g. 'Name;%SystemRoot%\x' gives '%SystemRoot%\x'; at position
            // 0 or when absent, the whole trimmed value is returned.
            int index = value.IndexOfOrdinalIgnoreCase(";%SystemRoot%", 0);

            if (index <= 0)
            {
                return value.Trim();
            }

            return value.SubstringSafe(index + 1, value.Length - index - 1).Trim();
        }

        /// <summary>
        /// Same key layout as GetMonitorDriverKeyByPath but reads a byte array; an unparsable path
        /// yields an empty array, which EDIDParsed then receives in GetMonitorInfoGetDriver.
        /// </summary>
        [Throw.BFCatch]
        internal static byte[] ReadByteArrayFromCurrentControlSetByPath(string devicePath, string subKey, string valueName)
        {
            if (!ReadByteArrayFromCurrentControlSetByPathGetParts(devicePath, out string prefix, out string[] parts))
            {
                return new byte[0];
            }

            return ReadFromCurrentControlSet.ReadValueByteArray(BFRegistryHiveEnum.HKEY_LOCAL_MACHINE, $"SYSTEM\\CurrentControlSet\\Enum\\{prefix}\\{parts[1]}\\{parts[2]}{subKey}", valueName, true);
        }

        /// <summary>
        /// Splits a device path on '#' and requires it to start with DISPLAY_DEVICES, give at least
        /// four parts, and leave a non-empty prefix once DISPLAY_DEVICES is removed from the first
        /// part. On any failure it logs, clears both outs and returns false, so callers index
        /// parts[1] and parts[2] only after a true result.
        /// </summary>
        [Throw.BFCatch]
        private static bool ReadByteArrayFromCurrentControlSetByPathGetParts(string devicePath, out string prefix, out string[] parts)
        {
            if (!devicePath.StartsWithOrdinalIgnoreCase(Win32Constants.DISPLAY_DEVICES))
            {
                BFDebug.Log("Unexpected device path prefix: " + devicePath, null, BFLogModeEnum.Fail);
                prefix = "";
                parts = new string[0];
                return false;
            }

            parts = devicePath.SplitOrdinalIgnoreCase("#", true, true, 0, null);

            // Fewer than four parts cannot supply the parts[1] and parts[2] the registry key
            // needs, so the path is rejected.
            if (parts.Length < 4)
            {
                BFDebug.Log("Unexpected device path format: " + devicePath, null, BFLogModeEnum.Fail);
                prefix = "";
                parts = new string[0];
                return false;
            }

            // Example: if the split gives four parts whose first is DISPLAY_DEVICES followed by
            // MON, then '7', '9' and a last part, prefix is MON and
            // ReadByteArrayFromCurrentControlSetByPath reads Enum\MON\7\9 plus subKey.
            prefix = parts[0].RemoveFromStart(Win32Constants.DISPLAY_DEVICES);

            if (prefix.Length != 0)
            {
                return true;
            }

            BFDebug.Log("Empty device path prefix: " + devicePath, null, BFLogModeEnum.Fail);
            prefix = "";
            parts = new string[0];
            return false;
        }
    }
}
