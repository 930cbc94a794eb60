/*
 * Keeps the enumerated display monitors for one key and hands out filtered, split and sorted views
 * of them. The private constructor runs UpdateMonitorsUITHREADONLY_NOLOCKS. Its worker asks
 * RIrG.QIro.GetMonitorsUITHREADONLY for monitors and stores the display configuration as arrays
 * and JSON under displayConfigLock. It then swaps Monitors under monitorsLock and empties
 * MonitorsCache under cacheLock. The instance lookups go through GetMonitorsTHROWS, which builds
 * one array for each combination of its five mode enums and caches it under a string key until the
 * next successful enumeration. The GetMonitor overloads pick one monitor from such an array by
 * point, rectangle, ID, window, taskbar or primary flag, and GetNoMatchMonitor decides what a miss
 * returns.
 */
using ElvoRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;
namespace aIvs
{
    public partial class pIvf
    {
        /// <summary>
        /// Required: the constructor throws when it is null. Its WIfr() is called before each
        /// enumeration, and its QIBz() decides whether split handling runs at all.
        /// </summary>
        private readonly zIfU.BFData owner;
        /// <summary>
        /// Set once in the constructor. It is prefixed to the reason passed to
        /// GetMonitorsUITHREADONLY and builds the MonitorSplits_ settings name used during split
        /// handling.
        /// </summary>
        private readonly string keyName = "";
        /// <summary>
        /// Monitor IDs, compared with YIg3(), that SortByRectForced places first and in this order
        /// for SortByBounds queries. It is public and read without a lock. Changing it does not
        /// clear MonitorsCache, so arrays already cached for SortByBounds keep the old order until
        /// the next successful enumeration.
        /// </summary>
        public List<int> MonitorOrder = new List<int>();
        /// <summary>
        /// Overwritten through the last out parameter of every GetMonitorsUITHREADONLY call,
        /// including calls whose result is then discarded as empty, unchanged or expired.
        /// </summary>
        public string LastMonitorsInfo = "";
        /// <summary>
        /// Guards MonitorsCache. GetMonitorsWorkerTHROWS takes it while already holding
        /// monitorsLock, so any code that needs both has to take monitorsLock first to keep the
        /// same order.
        /// </summary>
        internal readonly UIiP.GIiG cacheLock = new UIiP.GIiG("aIvs.pIvf.NIrB_gmgl", FS5.cSh.OSi(1000m), false, true);
        /// <summary>
        /// Maps the SortModeApplied key to the finished array for that mode combination. Cached
        /// arrays and their monitor objects go to callers as they are. The whole map is emptied
        /// after each successful enumeration and in the server case.
        /// </summary>
        private readonly Dictionary<string, hIgO.fIgK[]> monitorsCache = new Dictionary<string, hIgO.fIgK[]>();
        /// <summary>
        /// Guards the swap of Monitors and MonitorSplits in the worker and their reads in ToString
        /// and GetMonitorsWorkerTHROWS.
        /// </summary>
        internal readonly UIiP.GIiG monitorsLock = new UIiP.GIiG("aIvs.pIvf.sIrO_gms0", FS5.cSh.OSi(1000m), false, true);
        /// <summary>
        /// The latest enumerated list, sorted by the monitor type's own comparison. An empty
        /// enumeration result is rejected before it is assigned, so after a successful update this
        /// list has entries.
        /// </summary>
        private List<hIgO.fIgK> monitors = new List<hIgO.fIgK>();
        /// <summary>
        /// Split definitions read from the registry during the last successful enumeration. It is
        /// null before that and after the server case.
        /// </summary>
        private List<BFMonitorEnumSplitBase> monitorSplits = null;
        /// <summary>
        /// Guards Paths, Modes and the four JSON strings, which the worker reads and rewrites as
        /// one step.
        /// </summary>
        internal readonly UIiP.GIiG displayConfigLock = new UIiP.GIiG("aIvs.pIvf.wIrh_gmdU", FS5.cSh.OSi(1000m), false, true);
        /// <summary>
        /// The display configuration paths from the last successful enumeration. A forced or
        /// initial refresh resets them to empty before enumerating.
        /// </summary>
        private DISPLAYCONFIG_PATH_INFO[] paths = new DISPLAYCONFIG_PATH_INFO[0];
        private DISPLAYCONFIG_MODE_INFO[] modes = new DISPLAYCONFIG_MODE_INFO[0];
        /// <summary>
        /// PathsJson, ModesJson and MonitorInfoJson go back into GetMonitorsUITHREADONLY as the
        /// earlier state. PathInfos and ModeInfos deserialize from these strings. SplitsJson is
        /// compared with the registry splits to detect a changed split setup.
        /// </summary>
        private string pathsJson = "";
        private string modesJson = "";
        private string monitorInfoJson = "";
        private string splitsJson = "";
        /// <summary>
        /// Taken from the last enumeration that reported changes. It is left unchanged on NoChange,
        /// on error and in the server case.
        /// </summary>
        private BFMonitorLastUpdateModeEnum lastUpdateMode;

        /// <summary>
        /// Private wrappers over the fields. The JSON properties have private setters, so only this
        /// class rewrites the stored state.
        /// </summary>
        private Dictionary<string, hIgO.fIgK[]> MonitorsCache { get { return monitorsCache; } }
        private List<hIgO.fIgK> Monitors { get { return monitors; } set { monitors = value; } }
        private List<BFMonitorEnumSplitBase> MonitorSplits { get { return monitorSplits; } set { monitorSplits = value; } }
        private DISPLAYCONFIG_PATH_INFO[] Paths { get { return paths; } set { paths = value; } }
        private DISPLAYCONFIG_MODE_INFO[] Modes { get { return modes; } set { modes = value; } }
        internal string PathsJson { get { return pathsJson; } private set { pathsJson = value; } }
        internal string ModesJson { get { return modesJson; } private set { modesJson = value; } }
        internal string MonitorInfoJson { get { return monitorInfoJson; } private set { monitorInfoJson = value; } }
        internal string SplitsJson { get { return splitsJson; } private set { splitsJson = value; } }

        /// <summary>
        /// Deserializes PathsJson on every read instead of returning Paths, so each caller gets its
        /// own array. The lock stops the read from interleaving with the worker rewriting the
        /// strings. An empty array is passed as the fallback argument.
        /// </summary>
        public DISPLAYCONFIG_PATH_INFO[] PathInfos { get { using (displayConfigLock.Lock("pIvf.PathInfos", null)) { return rIZj.sIZI.DeserializeFromJson<DISPLAYCONFIG_PATH_INFO[]>(PathsJson, true, new DISPLAYCONFIG_PATH_INFO[0]); } } }
        public DISPLAYCONFIG_MODE_INFO[] ModeInfos { get { using (displayConfigLock.Lock("pIvf.ModeInfos", null)) { return rIZj.sIZI.DeserializeFromJson<DISPLAYCONFIG_MODE_INFO[]>(ModesJson, true, new DISPLAYCONFIG_MODE_INFO[0]); } } }
        /// <summary>A copy of the display configuration's paths from the last enumeration (PathInfos).</summary>
        public DISPLAYCONFIG_PATH_INFO[] zIrW() => PathInfos;
        /// <summary>A copy of the display configuration's modes from the last enumeration (ModeInfos).</summary>
        public DISPLAYCONFIG_MODE_INFO[] fIrD() => ModeInfos;
        public BFMonitorLastUpdateModeEnum LastUpdateMode { get { return lastUpdateMode; } private set { lastUpdateMode = value; } }

        /// <summary>
        /// The only way to build an instance, since the constructor is private. Construction
        /// enumerates the monitors at once.
        /// </summary>
        public static pIvf Create(zIfU.BFData r, string key)
        {
            return new pIvf(r, key);
        }
        /// <summary>
        /// Builds a throwaway instance, so each call enumerates the monitors again. It returns
        /// attached and unattached monitors in SortByDeviceID order, without splits or duplicate
        /// removal, and leaves out WeirdWallpaperOnlyIgnoreForMonitorConfig monitors.
        /// </summary>
        public static hIgO.fIgK[] GetMonitorsForKey(zIfU.BFData r, string key)
        {
            return Create(r, key).GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.AllMonitors, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAll, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
        }
        private pIvf(zIfU.BFData r, string key)
        {
            // Throws only for a null owner. A failed first enumeration is logged and swallowed,
            // which leaves Monitors empty so that the first query runs a ForceRefresh.
            owner = r ?? throw new Exception("r is null");
            keyName = key;

            // InitializeMonitors makes the worker clear the stored display state before it
            // enumerates, the same as ForceRefresh.
            UpdateMonitorsUITHREADONLY_NOLOCKS(wEkd.InitializeMonitors, "pIvf constructor called");
        }

