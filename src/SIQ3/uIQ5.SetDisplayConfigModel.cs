/*
 * Reconciles one wanted monitor description with its enumerated counterpart by editing the shared
 * displayConfigModes and displayConfigPaths arrays of hc in place. Each difference is recorded
 * through the uIQ5.SetNeedsApplyReason helpers into the needsApply and needsApplyReason fields.
 * The steps run in a fixed order (pixel format, size, position, orientation, scaling, then refresh
 * rate), each indexing the arrays with positions read from monitorFromEnum and writing values from
 * monitorToSet. Most writes are gated by vyB.xys.ayJ on the index; when that check fails a Warn
 * entry goes to dITI.wITl.VITc instead. Anything not touched here keeps what the arrays already
 * held, and every return path gives true.
 */
using System;
using System.Media;
using System.Linq;
using System.Collections.Concurrent;
using System.Text.Json.Serialization;
using System.Security.Principal;
using System.Drawing;
using System.Runtime.CompilerServices;

using ElvoRio;
using ElvoRio.BFPublicClasses;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFPublicFuncs;
using BFClientTools.BFPublicInterfaces;
using BFClientTools.BFPublicPrimitives;
using BFClientTools.BFPublicStructs;
using BFClientTools.BFPublicStructs.v2.BFCapabilityAccess;
using BFClientTools.BFUtilities;
using static ElvoRio.BFNativeEnums;
using GarneNix.Extensions;
using ViU;
using BFClientTools.BFNativeStructs;

using static ElvoRio.BFNativeUser32;
using static ElvoRio.BFNativeUser32.ENUM_CURRENT_SETTINGS;
using static ElvoRio.BFNativeUser32.ChangeDisplaySettingsEx_Enum;
using static ElvoRio.BFNativeUser32.ChangeDisplaySettings_Flags;

using static ElvoRio.BFNativeMsi;
using static ElvoRio.BFNativeMsi.MsiInstallProductError;

using static ElvoRio.BFNativeAdvapi32;
using static ElvoRio.BFNativeAdvapi32.ServiceBootFlag;
using static ElvoRio.BFNativeAdvapi32.ServiceCurrentStatus;
using static ElvoRio.BFNativeAdvapi32.ServiceErrorControl;
using static ElvoRio.BFNativeAdvapi32.ServiceStartConfiguration;

using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO_TYPE;
using static ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_DEVICE_INFO_TYPE;
using static ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS;
using static ElvoRio.BFNativeDisplayConfig.QUERY_DISPLAY_CONFIG_FLAGS;
using static ElvoRio.BFNativeDisplayConfig.GET_ADVANCED_COLOR_INFO_Flags;
using static ElvoRio.BFNativeDisplayConfig.SET_ADVANCED_COLOR_STATE;
using static ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_DEFAULT_COLOR_MODE;
using static ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_SPECIALIZED_COLOR_MODE;
using static ElvoRio.BFPublicClasses.BFSimpleLog;
using static ElvoRio.BFPublicFuncs.BFCommon;
using static ElvoRio.BFPublicStructs.FuncResults.BFTimedStructs;


using static SIQ3.uIQ5;
using static SIQ3.uIQ;
using static SIQ3.uIQ.uRB;
using static SIQ3.tUIQ;
using static SIQ3.CalibrativelyArchaicHereticallyDioecious;

