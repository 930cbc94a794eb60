using System;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvoRio;
using static ElvoRio.BFPublicEnums;

namespace hIgO
{
    /// <summary>
    /// What the monitor configuration (SIQ3.uIQ5) reads of an enumerated monitor: its place in the
    /// display configuration's path and mode arrays, its rate and scaling, and its DPI scale range.
    /// </summary>
    public partial class fIgK
    {
        /// <summary>The monitor's bounds on the virtual desktop (zIvn).</summary>
        public Rectangle Bounds => zIvn;

        /// <summary>The scaling of the monitor's display path.</summary>
        public BFNativeEnums.DisplayConfigScalingEnum DisplayConfigScaling => scaling;

        /// <summary>The scaling of the monitor's display path (DisplayConfigScaling).</summary>
        public BFNativeEnums.DisplayConfigScalingEnum xIFm => DisplayConfigScaling;

        /// <summary>The adapter of the monitor's display source.</summary>
        public BFNativeStructs.LUID vIF3 => sourceAdapterId;

        /// <summary>The id of the monitor's display source.</summary>
        public BFNativeDisplayConfig.ID NIF5 => sourceId;

        /// <summary>The refresh rate the monitor runs at.</summary>
        public GIHB.FIHs RefreshRateRational()
        {
            return refreshRate;
        }

        /// <summary>The refresh rate the monitor runs at (RefreshRateRational).</summary>
        public GIHB.FIHs IIFU()
        {
            return RefreshRateRational();
        }

        /// <summary>
        /// True for a monitor the display enumeration found (the new or the classic API); false for
        /// a stand-in (from a server, the error fallback, or an empty match), which the monitor
        /// configuration can't set.
        /// </summary>
        public bool LIgh()
        {
            return addSource == BFMonitorAddSource.NewApi || addSource == BFMonitorAddSource.ClassicApi;
        }

        /// <summary>True when the monitor is not attached to the desktop.</summary>
        public bool IsInactive()
        {
            return !QIFt;
        }

        /// <summary>The index of the monitor's path in the display configuration's path array.</summary>
        public uint PathIndex()
        {
            return TIFE();
        }

        /// <summary>The index of the path's source mode in the mode array; DISPLAYCONFIG_PATH_MODE_IDX_INVALID without a path.</summary>
        public uint SourceModeIndex()
        {
            return raw != null ? raw.pathInfo.sourceInfo.sourceModeInfo.Union1_ModeInfoIdx : BFNativeDisplayConfig.DISPLAYCONFIG_PATH_MODE_IDX_INVALID;
        }

        /// <summary>The index of the path's target mode in the mode array; DISPLAYCONFIG_PATH_MODE_IDX_INVALID without a path.</summary>
        public uint TargetModeIndex()
        {
            return raw != null ? raw.pathInfo.targetInfo.targetModeInfo.Union1_ModeInfoIdx : BFNativeDisplayConfig.DISPLAYCONFIG_PATH_MODE_IDX_INVALID;
        }

        /// <summary>
        /// The DPI scaling of the monitor's source: the display configuration gives the lowest,
        /// current and highest step relative to the recommended one, which sits as many steps up
        /// DpiValues as the lowest is below it. Null when the values can't be read (not Windows,
        /// or a step outside DpiValues).
        /// </summary>
        public vIv0.JIvC GetDpiScalingInfo()
        {
            try
            {
                BFNativeDisplayConfig.DISPLAYCONFIG_SOURCE_DPI_SCALE_GET dpiScaleGet = default(BFNativeDisplayConfig.DISPLAYCONFIG_SOURCE_DPI_SCALE_GET);
                dpiScaleGet.header.type = BFNativeEnums.DisplayConfigGetDeviceInfoFlagsEnum.DISPLAYCONFIG_DEVICE_INFO_GET_DPI_SCALE;
                dpiScaleGet.header.size = (uint)Marshal.SizeOf(dpiScaleGet);
                dpiScaleGet.header.adapterId = vIF3;
                dpiScaleGet.header.id = NIF5;
                if (BFNativeDisplayConfig.DisplayConfigGetDeviceInfo(ref dpiScaleGet) != BFNativeEnums.HResultCodesEnum.ERROR_SUCCESS)
                    return null;

                uint[] dpiValues = BFNativeDisplayConfig.DpiValues;
                int recommendedIndex = Math.Abs(dpiScaleGet.minScaleRel);
                int minIndex = recommendedIndex + dpiScaleGet.minScaleRel;
                int currentIndex = recommendedIndex + dpiScaleGet.curScaleRel;
                int maxIndex = recommendedIndex + dpiScaleGet.maxScaleRel;
                if (recommendedIndex >= dpiValues.Length || currentIndex < 0 || currentIndex >= dpiValues.Length || maxIndex < 0 || maxIndex >= dpiValues.Length)
                    return null;

                return new vIv0.JIvC
                {
                    XIvR = dpiValues[currentIndex],
                    JIvA = dpiValues[minIndex],
                    iIv9 = dpiValues[maxIndex],
                    oIvN = dpiValues[recommendedIndex],
                };
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "hIgO", "GetDpiScalingInfo");
                return null;
            }
        }
    }
}