        /// <summary>
        /// Lists the cached Monitors under monitorsLock. Any failure returns a message string
        /// instead of throwing.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder ret = new StringBuilder();
                using (monitorsLock.Lock("pIvf.ToString", null))
                {
                    ret.AppendLine($"Cached Monitors.Count: {o5T.t5X.e52(Monitors.Count, null)}");
                    foreach (hIgO.fIgK mi in Monitors)
                    { ret.AppendLine($"  {mi.ToString()}"); }
                }
                return EVDADOR.StringBuilderExtensions.MZe(ret);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "ToString");
                return "Failed to convert monitors to string: " + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
        }
        /// <summary>
        /// Runs the worker up to 10 times back to back while it returns Error; any other result
        /// ends the loop at once. After ten errors it throws, and its own catch turns that into a
        /// logged Error. Callers therefore never get an exception from here and have to check the
        /// result.
        /// </summary>
        private BFMonitorEnumResultEnum UpdateMonitorsUITHREADONLY_NOLOCKS(wEkd forceMode, string reason)
        {
            try
            {
                for (int attempt = 1; attempt <= 10; attempt++)
                {
                    BFMonitorEnumResultEnum bfmerue = UpdateMonitorsWorkerUITHREADONLY_NOLOCKS(forceMode, reason);
                    if (bfmerue != BFMonitorEnumResultEnum.Error) return bfmerue;
                    dITI.wITl.VITc("pIvf.UpdateMonitorsUITHREADONLY: updating the monitors failed, retrying, count = " + o5T.t5X.e52(attempt, null), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitorsUITHREADONLY");
                }
                throw new Exception("pIvf.UpdateMonitorsUITHREADONLY: Failed to update the monitors after retrying");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitorsUITHREADONLY");
                return BFMonitorEnumResultEnum.Error;
            }
        }

        /// <summary>
        /// Runs one enumeration pass. It returns Success_MonitorsNoChange without touching Monitors
        /// or the cache, or Success_MonitorsHaveChanged after swapping them in. It returns Error
        /// when anything throws, including the deliberate throws for empty or expired data.
        /// </summary>
        private BFMonitorEnumResultEnum UpdateMonitorsWorkerUITHREADONLY_NOLOCKS(wEkd forceMode, string reason)
        {
            try
            {
                owner.WIfr();
                // A true MIBO() gives Error before any work is done, and the caller's loop then
                // retries.
                if (zIfU.BFData.MIBO()) return BFMonitorEnumResultEnum.Error;

                // A requested ForceRefresh drops to RefreshLikeNormal when either SIQ3.uIQ5 check
                // is true. This happens before the splits comparison, so a changed split setting
                // still forces a full refresh.
                if (forceMode == wEkd.ForceRefresh && (SIQ3.uIQ5.LIQy() || SIQ3.uIQ5.oIQ1()))
                {
                    forceMode = wEkd.RefreshLikeNormal;
                }

                // On a server that is not WebDeploy, enumeration is replaced by one fixed 1920 by
                // 1080 monitor at the origin. It is attached and primary, and its hIvc equals its
                // zIvn. Paths, Modes and the JSON state are left alone, no lock is taken, and the
                // result is always reported as changed.
                if (dITI.wITl.IITU() == dITI.wITl.rEm1.Server && dITI.wITl.kITH() != GarneNix.General.Satellite.LicenseManagerID.LicenseManagerIDEnum.WebDeploy)
                {
                    hIgO.fIgK serverMonitor = new hIgO.fIgK(owner, IIHP.NIHG.PIHz(owner, 1u, "Default", "Default Monitor", "Default", "Default", (uint)DateTime.UtcNow.Year, 1u, decimal.One, "Default Monitor"), null, 1U, 0U, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.Server, "", 0U, default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), BFNativeEnums.DisplayConfigScalingEnum.NULL);
                    serverMonitor.QIFt = true;
                    serverMonitor.fIFV = true;
                    serverMonitor.zIvn = new Rectangle(0, 0, 1920, 1080);
                    serverMonitor.hIvc = serverMonitor.zIvn;
                    serverMonitor.hIgG(decimal.One);
                    Monitors = new List<hIgO.fIgK>() { serverMonitor };
                    MonitorsCache.Clear();
                    MonitorSplits = null;
                    return BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
                }

                dITI.wITl.VITc("Updating monitors, reason: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "aIvs", "UpdateMonitorsUITHREADONLY");

                List<hIgO.fIgK>? newMonitors;
                List<BFMonitorEnumSplitBase> splits;
                // Everything from reading the registry splits to sorting the new list runs under
                // displayConfigLock, so the stored arrays and JSON are always rewritten together.
                using (displayConfigLock.Lock("pIvf.UpdateMonitorsWorker", null))
                {
                    // The registry is read on every pass, including passes that then end with
                    // NoChange.
                    splits = yIr1.hIrk.LoadMonitorSplitsFromRegistry(yIr1.hIrk.jIrp, "Monitors", "MonitorSplits");
                    // Compares serialized JSON rather than the objects. A split setup that differs
                    // from the last stored one forces a full refresh, so the monitors are rebuilt
                    // against the new splits.
                    if (!qMW.QM4.EqualsOrdinal(rIZj.sIZI.SerializeToJson<List<BFMonitorEnumSplitBase>>(splits, true, false), SplitsJson))
                    {
                        forceMode = wEkd.ForceRefresh;
                    }

                    // Clearing the strings hands GetMonitorsUITHREADONLY empty earlier state for
                    // this pass. The arrays are cleared as well and are only replaced on success,
                    // so they stay empty if this pass fails.
                    if (forceMode == wEkd.ForceRefresh || forceMode == wEkd.InitializeMonitors)
                    {
                        Paths = new DISPLAYCONFIG_PATH_INFO[0];
                        Modes = new DISPLAYCONFIG_MODE_INFO[0];
                        PathsJson = "";
                        ModesJson = "";
                        MonitorInfoJson = "";
                        SplitsJson = "";
                    }

                    // The reason passed on is prefixed with keyName and a dash. For example, key
                    // Main and reason Startup give Main-Startup.
                    BFMonitorEnumResultEnum bfmerue = RIrG.QIro.GetMonitorsUITHREADONLY(owner, PathsJson, ModesJson, MonitorInfoJson, keyName + "-" + reason, out newMonitors, out BFMonitorLastUpdateModeEnum newLastUpdateMode, out DISPLAYCONFIG_PATH_INFO[] newPaths, out DISPLAYCONFIG_MODE_INFO[] newModes, out string newMonitorInfoJson, out LastMonitorsInfo);
                    // NoChange returns before any state is written, so the stored JSON, Monitors
                    // and the cache keep their current values.
                    if (bfmerue == BFMonitorEnumResultEnum.Success_MonitorsNoChange)
                    {
                        return bfmerue;
                    }

                    // A null or empty list gets one more try after XI11.nI1k.Sleep(50u, false),
                    // with -retry- in the reason. A second empty list throws, which becomes Error
                    // and lets the outer loop start a new pass.
                    if (newMonitors == null || newMonitors.Count == 0)
                    {
                        dITI.wITl.VITc("GetMonitorsUITHREADONLY returned no monitors, retrying", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitorsWorkerUITHREADONLY");
                        XI11.nI1k.Sleep(50u, false);
                        bfmerue = RIrG.QIro.GetMonitorsUITHREADONLY(owner, PathsJson, ModesJson, MonitorInfoJson, keyName + "-retry-" + reason, out newMonitors, out newLastUpdateMode, out newPaths, out newModes, out newMonitorInfoJson, out LastMonitorsInfo);
                        if (bfmerue == BFMonitorEnumResultEnum.Success_MonitorsNoChange)
                        {
                            return bfmerue;
                        }
                        if (newMonitors == null || newMonitors.Count == 0) throw new Exception("pIvf.Monitors was returned as empty. pIvf.Monitors must have items");
                    }

                    // DataExpired is checked only after the empty-list handling. The throw also
                    // turns it into Error for the outer loop.
                    if (bfmerue == BFMonitorEnumResultEnum.DataExpired_NeedToClearAndTryAgain) throw new Exception("UpdateMonitorsUITHREADONLY_NOLOCKS: monitor data expired and needs to be cleared");

                    // State is stored only once the result has passed the checks above. SplitsJson
                    // is serialized with the same arguments as in the earlier comparison, so the
                    // next pass compares like with like.
                    Paths = newPaths;
                    Modes = newModes;
                    MonitorInfoJson = newMonitorInfoJson;
                    SplitsJson = rIZj.sIZI.SerializeToJson<List<BFMonitorEnumSplitBase>>(splits, true, false);
                    PathsJson = rIZj.sIZI.SerializeToJson<DISPLAYCONFIG_PATH_INFO[]>(Paths, true, false);
                    ModesJson = rIZj.sIZI.SerializeToJson<DISPLAYCONFIG_MODE_INFO[]>(Modes, true, false);
                    dITI.wITl.VITc("Monitors updated, reason: " + reason + ".", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitorsWorkerUITHREADONLY");
                    LastUpdateMode = newLastUpdateMode;

                    // Mark cloned monitors, also when one of them is rotated
                    foreach (hIgO.fIgK mi in newMonitors)
                    {
                        // Only attached monitors (QIFt) take part. A pair counts as cloned when
                        // their zIvn rectangles are equal, or when one side is rotated 90 or 270
                        // degrees and its zIvn, passed through wiC.RiD.Qi9, equals the other's
                        // zIvn. Both monitors then get ClonedWithBounds, and the inner loop stops
                        // at mi's first match.
                        if (!mi.QIFt) continue;
                        foreach (hIgO.fIgK hmi in newMonitors)
                        {
                            // Entries with the same YIg3() are treated as the same monitor and are
                            // not compared with each other.
                            if (mi.YIg3() == hmi.YIg3()) continue;
                            if (!hmi.QIFt) continue;
                            if (hmi.zIvn == mi.zIvn)
                            {
                                mi.ClonedWithBounds = mi.zIvn;
                                hmi.ClonedWithBounds = mi.zIvn;
                                break;
                            }
                            // When mi is the rotated side, both take hmi.zIvn. In the next check,
                            // where hmi is the rotated side, both take mi.zIvn. Either way the
                            // pair gets the rectangle of the side that was not tested for
                            // rotation.
                            if ((mi.OrientationRaw == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90 || mi.OrientationRaw == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270) && hmi.zIvn == wiC.RiD.Qi9(mi.zIvn))
                            {
                                mi.ClonedWithBounds = hmi.zIvn;
                                hmi.ClonedWithBounds = hmi.zIvn;
                                break;
                            }
                            if ((hmi.OrientationRaw == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90 || hmi.OrientationRaw == DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270) && wiC.RiD.Qi9(hmi.zIvn) == mi.zIvn)
                            {
                                mi.ClonedWithBounds = mi.zIvn;
                                hmi.ClonedWithBounds = mi.zIvn;
                                break;
                            }
                        }
                    }
                    // Uses the monitor type's own comparison. GetMonitorsWorkerTHROWS sorts again
                    // for each query.
                    newMonitors.Sort();
                }

                // Monitors and MonitorSplits are swapped together after displayConfigLock is
                // released, and the cache is emptied in a separate lock afterwards. Because cache
                // reads do not take monitorsLock, a query between these two steps can still get an
                // array cached from the old list.
                using (monitorsLock.Lock("pIvf.UpdateMonitorsWorker.Monitors", null))
                {
                    Monitors = newMonitors;
                    if (Monitors.Count == 0) { throw new Exception("Strange behaviour pIvf.Monitors should never be empty after enumerating the monitors"); }
                    MonitorSplits = splits;
                }
                using (cacheLock.Lock("pIvf.UpdateMonitorsWorker.Cache", null))
                {
                    MonitorsCache.Clear();
                }
                return BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitorsWorkerUITHREADONLY");
                return BFMonitorEnumResultEnum.Error;
            }
        }

        /// <summary>
        /// Sorts the caller's list in place with CompareByBounds. It then places the monitors whose
        /// YIg3() appears in order, in that order, followed by the rest in bounds order. Example:
        /// bounds order gives IDs 3, 1, 2 and order is 2, 5, 2. ID 2 is placed, 5 matches nothing,
        /// and the second 2 is skipped as already placed, giving 2, 3, 1.
        /// </summary>
        internal static hIgO.fIgK[] SortByRectForced(List<hIgO.fIgK> monitors, List<int>? order)
        {
            try
            {
                monitors.Sort(CompareByBounds);
                hIgO.fIgK[] retArr = new hIgO.fIgK[monitors.Count];
                int count = 0;
                if (order != null)
                {
                    foreach (int i in order)
                    {
                        foreach (hIgO.fIgK mi in monitors)
                        {
                            if (mi.YIg3() == i && !ContainsMonitorId(retArr, count, mi.YIg3())) { retArr[count] = mi; count++; break; }
                        }
                    }
                }
                foreach (hIgO.fIgK mi in monitors)
                {
                    if (!ContainsMonitorId(retArr, count, mi.YIg3())) { retArr[count] = mi; count++; }
                }
                // The count falls short when two monitors share a YIg3(), because the second one
                // is never placed. The throw is caught and the list is returned in its sorted
                // bounds order.
                if (count != retArr.Length) throw new Exception("Failed to sort monitors properly, count " + o5T.t5X.e52(count, null) + " is not same as retArr.Length " + retArr.Length.ToString());
                return retArr;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "SortByRectForced");
                return monitors.ToArray();
            }
        }
        /// <summary>
        /// Scans only the first count slots, the ones filled so far. The scan is linear, so placing
        /// all monitors costs time quadratic in their number.
        /// </summary>
        private static bool ContainsMonitorId(hIgO.fIgK[] monitors, int count, uint monitorId)
        {
            for (int d = 0; d < count; d++)
            {
                if (monitors[d].YIg3() == monitorId) return true;
            }
            return false;
        }
        /// <summary>
        /// Monitors with equal zIvn are ordered by YIg3(). Otherwise the order comes from
        /// OIaj.iIaI.mIan over each monitor's YIg3(), zIvn and dIFb.
        /// </summary>
        private static int CompareByBounds(hIgO.fIgK a, hIgO.fIgK b)
        {
            return a.zIvn == b.zIvn ? a.YIg3().CompareTo(b.YIg3()) : OIaj.iIaI.mIan(new ValueTuple<uint, Rectangle, Rectangle>(a.YIg3(), a.zIvn, a.dIFb), new ValueTuple<uint, Rectangle, Rectangle>(b.YIg3(), b.zIvn, b.dIFb));
        }
        /// <summary>
        /// Orders by TIFE(), with ties broken by YIg3().
        /// </summary>
        private static int CompareByPathIndex(hIgO.fIgK a, hIgO.fIgK b)
        {
            return a.TIFE() == b.TIFE() ? a.YIg3().CompareTo(b.YIg3()) : a.TIFE().CompareTo(b.TIFE());
        }
        /// <summary>
        /// Like the other Forced sorts, it sorts the passed list in place and copies it to a new
        /// array. A comparer failure is logged, and the list is returned in whatever order it then
        /// has.
        /// </summary>
        internal static hIgO.fIgK[] SortByPathIndexForced(List<hIgO.fIgK> monitors)
        {
            try
            {
                monitors.Sort(CompareByPathIndex);
                hIgO.fIgK[] ret = new hIgO.fIgK[monitors.Count];
                for (int a = 0; a < monitors.Count; a++) ret[a] = monitors[a];
                return ret;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "SortByPathIndexForced");
                return monitors.ToArray();
            }
        }
        /// <summary>
        /// Compares the ToString() of oIFK with String.CompareTo, which is culture-sensitive.
        /// Strings that are equal under == fall back to YIg3() order.
        /// </summary>
        private static int CompareByUniqueMonitorId(hIgO.fIgK a, hIgO.fIgK b)
        {
            return a.oIFK.ToString() == b.oIFK.ToString() ? a.YIg3().CompareTo(b.YIg3()) : a.oIFK.ToString().CompareTo(b.oIFK.ToString());
        }
        internal static hIgO.fIgK[] SortByUniqueMonitorIdForced(List<hIgO.fIgK> monitors)
        {
            try
            {
                monitors.Sort(CompareByUniqueMonitorId);
                hIgO.fIgK[] ret = new hIgO.fIgK[monitors.Count];
                for (int a = 0; a < monitors.Count; a++) ret[a] = monitors[a];
                return ret;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "SortByUniqueMonitorIdForced");
                return monitors.ToArray();
            }
        }
        /// <summary>
        /// Tries each listed single-screen size in order and returns the first one that tiles zIvn
        /// into 2 to 5 side-by-side parts. Monitors with xIFG set return null. Example: 3840 by
        /// 1080 fails 1280, whose width fits three times but whose height is 1024. It matches 1920
        /// by 1080, giving two 1920-wide splits at X 0 and 1920. A size such as 2560 by 1080
        /// matches nothing and returns null.
        /// </summary>
        public static List<BFMonitorEnumSplitSub>? GetSplits_For1080p_4SplitOnly(hIgO.fIgK a)
        {
            if (a.xIFG) return null;
            List<BFMonitorEnumSplitSub>? lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1024, 768, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1280, 1024, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1600, 1200, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1680, 1050, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1920, 1080, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 1920, 1200, out lb)) return lb;
            if (GetSplits_ForResolution_NSplitOnly(a, 2560, 1440, out lb)) return lb;
            return null;
        }
        /// <summary>
        /// Width must equal the resolution times the count exactly, and height must be exactly
        /// equal. The split rectangles start at X 0 relative to the monitor, and
        /// UpdateMonitors_SplitMonitor adds the monitor's own position. Padding is empty for these
        /// automatic splits.
        /// </summary>
        private static bool GetSplits_ForResolution_NSplitOnly(hIgO.fIgK a, int x_resolution, int requiredHeight, out List<BFMonitorEnumSplitSub>? splits)
        {
            for (int splitCount = 2; splitCount <= 5; splitCount++)
            {
                if (a.zIvn.Width == (x_resolution * splitCount) && a.zIvn.Height == requiredHeight)
                {
                    splits = new List<BFMonitorEnumSplitSub>();
                    for (int splitIndex = 0; splitIndex < splitCount; splitIndex++)
                    {
                        BFMonitorEnumSplitSub mmms = new BFMonitorEnumSplitSub(new Rectangle(x_resolution * splitIndex, 0, x_resolution, requiredHeight), Padding.Empty);
                        splits.Add(mmms);
                    }
                    if (splits.Count > 0) { return true; }
                }
            }
            splits = null;
            return false;
        }
        /// <summary>
        /// Repeats until a whole pass finds nothing to split, for at most 98 passes. Each pass
        /// splits the first matching monitor and then breaks out at once, because
        /// UpdateMonitors_SplitMonitor has just changed the list that the foreach is walking.
        /// </summary>
        private void UpdateMonitors_SplitMonitorCheckAuto(List<hIgO.fIgK> monitors, ref bool areMonitorsSplit)
        {
            try
            {
                int recursionPreventer = 0; bool madeNoChanges = false;
                while (!madeNoChanges && ++recursionPreventer < 99)
                {
                    madeNoChanges = true;
                    foreach (hIgO.fIgK mi in monitors)
                    {
                        List<BFMonitorEnumSplitSub>? splits = GetSplits_For1080p_4SplitOnly(mi);
                        if (splits != null)
                        {
                            UpdateMonitors_SplitMonitor(monitors, mi, splits, ref areMonitorsSplit);
                            madeNoChanges = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitors_SplitMonitorCheckAuto");
            }
        }
        /// <summary>
        /// Removes monitorOriginal from the list and appends one new monitor per split. Each
        /// split's zIvn is the split rectangle offset by monitorOriginal's position. Its hIvc is
        /// that rectangle minus the padding, clipped to monitorOriginal's hIvc. Example: zIvn
        /// (1920, 0, 3840, 1080) with hIvc height 1040 and split (1920, 0, 1920, 1080) without
        /// padding give zIvn (3840, 0, 1920, 1080). Because hIvc's bottom of 1080 passes 1040, its
        /// height drops to 1040.
        /// </summary>
        private void UpdateMonitors_SplitMonitor(List<hIgO.fIgK> monitors, hIgO.fIgK monitorOriginal, List<BFMonitorEnumSplitSub> splits, ref bool areMonitorsSplit)
        {
            try
            {
                areMonitorsSplit = true;
                // Replace the original monitor with one monitor per split
                monitors.Remove(monitorOriginal);
                uint a = 0;
                foreach (BFMonitorEnumSplitSub split in splits)
                {
                    hIgO.fIgK monitorSplit = new hIgO.fIgK(owner, monitorOriginal.oIFK, monitorOriginal, true, split.SplitPadding, monitorOriginal.VideoCardName, monitorOriginal.pIgt());
                    // Only a split at X 0 and Y 0 inherits the primary flag. hIFP keeps
                    // monitorOriginal's flag for the fallback further down.
                    monitorSplit.fIFV = monitorOriginal.fIFV && split.SplitBounds.X == 0 && split.SplitBounds.Y == 0;
                    monitorSplit.dIFb = monitorOriginal.zIvn;
                    monitorSplit.WIFz = monitorOriginal.hIvc;
                    monitorSplit.zIvl = monitorOriginal.YIg3();
                    // The counter a gives 1, 2, 3 and so on across the splits of this
                    // monitorOriginal.
                    monitorSplit.VIg7(monitorOriginal.yIgk(), ++a);

                    monitorSplit.zIvn.X = monitorOriginal.zIvn.X + split.SplitBounds.X;
                    monitorSplit.zIvn.Y = monitorOriginal.zIvn.Y + split.SplitBounds.Y;
                    monitorSplit.zIvn.Width = split.SplitBounds.Width;
                    monitorSplit.zIvn.Height = split.SplitBounds.Height;
                    monitorSplit.hIvc = monitorSplit.zIvn;
                    monitorSplit.hIvc.X += split.SplitPadding.Left;
                    monitorSplit.hIvc.Y += split.SplitPadding.Top;
                    monitorSplit.hIvc.Width -= split.SplitPadding.Horizontal;
                    monitorSplit.hIvc.Height -= split.SplitPadding.Vertical;
                    // These four checks keep hIvc inside monitorOriginal's hIvc. A left or top
                    // overhang moves that edge inward and shortens the size by the same amount. A
                    // right or bottom overhang only shortens the size.
                    if (monitorSplit.hIvc.X < monitorOriginal.hIvc.X) { monitorSplit.hIvc.Width -= (monitorOriginal.hIvc.X - monitorSplit.hIvc.X); monitorSplit.hIvc.X = monitorOriginal.hIvc.X; }
                    if (monitorSplit.hIvc.Right > monitorOriginal.hIvc.Right) { monitorSplit.hIvc.Width -= (monitorSplit.hIvc.Right - monitorOriginal.hIvc.Right); }
                    if (monitorSplit.hIvc.Y < monitorOriginal.hIvc.Y) { monitorSplit.hIvc.Height -= (monitorOriginal.hIvc.Y - monitorSplit.hIvc.Y); monitorSplit.hIvc.Y = monitorOriginal.hIvc.Y; }
                    if (monitorSplit.hIvc.Bottom > monitorOriginal.hIvc.Bottom) { monitorSplit.hIvc.Height -= (monitorSplit.hIvc.Bottom - monitorOriginal.hIvc.Bottom); }
                    monitorSplit.hIFP = monitorOriginal.fIFV;

                    monitorSplit.dIFb = monitorOriginal.zIvn;
                    monitorSplit.WIFz = monitorOriginal.hIvc;
                    monitorSplit.zIvl = monitorOriginal.YIg3();
                    monitorSplit.JIvY = monitorOriginal.hIvc;
                    monitorSplit.wIvd = monitorOriginal.wIvd;
                    monitors.Add(monitorSplit);
                }

                // Verify there is at least one primary monitor
                foreach (hIgO.fIgK mi in monitors)
                {
                    // When no split inherited the flag, for example when configured splits have
                    // none at X 0 and Y 0, the first monitor with hIFP becomes primary. If no
                    // monitor has hIFP, only a failure is logged and the list stays without a
                    // primary.
                    if (mi.fIFV) return;
                }
                dITI.wITl.VITc("No primary monitor after splitting monitors, restoring the original primary monitor", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitors_SplitMonitor");
                foreach (hIgO.fIgK mi in monitors)
                {
                    if (mi.hIFP)
                    {
                        dITI.wITl.VITc("Setting primary monitor: " + mi.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitors_SplitMonitor");
                        mi.fIFV = true;
                        return;
                    }
                }
                dITI.wITl.VITc("No primary monitor could be found after splitting monitors", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitors_SplitMonitor");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "UpdateMonitors_SplitMonitor");
            }
        }

        /// <summary>
        /// Public entry point for a refresh. The update's result is discarded and any exception is
        /// logged, so callers can only see whether it worked through later queries.
        /// </summary>
        internal void ForceUpdateMonitorsUITHREADONLY(wEkd forceMode, string reason)
        {
            try
            {
                owner.WIfr();
                UpdateMonitorsUITHREADONLY_NOLOCKS(forceMode, reason);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"MonitorEntireTreeEnum reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "ForceUpdateMonitorsUITHREADONLY");
            }
        }
        /// <summary>
        /// Collects the zIvn of attached monitors, with duplicate rectangles dropped, in
        /// SortByDeviceID order. A failure is logged and rethrown as a new exception with a fixed
        /// message.
        /// </summary>
        public List<Rectangle>? GetMonitorBoundsForAll_IgnoreDuplicateBoundsTHROWS(BFGetMonitorsSplitsModeEnum splitsMode, BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode)
        {
            try
            {
                List<Rectangle> ret = new List<Rectangle>();
                foreach (hIgO.fIgK hmi in GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, weirdWallpapersMode))
                {
                    ret.Add(hmi.zIvn);
                }
                return ret;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorBoundsForAll_IgnoreDuplicateBoundsTHROWS");
                throw new Exception("Failed to get monitor bounds for all");
            }
        }

        /// <summary>
        /// Calls the worker up to 10 times with no delay, logs each failure as a warning, and
        /// rethrows the tenth exception to the caller. The array returned can be a cached one
        /// shared with other callers, so changing its monitors changes them for everyone holding
        /// it.
        /// </summary>
        public hIgO.fIgK[] GetMonitorsTHROWS(BFGetMonitorsSortModeEnum sortMode, BFGetMonitorsBoundsModeEnum boundsMode, BFGetMonitorsSplitsModeEnum splitsMode, BFGetMonitorsAttachedModeEnum attachedMode, BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return GetMonitorsWorkerTHROWS(sortMode, boundsMode, splitsMode, attachedMode, weirdWallpapersMode, "GetMonitorsTHROWS");
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("GetMonitorsTHROWS retry count: " + o5T.t5X.e52(attempt, null), ex, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsTHROWS");
                    if (attempt >= 10) throw;
                }
            }
        }

        /// <summary>
        /// Builds the array for one mode combination. It first checks MonitorsCache without
        /// monitorsLock and enumerates if Monitors is empty. Under monitorsLock it checks the cache
        /// again, in case another thread filled that key meanwhile. Otherwise it filters, splits,
        /// trims work areas, applies the configured primary, sorts and stores the result. Cache
        /// read and write failures are logged and ignored; any other failure is logged and rethrown
        /// wrapped.
        /// </summary>
        private hIgO.fIgK[] GetMonitorsWorkerTHROWS(BFGetMonitorsSortModeEnum sortMode, BFGetMonitorsBoundsModeEnum boundsMode, BFGetMonitorsSplitsModeEnum splitsMode, BFGetMonitorsAttachedModeEnum attachedMode, BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode, string reason = "UNKNOWN")
        {
            try
            {
                // The key is the five enum names joined by dashes, for example
                // SortByDeviceID-IgnoreDuplicateBounds-NoSplits-ShowAttachedOnly-NoWeirdWallpaperOnlyMonitors.
                // It is built before WithSplitsIfNeeded forces IgnoreDuplicateBounds. So
                // AllMonitors and IgnoreDuplicateBounds requests with splits get separate cache
                // entries, built the same way.
                string rmId = SortModeApplied(sortMode, boundsMode, splitsMode, attachedMode, weirdWallpapersMode);
                try
                {
                    using (cacheLock.Lock("pIvf.GetMonitorsWorker.CacheRead", null))
                    {
                        if (MonitorsCache.TryGetValue(rmId, out hIgO.fIgK[]? tccc))
                        {
                            return tccc;
                        }
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("Failed to read the monitor cache, reason: " + reason + ", continuing", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsWorkerTHROWS");
                }
                // An empty list, for instance after a failed first enumeration in the constructor,
                // triggers a forced refresh. If the list is still empty, this throws and
                // GetMonitorsTHROWS retries.
                if (Monitors is null || Monitors.Count == 0)
                {
                    owner.WIfr();
                    UpdateMonitorsUITHREADONLY_NOLOCKS(wEkd.ForceRefresh, "pIvf.Monitors is null or none; do not call monitor enumeration functions in main() or a constructor, whether directly or indirectly");
                    if (Monitors is null || Monitors.Count == 0) throw new Exception("pIvf.Monitors / _Monitors is null or none");
                }
                hIgO.fIgK[] hmisList;
                using (monitorsLock.Lock("pIvf.GetMonitorsWorker.Monitors", null))
                {
                    try
                    {
                        using (cacheLock.Lock("pIvf.GetMonitorsWorker.CacheRecheck", null))
                        {
                            if (MonitorsCache.TryGetValue(rmId, out hIgO.fIgK[]? tcc))
                            {
                                return tcc;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dITI.wITl.VITc("Failed to re-read the monitor cache, reason: " + reason + ", continuing", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsWorkerTHROWS");
                    }

                    // With splits, duplicate attached rectangles are always dropped, whatever
                    // boundsMode was asked for.
                    if (splitsMode == BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded)
                    {
                        boundsMode = BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds;
                    }

                    // Entries copied from Monitors are the same objects, so the writes below to
                    // wIvd, fIFV and the capped sizes also land on the monitors held in Monitors
                    // and seen by later queries. Split monitors are new objects made for each
                    // build.
                    List<hIgO.fIgK> monitorsFiltered = new List<hIgO.fIgK>();

                    // Iterate monitors
                    foreach (hIgO.fIgK mi in Monitors)
                    {
                        // Only attached monitors (QIFt) are deduplicated. An attached monitor
                        // whose zIvn equals one already kept is dropped, so the first in Monitors
                        // order wins. Unattached monitors are never dropped by this check.
                        if (boundsMode == BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds && mi.QIFt)
                        {
                            bool dupeFound = false;
                            foreach (hIgO.fIgK mim in monitorsFiltered)
                            {
                                if (mim.QIFt && mim.zIvn == mi.zIvn)
                                {
                                    dupeFound = true;
                                    break;
                                }
                            }
                            if (dupeFound) { continue; }
                        }

                        // Filters apply in this order: duplicates, then attached state, then the
                        // WeirdWallpaperOnlyIgnoreForMonitorConfig type.
                        if (attachedMode == BFGetMonitorsAttachedModeEnum.ShowAttachedOnly && !mi.QIFt) continue;

                        if (weirdWallpapersMode == BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors && mi.gIF8 == BFMonitorTypeEnum.WeirdWallpaperOnlyIgnoreForMonitorConfig) continue;

                        monitorsFiltered.Add(mi);
                    }

                    // Add splits if wanted
                    bool areMonitorsSplit = false;
                    // Splitting runs only when owner.QIBz() is true and the caller asked for
                    // WithSplitsIfNeeded. Each configured split is applied to the first filtered
                    // monitor whose zIvn equals its MonitorBounds, and an unmatched entry is
                    // logged and skipped. Automatic splitting runs afterwards, only when
                    // tImF.GImg.dImk.PnDx() is true, and works on the list the configured splits
                    // left.
                    if (owner.QIBz() && splitsMode == BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded)
                    {
                        // Runs on every build of a split view that is not served from the cache.
                        yIr1.hIrk.ConvertAndSaveOldMonitorSplitSettings("MonitorSplits_" + keyName);
                        if (MonitorSplits != null)
                        {
                            foreach (BFMonitorEnumSplitBase split in MonitorSplits)
                            {
                                hIgO.fIgK? splitMonitor = null;
                                foreach (hIgO.fIgK mi in monitorsFiltered)
                                {
                                    if (mi.zIvn == split.MonitorBounds)
                                    {
                                        splitMonitor = mi;
                                        break;
                                    }
                                }
                                if (splitMonitor != null)
                                {
                                    UpdateMonitors_SplitMonitor(monitorsFiltered, splitMonitor, split.Splits, ref areMonitorsSplit);
                                }
                                else
                                {
                                    dITI.wITl.VITc("Could not find the monitor to split, reason: " + reason + ", bounds: " + Wma.tme.vkT(split.MonitorBounds), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsWorkerTHROWS");
                                }
                            }
                        }
                        if (tImF.GImg.dImk.PnDx())
                        {
                            UpdateMonitors_SplitMonitorCheckAuto(monitorsFiltered, ref areMonitorsSplit);
                        }
                    }

                    // areMonitorsSplit is true only if a split was applied during this build.
                    // Views without splits take the per-monitor pass; split views take the single
                    // pass further down.
                    if (!areMonitorsSplit)
                    {
                        // Shrink the work area by what docked windows have reserved on each monitor edge
                        foreach (hIgO.fIgK monitor in monitorsFiltered)
                        {
                            // Reset for each monitor. EnumWindows walks all top-level windows once
                            // per monitor. A window counts when its __DFWorkAreaNoSplitID__
                            // property equals the monitor's YIg3() and its matching edge lies
                            // exactly on that edge of zIvn; an ID of zero is skipped. For each
                            // edge only the largest reservation counts, not the sum. Example: two
                            // windows flush with the left edge reserving 100 and 150 give
                            // adjust.Left 150.
                            Padding adjust = default(Padding);
                            BFNativeMethods.EnumWindows((hWnd, lParam) =>
                            {
                                uint monitorId = (uint)HIo5.gIoh.NIG7(hWnd, WindowPropEnum.__DFWorkAreaNoSplitID__);
                                if (monitorId == 0u) return true;
                                if (monitorId != monitor.YIg3()) return true;
                                if (!HIo5.gIoh.IIot(hWnd, out Rectangle windowBounds)) return true;
                                int left = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaL__));
                                if (!KTK.NTB.ETy(left) && windowBounds.Left == monitor.zIvn.Left && left > adjust.Left) { adjust.Left = left; }
                                int right = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaR__));
                                if (!KTK.NTB.ETy(right) && windowBounds.Right == monitor.zIvn.Right && right > adjust.Right) { adjust.Right = right; }
                                int top = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaT__));
                                if (!KTK.NTB.ETy(top) && windowBounds.Top == monitor.zIvn.Top && top > adjust.Top) { adjust.Top = top; }
                                int bottom = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaB__));
                                if (!KTK.NTB.ETy(bottom) && windowBounds.Bottom == monitor.zIvn.Bottom && bottom > adjust.Bottom) { adjust.Bottom = bottom; }
                                return true;
                            }, IntPtr.Zero);
                            // wIvd is rebuilt from hIvc on every build, so repeated builds do not
                            // stack the reductions. hIvc itself is not changed here. The four
                            // OIaj.iIaI calls then give wIvd the edge values shifted by adjust.
                            monitor.wIvd = monitor.hIvc;
                            OIaj.iIaI.tIac(ref monitor.wIvd, monitor.wIvd.Left + adjust.Left);
                            OIaj.iIaI.XIaY(ref monitor.wIvd, monitor.wIvd.Right - adjust.Right);
                            OIaj.iIaI.EIa6(ref monitor.wIvd, monitor.wIvd.Top + adjust.Top);
                            OIaj.iIaI.JIad(ref monitor.wIvd, monitor.wIvd.Bottom - adjust.Bottom);
                        }
                    }
                    else
                    {
                        // Shrink the work area of split monitors by what docked windows have reserved
                        BFNativeMethods.EnumWindows((hWnd, lParam) =>
                        {
                            // One pass over all top-level windows for all split monitors. Unlike
                            // the other path, each matching window's value is added, so two
                            // windows reserving 100 on the same split's left give 200. The edits
                            // go straight into hIvc, and PIv6 records that the split was trimmed.
                            // Example: a left value of 200 on hIvc (0, 0, 1920, 1040) gives (200,
                            // 0, 1720, 1040).
                            uint splitId = (uint)HIo5.gIoh.NIG7(hWnd, WindowPropEnum.__DFWorkAreaWithSplitID__);
                            if (splitId == 0u) return true;
                            foreach (hIgO.fIgK splitMonitor in monitorsFiltered)
                            {
                                if (!splitMonitor.xIFG || splitId != splitMonitor.YIg3()) continue;
                                int left = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaL__));
                                if (!KTK.NTB.ETy(left)) { splitMonitor.PIv6 = true; splitMonitor.hIvc.X += left; splitMonitor.hIvc.Width -= left; }
                                int right = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaR__));
                                if (!KTK.NTB.ETy(right)) { splitMonitor.PIv6 = true; splitMonitor.hIvc.Width -= right; }
                                int top = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaT__));
                                if (!KTK.NTB.ETy(top)) { splitMonitor.PIv6 = true; splitMonitor.hIvc.Y += top; splitMonitor.hIvc.Height -= top; }
                                int bottom = KTK.NTB.bT7(HIo5.gIoh.rIGO(hWnd, WindowPropEnum.__DFWorkAreaB__));
                                if (!KTK.NTB.ETy(bottom)) { splitMonitor.PIv6 = true; splitMonitor.hIvc.Height -= bottom; }
                            }
                            return true;
                        }, IntPtr.Zero);

                        // Give the taskbar area back to split monitors that do not hold the taskbar
                        if (AIkK.CIkB.hIkx.PnDx())
                        {
                            nint taskbarHandle = AIkK.CIkB.cIkm(false);
                            if (taskbarHandle != IntPtr.Zero)
                            {
                                APPBARDATA appBarData = default(APPBARDATA);
                                appBarData.cbSize = (uint)Marshal.SizeOf<APPBARDATA>(appBarData);
                                appBarData.hWnd = taskbarHandle;
                                // SHAppBarMessage with ABM_GETTASKBARPOS returns nonzero on
                                // success and fills rc with the taskbar rectangle and uEdge with
                                // the screen edge it sits on.
                                if (SHAppBarMessage(SHAppBarMessageMessageEnum.ABM_GETTASKBARPOS, ref appBarData) != UIntPtr.Zero)
                                {
                                    TaskbarSideEnum taskbarSide = (TaskbarSideEnum)appBarData.uEdge;
                                    Rectangle taskbarBounds = appBarData.rc.ToRectangle();
                                    // Skipped for an empty rectangle and when AIkK.CIkB.XIkP.GQV()
                                    // is true. An attached split monitor gets its hIvc grown back
                                    // by the taskbar's thickness when PIv6 is not set, it touches
                                    // the taskbar rectangle, and
                                    // GetMonitorForTaskbarOnSplitMonitors names another monitor.
                                    // Example: a bottom taskbar 40 high across two splits, with
                                    // the left one returned, grows the right split's hIvc height
                                    // by 40.
                                    if (taskbarBounds.Width > 0 && taskbarBounds.Height > 0 && !AIkK.CIkB.XIkP.GQV())
                                    {
                                        foreach (hIgO.fIgK monitor in monitorsFiltered)
                                        {
                                            if (!monitor.QIFt) continue;
                                            if (monitor.PIv6) continue;
                                            if (!monitor.xIFG) continue;
                                            if (!monitor.zIvn.IntersectsWith(taskbarBounds)) continue;
                                            hIgO.fIgK? taskbarMonitor = AIkK.CIkB.GetMonitorForTaskbarOnSplitMonitors(monitorsFiltered, taskbarSide, monitor);
                                            if (taskbarMonitor == null) continue;
                                            if (taskbarMonitor.YIg3() == monitor.YIg3()) continue;
                                            // A top taskbar moves Y up as well as growing the
                                            // height. A bottom taskbar only grows the height,
                                            // because the space it frees lies below.
                                            if (taskbarSide == TaskbarSideEnum.Top)
                                            {
                                                monitor.hIvc.Y -= taskbarBounds.Height;
                                                monitor.hIvc.Height += taskbarBounds.Height;
                                            }
                                            else if (taskbarSide == TaskbarSideEnum.Bottom)
                                            {
                                                monitor.hIvc.Height += taskbarBounds.Height;
                                            }
                                            else if (taskbarSide == TaskbarSideEnum.Left)
                                            {
                                                // For a left or right taskbar the width is grown by
                                                // the taskbar rectangle's Width, its thickness on
                                                // that edge.
                                                monitor.hIvc.X -= taskbarBounds.Width;
                                                monitor.hIvc.Width += taskbarBounds.Width;
                                            }
                                            else if (taskbarSide == TaskbarSideEnum.Right)
                                            {
                                                monitor.hIvc.Width += taskbarBounds.Width;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Keep every work area within the monitor bounds
                    foreach (hIgO.fIgK monitor in monitorsFiltered)
                    {
                        // Only width and height are capped to zIvn's size; X and Y are not
                        // changed. Example: an hIvc width of 1960 on a 1920-wide monitor becomes
                        // 1920.
                        if (monitor.hIvc.Width > monitor.zIvn.Width) { monitor.hIvc.Width = monitor.zIvn.Width; }
                        if (monitor.hIvc.Height > monitor.zIvn.Height) { monitor.hIvc.Height = monitor.zIvn.Height; }
                        if (monitor.WIFz.Width > monitor.zIvn.Width) { monitor.WIFz.Width = monitor.zIvn.Width; }
                        if (monitor.WIFz.Height > monitor.zIvn.Height) { monitor.WIFz.Height = monitor.zIvn.Height; }
                        if (monitor.wIvd.Width > monitor.zIvn.Width) { monitor.wIvd.Width = monitor.zIvn.Width; }
                        if (monitor.wIvd.Height > monitor.zIvn.Height) { monitor.wIvd.Height = monitor.zIvn.Height; }
                        if (monitor.JIvY.Width > monitor.zIvn.Width) { monitor.JIvY.Width = monitor.zIvn.Width; }
                        if (monitor.JIvY.Height > monitor.zIvn.Height) { monitor.JIvY.Height = monitor.zIvn.Height; }
                    }

                    // Apply the configured primary monitor
                    if (attachedMode == BFGetMonitorsAttachedModeEnum.ShowAttachedOnly && tImF.GImg.xIm1.PnDx().Length > 0)
                    {
                        hIgO.fIgK? previousPrimary = null;
                        foreach (hIgO.fIgK monitor in monitorsFiltered)
                        {
                            if (monitor.fIFV) { previousPrimary = monitor; }
                            monitor.fIFV = false;
                        }
                        if (previousPrimary != null)
                        {
                            bool primaryFound = false;
                            foreach (hIgO.fIgK monitor in monitorsFiltered)
                            {
                                if (qMW.QM4.EqualsOrdinalIgnoreCase(tImF.GImg.xIm1.PnDx(), new string[] { monitor.wIgZ() }))
                                {
                                    primaryFound = true;
                                    monitor.fIFV = true;
                                    break;
                                }
                            }
                            if (!primaryFound) { previousPrimary.fIFV = true; }
                        }
                    }

                    // Sort monitorsFiltered
                    monitorsFiltered.Sort();
                    if (sortMode == BFGetMonitorsSortModeEnum.SortByBounds)
                    {
                        // The Forced sorts reorder monitorsFiltered in place before copying it. It
                        // is a fresh list for each build, so this changes neither Monitors nor a
                        // cached array.
                        hmisList = SortByRectForced(monitorsFiltered, MonitorOrder);
                    }
                    else if (sortMode == BFGetMonitorsSortModeEnum.SortByPathIndex)
                    {
                        hmisList = SortByPathIndexForced(monitorsFiltered);
                    }
                    else if (sortMode == BFGetMonitorsSortModeEnum.SortByUniqueMonitorId)
                    {
                        hmisList = SortByUniqueMonitorIdForced(monitorsFiltered);
                    }
                    else
                    {
                        hmisList = monitorsFiltered.ToArray();
                    }
                }

                // Cache the result
                try
                {
                    using (cacheLock.Lock("pIvf.GetMonitorsWorker.CacheWrite", null))
                    {
                        // Stored under rmId through BO1.QOk.jO8 after monitorsLock has been
                        // released. A failure to store it still returns the built array.
                        BO1.QOk.jO8<string, hIgO.fIgK[]>(MonitorsCache, rmId, hmisList);
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("Failed to save the monitors to the cache", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsWorkerTHROWS");
                }

                return hmisList;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorsWorkerTHROWS");
                throw new Exception("Failed in GetMonitorsWorkerTHROWS, details:" + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0));
            }
        }

        /// <summary>
        /// Combines the hIvc of attached, deduplicated monitors without splits through R6x.n68 and
        /// builds a rectangle from its G6o() and E6P() points. With allowOverlap false, the top is
        /// raised to the lowest hIvc top and the bottom lowered to the highest hIvc bottom.
        /// Example: points (0, 0) and (3840, 1280), with tops 0 and 200 and bottoms 1040 and 1280,
        /// give (0, 200, 3840, 840). Failures return Rectangle.Empty.
        /// </summary>
        public Rectangle GetTotalMonitorWorkArea(BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode, bool allowOverlap)
        {
            try
            {
                R6x.n68 fun = new R6x.n68();
                hIgO.fIgK[] monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, weirdWallpapersMode);
                for (int index = 0; index < monitors.Length; index++)
                {
                    hIgO.fIgK mi = monitors[index];
                    fun.Process(mi.hIvc);
                }
                Point firstMonPt = fun.G6o();
                Point bottomRightPt = fun.E6P();

                if (allowOverlap == false)
                {
                    // Same arguments as the first call, so this gets the same cached array unless
                    // an enumeration cleared the cache in between.
                    monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, weirdWallpapersMode);

                    // Only keep the vertical area that every monitor covers
                    for (int index = 0; index < monitors.Length; index++)
                    {
                        hIgO.fIgK mi = monitors[index];
                        if (mi.hIvc.Y > firstMonPt.Y)
                        {
                            firstMonPt.Y = mi.hIvc.Y;
                        }
                        if (mi.hIvc.Y + mi.hIvc.Height < bottomRightPt.Y)
                        {
                            bottomRightPt.Y = mi.hIvc.Y + mi.hIvc.Height;
                        }
                    }
                }

                return new Rectangle(firstMonPt.X, firstMonPt.Y, bottomRightPt.X - firstMonPt.X, bottomRightPt.Y - firstMonPt.Y);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetTotalMonitorWorkArea");
                return Rectangle.Empty;
            }
        }
        /// <summary>
        /// Combines zIvn instead of hIvc and returns the Bounds of R6x.n68 directly. Failures
        /// return Rectangle.Empty.
        /// </summary>
        public Rectangle GetTotalMonitorBounds(BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode)
        {
            try
            {
                R6x.n68 fun = new R6x.n68();
                hIgO.fIgK[] monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, weirdWallpapersMode);
                for (int index = 0; index < monitors.Length; index++)
                {
                    hIgO.fIgK mi = monitors[index];
                    fun.Process(mi.zIvn);
                }
                return fun.Bounds;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetTotalMonitorBounds");
                return Rectangle.Empty;
            }
        }
        private string SortModeApplied(BFGetMonitorsSortModeEnum sortMode, BFGetMonitorsBoundsModeEnum boundsMode, BFGetMonitorsSplitsModeEnum splitsMode, BFGetMonitorsAttachedModeEnum attachedMode, BFGetMonitorsWeirdWallpaperOnlyModeEnum weirdWallpapersMode)
        {
            return sortMode.ToString() + "-" + boundsMode.ToString() + "-" + splitsMode.ToString() + "-" + attachedMode.ToString() + "-" + weirdWallpapersMode.ToString();
        }

        /// <summary>
        /// Walks attached monitors with duplicates kept and compares each BIgo(). The first nonzero
        /// value becomes the reference, and any later different value, zero included, returns
        /// false; zeros before the reference is set are ignored. Example: 0, 2, 2 gives true, 2, 0
        /// gives false, and no monitors give true.
        /// </summary>
        public bool IsSinglePrimary()
        {
            decimal singularPrimaryIndex = 0;
            hIgO.fIgK[] monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.AllMonitors, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
            for (int index = 0; index < monitors.Length; index++)
            {
                hIgO.fIgK mi = monitors[index];
                if (singularPrimaryIndex == decimal.Zero)
                {
                    singularPrimaryIndex = mi.BIgo();
                }
                else if (singularPrimaryIndex != mi.BIgo())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Uses AllMonitors so duplicate rectangles survive the filtering. It then checks every
        /// ordered pair of distinct attached monitors for an equal zIvn.
        /// </summary>
        public bool HasMonitorsWithSameBounds()
        {
            hIgO.fIgK[] monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.AllMonitors, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
            foreach (hIgO.fIgK hmim in monitors) {
                foreach (hIgO.fIgK hmima in monitors) {
                    if (ReferenceEquals(hmim, hmima)) { continue; }
                    if (hmim.zIvn == hmima.zIvn) { return true; }
                }
            }
            return false;
        }
        /// <summary>
        /// NoSplits returns false without a query. Otherwise it returns true when any monitor in
        /// the split view has xIFG set.
        /// </summary>
        public bool IsMonitorSplitMonitors(BFGetMonitorsSplitsModeEnum splitsMode)
        {
            if (splitsMode == BFGetMonitorsSplitsModeEnum.NoSplits) return false;
            hIgO.fIgK[] monitorsWithoutSplits = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
            foreach (hIgO.fIgK hmi in monitorsWithoutSplits)
            {
                if (hmi.xIFG) return true;
            }
            return false;
        }

        /// <summary>
        /// Feeds each zIvn into R6x.n68 and returns the size of its Bounds, along with its G6o()
        /// and E6P() points. A null array throws; an empty array returns whatever the accumulator
        /// gives without input.
        /// </summary>
        public static Size GetSizeForAllMonitors(hIgO.fIgK[] monitors, out Point topLeftPoint, out Point bottomRightPoint)
        {
            if (monitors != null)
            {
                R6x.n68 fun = new R6x.n68();
                foreach (hIgO.fIgK mi in monitors)
                {
                    fun.Process(mi.zIvn);
                }
                topLeftPoint = fun.G6o();
                bottomRightPoint = fun.E6P();
                return fun.Bounds.Size;
            }
            else throw new Exception("monitors are empty");
        }

        /// <summary>The size of the desktop all the monitors span, with its top-left and bottom-right corners (GetSizeForAllMonitors).</summary>
        public static Size EIvm(hIgO.fIgK[] monitors, out Point topLeftPoint, out Point bottomRightPoint) => GetSizeForAllMonitors(monitors, out topLeftPoint, out bottomRightPoint);

        /// <summary>
        /// Lists monitors straight from EnumDisplayMonitors with no device context or clip
        /// rectangle, which covers every display monitor, independent of Monitors. Monitors with no
        /// size, a failing GetMonitorInfoW or no work area are skipped, the first and last with a
        /// log. It never throws: finding no monitors is logged and gives an empty list.
        /// </summary>
        public static List<MonitorRaw> GetDisplayMonitorsRawStructsDONOTUSE()
        {
            try
            {
                List<MonitorRaw> monitors = new List<MonitorRaw>();
                BFNativeMethods.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, (nint hMonitor, nint hdcMonitor, ref RECT lprcMonitor, nint dwData) =>
                {
                    if (hMonitor == IntPtr.Zero) return true;
                    if (lprcMonitor.Width <= 0 || lprcMonitor.Height <= 0)
                    {
                        dITI.wITl.VITc("EnumDisplayMonitors returned a monitor without a size, skipping it", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetDisplayMonitorsRawStructsDONOTUSE");
                        return true;
                    }
                    MONITORINFOEXW info = default(MONITORINFOEXW);
                    // cbSize must hold the structure size before GetMonitorInfoW. That size lets
                    // the call fill the extended MONITORINFOEXW, including szDevice.
                    info.cbSize = Marshal.SizeOf<MONITORINFOEXW>(info);
                    if (!BFNativeMethods.GetMonitorInfoW(hMonitor, ref info)) return true;
                    if (info.rcWork.Width <= 0 || info.rcWork.Height <= 0)
                    {
                        dITI.wITl.VITc("Monitor has no work area, skipping it: " + lprcMonitor.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetDisplayMonitorsRawStructsDONOTUSE");
                        return true;
                    }
                    // Stays 1 unless oIRR.hIR9.tIRZ() as an int is at least 100 and
                    // SafeGetDpiForMonitor succeeds. It is then the effective horizontal DPI over
                    // 96, the 100 percent baseline, so 144 gives 1.5 and 120 gives 1.25. dpiY is
                    // not used.
                    decimal dpiScale = decimal.One;
                    if ((int)oIRR.hIR9.tIRZ() >= 100)
                    {
                        if (FT9.xTA.SafeGetDpiForMonitor(hMonitor, GetDPIForMonitorTypeEnum.MDT_EFFECTIVE_DPI, info.ToString(), out uint dpiX, out uint dpiY))
                        {
                            dpiScale = (decimal)dpiX / 96m;
                        }
                        else
                        {
                            dITI.wITl.VITc("Could not get the DPI for monitor: " + info.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetDisplayMonitorsRawStructsDONOTUSE");
                        }
                    }
                    monitors.Add(new MonitorRaw(info.szDevice, info.rcMonitor.ToRectangle(), info.rcWork.ToRectangle(), info.dwFlags, dpiScale));
                    return true;
                }, IntPtr.Zero);

                if (monitors.Count == 0) { throw new Exception("No monitors returned from EnumDisplayMonitors -- are there no monitors on this machine?"); }
                return monitors;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetDisplayMonitorsRawStructsDONOTUSE");
                return new List<MonitorRaw>();
            }
        }
        /// <summary>
        /// Draws attached monitors as filled, bordered rectangles in a bitmap whose size
        /// MUK.DUB.GUi derives from the total size with a 625 by 800 argument. One factor, the
        /// width ratio, scales both axes. Positions are first shifted by the top-left point, so
        /// negative desktop coordinates still land inside the image. Example: total width 3840 and
        /// bitmap width 625 give about 0.1628, so a monitor at X 1920 lands at X 312 after
        /// truncation.
        /// </summary>
        public static Bitmap BuildImageForMonitorLayout(hIgO.fIgK[] monitors)
        {
            try
            {
                Size totalMonitorsSize = GetSizeForAllMonitors(monitors, out Point topLeftPoint, out Point bottomRightPoint);
                if (totalMonitorsSize.Width > 0 && totalMonitorsSize.Height > 0)
                {
                    Size size = MUK.DUB.GUi(totalMonitorsSize, Size.Empty, new Size(625, 800), 0, false);

                    decimal modifier = (((decimal)size.Width) / totalMonitorsSize.Width);

                    Bitmap btm = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                    using (Rendering.xIIa size_p = Rendering.xIIa.FromBitmap(btm, kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)))
                    {
                        // Draw the monitor layout
                        Rectangle monitorRect;
                        HashSet<hIgO.fIgK> processedMonitors = new HashSet<hIgO.fIgK>();
                        foreach (hIgO.fIgK mi in monitors)
                        {
                            // Monitors that share one zIvn are drawn once, with a label joining
                            // their wIgZ() values by plus signs. The extra monitors go into
                            // processedMonitors so the outer loop skips them. Unattached monitors
                            // are neither drawn nor named.
                            if (!mi.QIFt || processedMonitors.Contains(mi)) continue;

                            monitorRect = new Rectangle(mi.zIvn.X - topLeftPoint.X, mi.zIvn.Y - topLeftPoint.Y, mi.zIvn.Width, mi.zIvn.Height);
                            monitorRect.X = (int)(monitorRect.X * modifier);
                            monitorRect.Y = (int)(monitorRect.Y * modifier);
                            monitorRect.Width = (int)(monitorRect.Width * modifier);
                            monitorRect.Height = (int)(monitorRect.Height * modifier);

                            size_p.DrawFilledRectangle(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection), monitorRect);
                            size_p.DrawBorderInside(monitorRect, 1, kW4.DWL.tW9(true, true, false, BFColourControlsThemeEnum.AutomaticDetection));
                            processedMonitors.Add(mi);

                            // Paint the device ID
                            string s = mi.wIgZ();
                            foreach (hIgO.fIgK mi2 in monitors)
                            {
                                if (!mi2.QIFt) continue;
                                if (ReferenceEquals(mi2, mi)) { continue; }
                                if (mi2.zIvn == mi.zIvn) { s += "+" + mi2.wIgZ(); processedMonitors.Add(mi2); }
                            }

                            // The font is fitted to the rectangle by CalculateBestFontSizeTHROWS
                            // and disposed after the label is drawn.
                            using (Font font = WmB.zms.CalculateBestFontSizeTHROWS(size_p, FontStyle.Regular, monitorRect.Size, 5, 100m, s))
                            {
                                size_p.DrawString(s, font, kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection), null, monitorRect, new TIIC.xIID(TIIC.xIID.NEmO.Centre, TIIC.xIID.NEmO.Centre, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.None, false));
                            }
                        }
                    }
                    // The caller receives the new Bitmap; only the drawing wrapper is disposed
                    // here.
                    return btm;
                }
                else
                {
                    // An empty layout and any failure both give a 1 by 1 black bitmap rather than
                    // null.
                    return QIES.RIEU.GetBitmapFromColour(1, 1, Color.Black, "BuildImageForMonitorLayout empty layout");
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "BuildImageForMonitorLayout");
                return QIES.RIEU.GetBitmapFromColour(1, 1, Color.Black, "BuildImageForMonitorLayout failed");
            }
        }
        /// <summary>
        /// Runs three tests on oIFK for every ordered pair of distinct monitors. A pair that passes
        /// any test is recorded as a|b in hds, so the reversed pair is skipped later. Matching
        /// pairs are added by their wIgZ() values to one text per test, separated by blank lines
        /// through iv8.uvt.LvP. The result holds the versWarning and firstWarning texts and is
        /// empty when both are empty.
        /// </summary>
        public static string GetMonitorIdWarnings(IEnumerable<hIgO.fIgK> monitors)
        {
            string firstWarning = "";
            string horiWarning = "";
            string versWarning = "";
            HashSet<string> hds = new HashSet<string>();
            foreach (hIgO.fIgK mi in monitors)
            {
                foreach (hIgO.fIgK mi2 in monitors)
                {
                    if (ReferenceEquals(mi, mi2)) continue;
                    if (hds.Contains(mi.wIgZ() + "|" + mi2.wIgZ())) continue;
                    if (hds.Contains(mi2.wIgZ() + "|" + mi.wIgZ())) continue;
                    if (mi.oIFK.xIQj(mi2.oIFK))
                    {
                        hds.Add(mi.wIgZ() + "|" + mi2.wIgZ());
                        iv8.uvt.LvP(ref horiWarning, "\r\n\r\n", mi.wIgZ() + " " + mi2.wIgZ());
                    }
                    if (mi.oIFK.RIQE(mi2.oIFK))
                    {
                        hds.Add(mi.wIgZ() + "|" + mi2.wIgZ());
                        iv8.uvt.LvP(ref versWarning, "\r\n\r\n", mi.wIgZ() + " " + mi2.wIgZ());
                    }
                    if (mi.oIFK.YIQn(mi2.oIFK))
                    {
                        hds.Add(mi.wIgZ() + "|" + mi2.wIgZ());
                        iv8.uvt.LvP(ref firstWarning, "\r\n\r\n", mi.wIgZ() + " " + mi2.wIgZ());
                    }
                }
            }
            string fullWarning = "";
            if (versWarning.Length > 0) { iv8.uvt.LvP(ref fullWarning, "\r\n\r\n", "See the first warning message regarding: \r\n\r\n" + versWarning); }
            if (firstWarning.Length > 0) { iv8.uvt.LvP(ref fullWarning, "\r\n\r\n", "See the first warning message regarding: \r\n\r\n" + firstWarning); }
            return fullWarning;
        }

        /// <summary>
        /// The THROWS variants turn a null result into an exception. They can still return the
        /// placeholder monitor when noMatchMode is Empty.
        /// </summary>
        public hIgO.fIgK GetMonitorForWindowsTaskbarTHROWS(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitorForWindowsTaskbar(noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor within GetMonitorForWindowsTaskbar with relaxed requirements"); }
        /// <summary>
        /// Finds the taskbar window through AIkK.CIkB.cIkm and returns the monitor holding the
        /// largest part of its rectangle. If the taskbar or its rectangle cannot be found, the
        /// catch returns null for every mode but Empty, Primary included. Empty gives the
        /// placeholder.
        /// </summary>
        public hIgO.fIgK? GetMonitorForWindowsTaskbar(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                nint wHnd = AIkK.CIkB.cIkm(false); if (wHnd == IntPtr.Zero) throw new Exception("Could not find windows taskbar");
                if (HIo5.gIoh.IIot(wHnd, out Rectangle rect) == false) throw new Exception("Could not get windows taskbar dimensions");
                return GetMonitor(rect, false, noMatchMode, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorForWindowsTaskbar");
                if (noMatchMode != BFMonitorNoMatchModeEnum.Empty) return null;
                return new hIgO.fIgK(owner, IIHP.NIHG.gIHb(owner, "X DO NOT USE X"), null, 0U, 0U, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.GetMonitorEmptyMatch, "", 9999U, default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), BFNativeEnums.DisplayConfigScalingEnum.NULL);
            }
        }

        public hIgO.fIgK GetMonitorForPrimaryTHROWS(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitorForPrimary(noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor within GetMonitorForPrimary with relaxed requirements"); }
        /// <summary>
        /// Returns the first monitor with fIFV set in the attached, deduplicated view for the given
        /// split mode. With splits, this is the split monitor that holds the flag. When none is
        /// found, only Empty gives the placeholder; Primary and the other modes give null here.
        /// </summary>
        public hIgO.fIgK? GetMonitorForPrimary(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                hIgO.fIgK[]? monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                for (int index = 0; index < monitors.Length; index++)
                {
                    hIgO.fIgK? mi = monitors[index];
                    if (mi.fIFV) { return mi; }
                }
                throw new Exception("no monitor with isPrimary = true");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorForPrimary");
                if (noMatchMode != BFMonitorNoMatchModeEnum.Empty) return null;
                return new hIgO.fIgK(owner, IIHP.NIHG.gIHb(owner, "X DO NOT USE X"), null, 0U, 0U, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.GetMonitorEmptyMatch, "", 9999U, default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), BFNativeEnums.DisplayConfigScalingEnum.NULL);
            }
        }

        /// <summary>The primary monitor (GetMonitorForPrimaryTHROWS); the layout panel shows it alone when it is set to a single monitor.</summary>
        public hIgO.fIgK jIvw(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) => GetMonitorForPrimaryTHROWS(noMatchMode, splitsMode);

        /// <summary>
        /// Looks up the monitor under the point from WFT.nFX.vFH(true). An exception there falls
        /// back to GetMonitorForPrimary with the same noMatchMode.
        /// </summary>
        public hIgO.fIgK GetMonitorForMouseCursorTHROWS(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitorForMouseCursor(noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor within GetMonitorForMouseCursor with relaxed requirements"); }
        public hIgO.fIgK? GetMonitorForMouseCursor(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                BFPoint mouseLocation = WFT.nFX.vFH(true);
                return GetMonitor(mouseLocation.ToSystemDrawingPoint(), noMatchMode, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorForMouseCursor");
                return GetMonitorForPrimary(noMatchMode, splitsMode);
            }
        }

        public hIgO.fIgK GetMonitorTHROWS(Point point, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(point, noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        /// <summary>
        /// The Point and POINT overloads hand their coordinates to the x, y search.
        /// </summary>
        public hIgO.fIgK? GetMonitor(Point point, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(point.X, point.Y, noMatchMode, splitsMode); }
        public hIgO.fIgK GetMonitorTHROWS(POINT point, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(point, noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        public hIgO.fIgK? GetMonitor(POINT point, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(point.X, point.Y, noMatchMode, splitsMode); }
        public hIgO.fIgK GetMonitorTHROWS(int x, int y, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(x, y, noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        /// <summary>
        /// Searches attached, deduplicated monitors in SortByDeviceID order. Rectangle.Contains
        /// includes the left and top edges but not the right and bottom ones. So with 1920-wide
        /// monitors at X 0 and X 1920, x 1920 belongs to the second. A point on no monitor, or any
        /// exception, is resolved by GetNoMatchMonitor.
        /// </summary>
        public hIgO.fIgK? GetMonitor(int x, int y, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                hIgO.fIgK[]? monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                for (int a = 0; a < monitors.Length; a++)
                {
                    hIgO.fIgK mi = monitors[a];
                    if (mi.zIvn.Contains(x, y))
                    {
                        return mi;
                    }
                }
                return GetNoMatchMonitor(noMatchMode, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitor");
                return GetNoMatchMonitor(noMatchMode, splitsMode);
            }
        }

        public static hIgO.fIgK GetMonitorTHROWS(List<hIgO.fIgK> SomeMonitors, int x, int y) { return GetMonitor(SomeMonitors, x, y) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        /// <summary>
        /// Works on the given list only, with no filtering or enumeration. A null list is logged
        /// and gives null, as does a point outside every monitor.
        /// </summary>
        public static hIgO.fIgK? GetMonitor(List<hIgO.fIgK> monitors, int x, int y)
        {
            try
            {
                if (monitors == null) { throw new Exception("monitors can not be null"); }
                foreach (hIgO.fIgK mi in monitors)
                {
                    if (mi.zIvn.Contains(x, y))
                    {
                        return mi;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitor");
                return null;
            }
        }
        public hIgO.fIgK GetMonitorTHROWS(RECT relativeTo, bool rectMatchBoundsExact, BFMonitorNoMatchModeEnum monitorNoMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(relativeTo, rectMatchBoundsExact, monitorNoMatchMode, splitsMode) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        public hIgO.fIgK? GetMonitor(RECT rect, bool rectMatchBoundsExact, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(rect.ToRectangle(), rectMatchBoundsExact, noMatchMode, splitsMode); }
        public hIgO.fIgK GetMonitorTHROWS(Rectangle a, bool b, BFMonitorNoMatchModeEnum c, BFGetMonitorsSplitsModeEnum d) { return GetMonitor(a, b, c, d) ?? throw new Exception("Could not find monitor contains point with relaxed requirements"); }
        public hIgO.fIgK? GetMonitor(Rectangle rect, bool rectMatchBoundsExact, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                hIgO.fIgK[]? monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                // Exact: the first attached monitor whose bounds equal the rectangle. Otherwise the
                // one that holds the largest part of it; the first in device-ID order wins a tie.
                hIgO.fIgK? best = null;
                // long keeps width times height from overflowing int on very large rectangles.
                // Rectangle.Intersect gives an empty rectangle when there is no overlap. Its area
                // of 0 never beats bestArea, so a monitor that does not touch rect is never
                // chosen.
                long bestArea = 0;
                for (int a = 0; a < monitors.Length; a++)
                {
                    hIgO.fIgK mi = monitors[a];
                    if (rectMatchBoundsExact)
                    {
                        if (mi.zIvn == rect) return mi;
                        continue;
                    }
                    Rectangle overlap = Rectangle.Intersect(mi.zIvn, rect);
                    long area = (long)overlap.Width * overlap.Height;
                    if (area > bestArea)
                    {
                        best = mi;
                        bestArea = area;
                    }
                }
                return best ?? GetNoMatchMonitor(noMatchMode, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitor");
                return GetNoMatchMonitor(noMatchMode, splitsMode);
            }
        }
        public hIgO.fIgK GetMonitorTHROWS(uint monitorID, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode) { return GetMonitor(monitorID, noMatchMode, splitsMode) ?? throw new Exception("Could not find monitor by ID with relaxed requirements"); }
        /// <summary>
        /// Searches the widest view, including unattached and duplicate monitors, but still without
        /// WeirdWallpaperOnlyIgnoreForMonitorConfig monitors. An ID belonging to one of those goes
        /// to GetNoMatchMonitor.
        /// </summary>
        public hIgO.fIgK? GetMonitor(uint monitorID, BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                hIgO.fIgK[]? monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.AllMonitors, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAll, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                for (int a = 0; a < monitors.Length; a++)
                {
                    hIgO.fIgK mi = monitors[a];
                    if (mi.YIg3() == monitorID)
                    {
                        return mi;
                    }
                }
                return GetNoMatchMonitor(noMatchMode, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorCONTAINSFromPointRelaxed");
                return GetNoMatchMonitor(noMatchMode, splitsMode);
            }
        }

        /// <summary>
        /// Tries in turn: the only monitor where wiC.RiD.PiO of its zIvn and the window rectangle
        /// equals its full area; among several, the first holding the point from WFT.nFX.aFr; the
        /// monitor with the largest overlap; the mouse monitor; and the primary. A hidden window,
        /// or a failing IIot, skips straight to the mouse monitor.
        /// </summary>
        public hIgO.fIgK GetMonitorForWindowTHROWS(IntPtr windowHandle, BFGetMonitorsSplitsModeEnum splitsMode)
        {
            try
            {
                if (HIo5.gIoh.IsWindowVisible(windowHandle, "", out string s, true) && HIo5.gIoh.IIot(windowHandle, out Rectangle windowBounds))
                {
                    hIgO.fIgK[] monitors = GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, splitsMode, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                    List<hIgO.fIgK> possibleMonitors = new List<hIgO.fIgK>();
                    for (int index = 0; index < monitors.Length; index++)
                    {
                        hIgO.fIgK monitor = monitors[index];
                        if (wiC.RiD.PiO(monitor.zIvn, windowBounds) == monitor.zIvn.Width * monitor.zIvn.Height) { possibleMonitors.Add(monitor); }
                    }
                    if (possibleMonitors.Count == 1) { return possibleMonitors[0]; }
                    if (possibleMonitors.Count > 1 && WFT.nFX.aFr(out BFPoint testPoint))
                    {
                        foreach (hIgO.fIgK monitor in possibleMonitors)
                        {
                            if (wiC.RiD.Contains(monitor.zIvn, testPoint))
                            {
                                return monitor;
                            }
                        }
                    }
                    hIgO.fIgK? monitorForBounds = GetMonitor(windowBounds, false, BFMonitorNoMatchModeEnum.Null, splitsMode);
                    if (monitorForBounds != null) { return monitorForBounds; }
                }
                hIgO.fIgK? monitorToUse = GetMonitorForMouseCursor(BFMonitorNoMatchModeEnum.Null, splitsMode);
                if (monitorToUse != null) { return monitorToUse; }

                // No monitor found given the window handle, try against the primary
                return GetMonitorForPrimaryTHROWS(BFMonitorNoMatchModeEnum.Null, splitsMode);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "aIvs", "GetMonitorForWindow");
                // As at the end of the try, GetMonitorForPrimaryTHROWS in Null mode throws when no
                // primary is found, so an exception can still leave this method.
                return GetMonitorForPrimaryTHROWS(BFMonitorNoMatchModeEnum.Null, splitsMode);
            }
        }
        /// <summary>
        /// Primary asks GetMonitorForPrimary in Empty mode, so it gets a real primary or the
        /// placeholder and never null. Empty builds a new placeholder on every call. Null and any
        /// other mode give null.
        /// </summary>
        private hIgO.fIgK? GetNoMatchMonitor(BFMonitorNoMatchModeEnum noMatchMode, BFGetMonitorsSplitsModeEnum splitMode)
        {
            if (noMatchMode == BFMonitorNoMatchModeEnum.Primary)
            {
                return GetMonitorForPrimary(BFMonitorNoMatchModeEnum.Empty, splitMode);
            }
            else if (noMatchMode == BFMonitorNoMatchModeEnum.Empty)
            {
                return new hIgO.fIgK(owner, IIHP.NIHG.gIHb(owner, "X DO NOT USE X"), null, 0U, 0U, "", "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.GetMonitorEmptyMatch, "", 9999U, default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), default(BFNativeDisplayConfig.ID), default(LUID), BFNativeEnums.DisplayConfigScalingEnum.NULL);
            }
            return null;
        }

        /// <summary>
        /// Holds one EnumDisplayMonitors entry as built by GetDisplayMonitorsRawStructsDONOTUSE.
        /// The setters are private, so values come only through the constructor.
        /// </summary>
        [Serializable]
        public class MonitorRaw
        {
            public string DeviceName { get; private set; } = "";
            public Rectangle Bounds { get; private set; } = Rectangle.Empty;
            public Rectangle Workarea { get; private set; } = Rectangle.Empty;
            public BFNativeEnums.MonitorInfoFlags Flags { get; private set; }
            public decimal DpiScale { get; private set; } = decimal.One;

            public MonitorRaw(string deviceName, Rectangle bounds, Rectangle workarea, BFNativeEnums.MonitorInfoFlags flags, decimal dpiScale)
            {
                DeviceName = deviceName;
                Bounds = bounds;
                Workarea = workarea;
                Flags = flags;
                DpiScale = dpiScale;
            }

            public override string ToString()
            {
                return $"{DeviceName} bounds: {wiC.RiD.ToStringBF(Bounds)} workarea: {wiC.RiD.ToStringBF(Workarea)} flags: {Flags.ToString()} dpi scale: {wOB.SOs.dOK(DpiScale, null)}";
            }
        }
    }
}