namespace SIQ3
{
    public abstract partial class uIQ5 : uIQ
    {
        private sealed partial class hc
        {
        /// <summary>
        /// Compares the monitor to set with the enumerated monitor, records every difference in needsApply/needsApplyReason
        /// and writes the wanted values into displayConfigModes and displayConfigPaths.
        /// </summary>
        /// <param name="monitorToSet"></param>
        /// <param name="monitorFromEnum"></param>
        /// <returns></returns>
        private bool SetDisplayConfigModel(
                                        kE1U monitorToSet,
                                        hIgO.fIgK monitorFromEnum)
        {
            // A detached monitor gets no edits and adds no reason, so its mode and path entries
            // stay exactly as enumerated.
            if (!monitorToSet.IsAttached)
            {
                return true;
            }

            /*01*/
            if (vyB.xys.ayJ(monitorFromEnum.SourceModeIndex(), displayConfigModes))
            {
                // Unlike the later steps, this call is made whenever the source mode index passes
                // the check, not only on a difference; the current pixel format and 32BPP are
                // passed in, and whatever the helper returns is written back into the source mode.
                displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.pixelFormat = uIQ5.SetNeedsApplyReasonEnum<ElvoRio.BFNativeEnums.DisplayConfigPixelFormatEnum>(
                  true,
                ref needsApply, ref needsApplyReason,
                         " DsplCfg_SourceMode_PixelFormat", myX.bfMessageS.QuitForeground,
                monitorToSet,
                         " !DsplCfg_SourceMode_PixelFormat",
                  displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.pixelFormat, DisplayConfigPixelFormatEnum.DISPLAYCONFIG_PIXELFORMAT_32BPP);
            }

            /*02*/
            if (monitorToSet.Bounds.Size != monitorFromEnum.Bounds.Size)
            {
                // Size is compared as a whole, so a change in width alone or height alone both
                // land here and are recorded before any array is edited.
                uIQ5.SetNeedsApplyReasonAlwaysApply(
                          ref needsApply, ref needsApplyReason,
                          myX.bfMessageS.Laex9 + myX.bfMessageS.resX2560Chg, myX.bfMessageS.Laex9 + myX.bfMessageS.resY0Chg,
                          monitorToSet,
                          myX.bfMessageS.Laex9 + myX.bfMessageS.resChg,
                          monitorToSet.Bounds.Size.ToStringBF(), monitorFromEnum.Bounds.Size.ToStringBF());

                // The source mode carries the desktop size; e.g. wanted bounds of 2560x1440 set
                // sourceMode.width to 2560 and height to 1440.
                if (vyB.xys.ayJ(monitorFromEnum.SourceModeIndex(), displayConfigModes))
                {
                    displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.width = monitorToSet.Bounds.Width;
                    displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.height = monitorToSet.Bounds.Height;
                }
                else
                {
                    // When the source mode index fails the check, the size change is still
                    // recorded in needsApplyReason above, but no source size is written.
                    dITI.wITl.VITc("Source mode not found, size not applied for monitor: " + monitorToSet.ToString()
                        , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                        , myClassName, nameof(SetDisplayConfigModel), 55);
                }

                // The target mode is checked on its own index, so the source write above can
                // succeed while this one is skipped, or the reverse.
                if (vyB.xys.ayJ(monitorFromEnum.TargetModeIndex(), displayConfigModes))
                {
                    // Active and total signal size are both set to the bounds, so for 2560x1440
                    // all four fields become 2560 or 1440 and no blanking is kept.
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.activeSize.cx = monitorToSet.Bounds.Width;
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.activeSize.cy = monitorToSet.Bounds.Height;
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.totalSize.cx = monitorToSet.Bounds.Width;
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.totalSize.cy = monitorToSet.Bounds.Height;
                }
                else
                {
                    dITI.wITl.VITc("Target mode not found, size not applied for monitor: " + monitorToSet.ToString()
                        , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                        , myClassName, nameof(SetDisplayConfigModel), 67);
                }
            }

            /*03*/
            if (monitorToSet.Bounds.Location != monitorFromEnum.Bounds.Location)
            {
                // Position is compared separately from size, so a monitor that only moved records
                // just this reason and keeps its mode sizes.
                uIQ5.SetNeedsApplyReasonAlwaysApply(
                        ref needsApply, ref needsApplyReason,
                        " DsplCfg_SourceMode_Pos", myX.bfMessageS.QuitForeground,
                        monitorToSet,
                        " !DsplCfg_SourceMode_Pos",
                        monitorToSet.Bounds.Location.ToStringBF(), monitorFromEnum.Bounds.Location.ToStringBF());

                // Only the source mode holds the desktop position; the target mode is not touched
                // for a move.
                if (vyB.xys.ayJ(monitorFromEnum.SourceModeIndex(), displayConfigModes))
                {
                    displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.position.X = monitorToSet.Bounds.Location.X;
                    displayConfigModes[monitorFromEnum.SourceModeIndex()].sourceMode.position.Y = monitorToSet.Bounds.Location.Y;
                }
                else
                {
                    dITI.wITl.VITc("Source mode not found, position not applied for monitor: " + monitorToSet.ToString()
                        , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                        , myClassName, nameof(SetDisplayConfigModel), 83);
                }
            }

            /*04*/
            if (monitorToSet.Orientation != monitorFromEnum.Orientation)
            {
                // Two rotation tables follow, chosen by whether the raw orientation differs from
                // the raw orientation first read; the first table gives each wanted orientation
                // the rotation of the second table turned back by 90 degrees.
                if (monitorFromEnum.OrientationRaw != monitorFromEnum.OrientationRawOriginal)
                {
                    uIQ5.SetNeedsApplyReasonAlwaysApply(
                        ref needsApply, ref needsApplyReason,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.orientChg, myX.bfMessageS.Laex9 + myX.bfMessageS.ScaleRenderOrientChg,
                        monitorToSet,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.orientChg,
                        monitorToSet.Orientation.ToString(), monitorFromEnum.Orientation.ToString());

                    // Identity is written first as the fallback, so an orientation that matches
                    // none of the four branches leaves the path unrotated rather than keeping its
                    // old rotation.
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;

                    // In this table Landscape maps to 270, LandscapeFlipped to 90, Portrait to
                    // identity and PortraitFlipped to 180.
                    if (monitorToSet.Orientation == BFMonitorOrientationEnum.Landscape)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.LandscapeFlipped)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.Portrait)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.PortraitFlipped)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180;
                    }
                    else
                    {
                        // Reached only for an orientation outside the four named values; the
                        // identity written above stays in place.
                        dITI.wITl.VITc("An actual bug in BFClientLib.  orientation is neg, pls fix; we are just exiting buddy.   for monitorToSet =" + monitorToSet.ToString()
                            , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                            , myClassName, nameof(SetDisplayConfigModel), 123);
                    }
                }
                else
                {
                    // Same reason strings as the other table, so needsApplyReason does not show
                    // which table was used.
                    uIQ5.SetNeedsApplyReasonAlwaysApply(
                        ref needsApply, ref needsApplyReason,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.orientChg, myX.bfMessageS.Laex9 + myX.bfMessageS.ScaleRenderOrientChg,
                        monitorToSet,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.orientChg,
                        monitorToSet.Orientation.ToString(), monitorFromEnum.Orientation.ToString());

                    // Identity again acts as the fallback for an orientation outside the four
                    // handled values.
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;

                    if (monitorToSet.Orientation == BFMonitorOrientationEnum.Landscape)//Landscape is normal, Portrait is turned ccw
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.LandscapeFlipped)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE180;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.Portrait)
                    {
                        // Here each step from Landscape adds a quarter turn: Portrait is 90,
                        // LandscapeFlipped 180 and PortraitFlipped 270.
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90;
                    }
                    else if (monitorToSet.Orientation == BFMonitorOrientationEnum.PortraitFlipped)
                    {
                        displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE270;
                    }
                    else
                    {
                        dITI.wITl.VITc("An actual bug in BFClientLib.  orientation is neg, pls fix; we are just exiting buddy.   for monitorToSet =" + monitorToSet.ToString()
                            , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                            , myClassName, nameof(SetDisplayConfigModel), 106);
                    }
                }
            }

            /*05*/
            if (monitorToSet.DisplayConfigScaling != monitorFromEnum.DisplayConfigScaling
                && monitorToSet.DisplayConfigScaling != default(DisplayConfigScalingEnum))
            {
                // CUSTOM_NOCHANGE is only reported; no reason is recorded and the path scaling is
                // left as enumerated.
                if (monitorToSet.DisplayConfigScaling == DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_CUSTOM_NOCHANGE)
                {
                    dITI.wITl.VITc("(this results with monitor orienation/rotation NOT applied):" + monitorToSet.ToString()
                        , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                        , myClassName, nameof(SetDisplayConfigModel), 134);
                }
                else if (!vyB.xys.ayJ(monitorFromEnum.PathIndex(), displayConfigPaths))
                {
                    // When the path index fails the check, only a warning is written and the
                    // scaling change is not recorded in needsApplyReason.
                    dITI.wITl.VITc("MONITOR NEEDS ATTN IF CUSTSCALE FAILS: " + monitorToSet.ToString()
                        , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                        , myClassName, nameof(SetDisplayConfigModel), 156);
                }
                else
                {
                    // A local copy is used so the value can be normalized without changing
                    // monitorToSet.
                    DisplayConfigScalingEnum scaling = monitorToSet.DisplayConfigScaling;
                    // Any value outside these six, other than the default and CUSTOM_NOCHANGE
                    // already excluded, falls back to IDENTITY before it is recorded or written.
                    if (scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_ASPECTRATIOCENTEREDMAX
                        && scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_CENTERED
                        && scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_CUSTOM
                        && scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_IDENTITY
                        && scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_PREFERRED
                        && scaling != DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_STRETCHED)
                    {
                        scaling = DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_IDENTITY;
                    }

                    // The reason pairs the normalized value with the path's current scaling, not
                    // with monitorFromEnum.DisplayConfigScaling, so the logged "from" value is
                    // what is actually being replaced.
                    uIQ5.SetNeedsApplyReasonAlwaysApply(
                            ref needsApply, ref needsApplyReason,
                            myX.bfMessageS._rScaleChg, myX.bfMessageS.QuitForeground,
                            monitorToSet,
                            myX.bfMessageS._rScaleChg,
                            scaling.ToString(), displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.scaling.ToString());
                    // Written after the reason is recorded, because the call above reads the old
                    // path scaling for its message.
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.scaling = scaling;
                }
            }

            /*06*/
            if (monitorToSet.RefreshRateRational().Equals(monitorFromEnum.RefreshRateRational()))
            {
                // Refresh rate is the last step, so returning here on an exact rational match
                // keeps all earlier edits and skips only the refresh writes.
                return true;
            }

            // Small deltas are ignored only when the check is enabled and both rates share the
            // same interlace flag; e.g. 59.94 Hz against 60 Hz differs by 0.06, below 0.5, so
            // nothing is applied, while 60 against 75 falls through.
            if (allowRefreshRateDeltaCheck
                && monitorToSet.RefreshRateRational().IsInterlaced() == monitorFromEnum.RefreshRateRational().IsInterlaced()
                && Math.Abs(monitorToSet.RefreshRateRational().ToDecimalHz() - monitorFromEnum.RefreshRateRational().ToDecimalHz()) < 0.5m)
            {
                // The message formats the same 0.5 threshold used in the comparison above.
                dITI.wITl.VITc(
                    $"Refresh rate difference below {0.5m.ToStringTrimmed(null)} Hz is not applied, from {monitorFromEnum.RefreshRateRational().ToStringBF(true)} to {monitorToSet.RefreshRateRational().ToStringBF(true)} for monitor: {monitorToSet.ToString()}"
                    , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                    , myClassName, nameof(SetDisplayConfigModel), 168);
                // Returns before any reason is recorded, so a refresh difference under 0.5 Hz
                // alone never sets needsApply.
                return true;
            }

            // Recorded before the writes below, so the reason is present even when neither the
            // mode nor the path index passes its check.
            uIQ5.SetNeedsApplyReasonAlwaysApply(
                        ref needsApply, ref needsApplyReason,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.WindowsDisplayChg, myX.bfMessageS.Laex9 + myX.bfMessageS.QuitForeground,
                        monitorToSet,
                        myX.bfMessageS.Laex9 + myX.bfMessageS.mhzChg,
                        monitorToSet.RefreshRateRational().ToString(), monitorFromEnum.RefreshRateRational().ToString());

            // The target mode gets the refresh rate as its vSync frequency, checked separately
            // from the path entry written afterwards.
            if (vyB.xys.ayJ(monitorFromEnum.TargetModeIndex(), displayConfigModes))
            {
                // Numerator and denominator are copied as given, so a rational such as 60000/1001
                // stays exact instead of being rounded to hertz.
                displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.vSyncFreq.Numerator = monitorToSet.RefreshRateRational().GetNumerator();
                displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.vSyncFreq.Denominator = monitorToSet.RefreshRateRational().GetDenominator();

                // The scan line ordering is always set here, so a wanted progressive rate clears
                // an interlaced ordering left from the enumerated mode.
                if (monitorToSet.RefreshRateRational().IsInterlaced())
                {
                    // Interlaced rates double only the numerator; e.g. a 30/1 interlaced rate is
                    // written as 60/1 with interlaced ordering.
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.vSyncFreq.Numerator *= 2;
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.scanLineOrdering = DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED;
                }
                else
                {
                    displayConfigModes[monitorFromEnum.TargetModeIndex()].targetMode.targetVideoSignalInfo.scanLineOrdering = DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE;
                }
            }
            else
            {
                dITI.wITl.VITc("Target mode not found, refresh rate not applied for monitor: " + monitorToSet.ToString()
                    , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                    , myClassName, nameof(SetDisplayConfigModel), 191);
            }

            // The path entry carries its own refresh rate and scan line ordering, and both are set
            // to the same values as the target mode.
            if (vyB.xys.ayJ(monitorFromEnum.PathIndex(), displayConfigPaths))
            {
                // The rational is converted once and then adjusted in place below, so the doubling
                // for interlaced applies to the converted value.
                displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.refreshRate = monitorToSet.RefreshRateRational().ToDisplayConfigRational();

                if (monitorToSet.RefreshRateRational().IsInterlaced())
                {
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.scanLineOrdering = DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED;
                    // Doubling happens after the assignment above; reversing the order would have
                    // the conversion overwrite the doubled numerator.
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.refreshRate.Numerator *= 2;
                }
                else
                {
                    displayConfigPaths[monitorFromEnum.PathIndex()].targetInfo.scanLineOrdering = DisplayConfigScanLineOrderingEnum.DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE;
                }
            }
            else
            {
                // A failed path index check leaves the path refresh rate and ordering unchanged
                // while the target mode may already hold the new rate.
                dITI.wITl.VITc("ThE SPARGO TrY_FaIL_DeDug_MBI" + monitorToSet.ToString()
                    , null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true
                    , myClassName, nameof(SetDisplayConfigModel), 211);
            }

            // Reached after all refresh writes have been attempted; individual write failures show
            // up only as warnings, not in the return value.
            return true;
        }
        }
    }
}
