/*
 * Holds one display path together with its source and target mode info. The constructor copies
 * their IDs into readonly fields, and CompareTo defines the sort order between monitors.
 */
using System;
using System.Drawing;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using BFClientTools.BFPublicEnums;

namespace rIHj
{
    public class TIHI : IComparable<TIHI>
    {
		#region BasicMonitorDataDetails
		internal bool primary;
        internal bool sourceInfoExtraDetailsSupported;
        internal BFMonitorTypeEnum bfMonitorTypeFromP1Is2;
        internal IIHP.NIHG bfIndepDataLinks;
        /// <summary>
        /// Kept as passed to the constructor, while pathInfo can be reassigned later. The logical
        /// IDs come from this copy, so they do not follow later changes to pathInfo.
        /// </summary>
        internal readonly DISPLAYCONFIG_PATH_INFO initialpathInfo;
        internal DISPLAYCONFIG_PATH_INFO pathInfo;
        internal readonly DISPLAYCONFIG_MODE_INFO sourceInfoModeInfo;
        internal readonly DISPLAYCONFIG_MODE_INFO targetInfoModeInfo;
        /// <summary>
        /// Defaults to Other unless set. CompareTo sorts by its numeric value.
        /// </summary>
        internal BFMonitorOutputTechnologySortEnum outputTechnologySortEnum = BFMonitorOutputTechnologySortEnum.Other;
        internal readonly uint index;
        internal readonly uint monitorID;
        internal readonly uint autoOrder;
        internal Rectangle bounds = Rectangle.Empty;
        internal string deviceName = "";
        internal string displayNameShort = "";
        internal string bfDISPLAYDEVICEName = "";
        /// <summary>
        /// The default of 9999u sorts an unset priority after any lower, explicitly set priority.
        /// </summary>
        internal uint monitorPriority = 9999u;
        internal DisplayConfigRotationEnum OrientationRaw;
        internal DisplayConfigRotationEnum OrientationRawOriginal;
        internal BFMonitorDriverModeEnum monitorDriverModeEnum;
        internal readonly ID targetInfoId;
        internal readonly LUID targetInfoAdaptorId;
        internal readonly ID sourceInfoId;
        internal readonly LUID sourceInfoAdaptorId;
        internal readonly ID logicalTargetInfoId;
        internal readonly LUID logicalTargetInfoAdaptorId;
        internal readonly ID logicalSourceInfoId;
        internal readonly LUID logicalSourceInfoAdaptorId;
        internal readonly DisplayConfigScalingEnum scalingEnum;
        #endregion BasicMonitorDataDetails

        #region Constructor
        internal TIHI(DISPLAYCONFIG_PATH_INFO pathInfo, DISPLAYCONFIG_MODE_INFO sourceModeInfo, DISPLAYCONFIG_MODE_INFO targetModeInfo, uint index, uint monitorID, uint autoOrder)
        {
            initialpathInfo = pathInfo;
            this.pathInfo = pathInfo;
            sourceInfoModeInfo = sourceModeInfo;
            targetInfoModeInfo = targetModeInfo;
            this.index = index;
            this.monitorID = monitorID;
            this.autoOrder = autoOrder;

            // The adapter ID and ID of each mode info are copied, next to the target and source
            // IDs of the path.
            targetInfoId = targetInfoModeInfo.id;
            targetInfoAdaptorId = targetInfoModeInfo.adapterId;
            sourceInfoId = sourceInfoModeInfo.id;
            sourceInfoAdaptorId = sourceInfoModeInfo.adapterId;
            logicalTargetInfoId = initialpathInfo.targetInfo.id;
            logicalTargetInfoAdaptorId = initialpathInfo.targetInfo.adapterId;
            logicalSourceInfoId = initialpathInfo.sourceInfo.id;
            logicalSourceInfoAdaptorId = initialpathInfo.sourceInfo.adapterId;
            scalingEnum = initialpathInfo.targetInfo.scaling;
        }
        #endregion Constructor

        #region EqualityComparison
        /// <summary>
        /// Ties are broken in stages: target adapter LowPart, output technology, then target ID
        /// LowPart and priority in an order that depends on PnDx(), then primary, and finally
        /// source ID LowPart.
        /// </summary>
        [zcq.Gca]
        public int CompareTo(TIHI monitor)
        {
            // Any instance sorts after null.
            if (monitor == null)
            {
                return 1;
            }

            // Only the LowPart of the adapter LUID is compared.
            if (pathInfo.targetInfo.adapterId.LowPart != monitor.pathInfo.targetInfo.adapterId.LowPart)
            {
                return pathInfo.targetInfo.adapterId.LowPart.CompareTo(monitor.pathInfo.targetInfo.adapterId.LowPart);
            }

            if (outputTechnologySortEnum != monitor.outputTechnologySortEnum)
            {
                uint num32 = (uint)outputTechnologySortEnum;
                return num32.CompareTo((uint)monitor.outputTechnologySortEnum);
            }

            // PnDx() decides which comes first. For example, say priorities are 1 and 2 and target
            // IDs are 5 and 3. When PnDx() is 1, the priority-1 monitor sorts first. Otherwise the
            // monitor with target ID 3 sorts first.
            if (tImF.GImg.mImM.PnDx() != 1)
            {
                if (pathInfo.targetInfo.id.LowPart != monitor.pathInfo.targetInfo.id.LowPart)
                {
                    return pathInfo.targetInfo.id.LowPart.CompareTo(monitor.pathInfo.targetInfo.id.LowPart);
                }

                if (monitorPriority != monitor.monitorPriority)
                {
                    return monitorPriority.CompareTo(monitor.monitorPriority);
                }
            }
            else
            {
                if (monitorPriority != monitor.monitorPriority)
                {
                    return monitorPriority.CompareTo(monitor.monitorPriority);
                }

                if (pathInfo.targetInfo.id.LowPart != monitor.pathInfo.targetInfo.id.LowPart)
                {
                    return pathInfo.targetInfo.id.LowPart.CompareTo(monitor.pathInfo.targetInfo.id.LowPart);
                }
            }

            if (primary != monitor.primary)
            {
                // The operands are swapped so a primary monitor sorts before a non-primary one:
                // false.CompareTo(true) gives -1 for the primary side.
                return monitor.primary.CompareTo(primary);
            }

            // Last tie-breaker, so two paths that differ only in source ID still get a fixed
            // order.
            return pathInfo.sourceInfo.id.LowPart.CompareTo(monitor.pathInfo.sourceInfo.id.LowPart);
        }
        #endregion EqualityComparison

        #region ToStringMethods
        [zcq.Gca]
        public override string ToString()
        {
            // Calls WIQd() on bfIndepDataLinks, which the constructor never assigns, so it must be
            // set before ToString is used.
            return $"{bfIndepDataLinks.WIQd()} ({deviceName}) | Bounds={bounds}";
        }
        #endregion ToStringMethods
    }
}
