using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using DISPLAYCONFIG_MODE_INFO = ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO;
using DISPLAYCONFIG_PATH_INFO = ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO;

namespace SIQ3
{
    /// <summary>
    /// The per-monitor steps of the monitor configuration that ForEachMonitorToSet hands each
    /// monitor to set with its enumerated monitor, and the state each step keeps between monitors.
    /// </summary>
    public abstract partial class uIQ5
    {
        /// <summary>The filter for the paths given to SetDisplayConfig: the active ones (a path left out is switched off).</summary>
        private sealed class gt
        {
            internal static readonly gt afo = new gt();

            internal bool afq(DISPLAYCONFIG_PATH_INFO path)
            {
                return path.flags.HasFlag(DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE);
            }
        }

        /// <summary>The older display-settings API: stages each monitor's mode in the registry for the one commit that follows.</summary>
        private sealed class gu
        {
            public bool settingsChangedLoop;

            /// <summary>
            /// Stages the wanted position, size, orientation and rate of the monitor's display
            /// device (a detached monitor gets a zero size, which detaches it), as primary when it
            /// sits at 0,0. settingsChangedLoop is set when the stage succeeds. Always returns true.
            /// </summary>
            internal bool afr(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                string deviceName = monitorFromEnum.wIgZ();
                if (deviceName.Length == 0)
                {
                    dITI.wITl.VITc("SetMonitorConfig (old API): no device name for " + monitorFromEnum.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "SIQ3", "afr");
                    return true;
                }

                BFNativeStructs.DEVMODE_NOUNIONSW devMode = new BFNativeStructs.DEVMODE_NOUNIONSW();
                devMode.dmSize = (ushort)Marshal.SizeOf(typeof(BFNativeStructs.DEVMODE_NOUNIONSW));
                devMode.dmFields = DevModeFieldsEnum.DM_POSITION | DevModeFieldsEnum.DM_PELSWIDTH | DevModeFieldsEnum.DM_PELSHEIGHT;
                if (monitorToSet.IsAttached)
                {
                    devMode.dmPositionX = monitorToSet.Bounds.X;
                    devMode.dmPositionY = monitorToSet.Bounds.Y;
                    devMode.dmPelsWidth = (uint)monitorToSet.Bounds.Width;
                    devMode.dmPelsHeight = (uint)monitorToSet.Bounds.Height;
                    devMode.dmFields |= DevModeFieldsEnum.DM_DISPLAYORIENTATION;
                    switch (monitorToSet.Orientation)
                    {
                        case BFMonitorOrientationEnum.Portrait: devMode.dmDisplayOrientation = DevModeDisplayOrientationEnum.DMDO_90; break;
                        case BFMonitorOrientationEnum.LandscapeFlipped: devMode.dmDisplayOrientation = DevModeDisplayOrientationEnum.DMDO_180; break;
                        case BFMonitorOrientationEnum.PortraitFlipped: devMode.dmDisplayOrientation = DevModeDisplayOrientationEnum.DMDO_270; break;
                        default: devMode.dmDisplayOrientation = DevModeDisplayOrientationEnum.DMDO_DEFAULT; break;
                    }
                    GIHB.FIHs rate = monitorToSet.kE1r();
                    if (rate.Numerator > 0 && rate.Denominator > 0)
                    {
                        devMode.dmFields |= DevModeFieldsEnum.DM_DISPLAYFREQUENCY;
                        devMode.dmDisplayFrequency = (uint)Math.Round((decimal)rate.Numerator / rate.Denominator);
                    }
                }

                ChangeDisplaySettingsExFlagsEnum flags = ChangeDisplaySettingsExFlagsEnum.CDS_UPDATEREGISTRY | ChangeDisplaySettingsExFlagsEnum.CDS_NORESET;
                if (monitorToSet.bE1f())
                    flags |= ChangeDisplaySettingsExFlagsEnum.CDS_SET_PRIMARY;

                ChangeDisplaySettingsExReturnCodesEnum returnCode = BFNativeMethods.ChangeDisplaySettingsExW(deviceName, ref devMode, IntPtr.Zero, flags, IntPtr.Zero);
                if (returnCode == ChangeDisplaySettingsExReturnCodesEnum.DISP_CHANGE_SUCCESSFUL)
                {
                    settingsChangedLoop = true;
                }
                else
                {
                    dITI.wITl.VITc("SetMonitorConfig (old API): staging failed with " + returnCode.ToString() + " for " + monitorToSet.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "SIQ3", "afr");
                }
                return true;
            }
        }

        /// <summary>The monitors that are cloned now are split up before the topology changes (SetMonitorConfig_UncloneMonitorsUITHREADONLY).</summary>
        private sealed class SetMonitorConfig_UncloneMonitorsUITHREADONLY_RetryParams
        {
            public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

            public bool areMonitorsCloned;

            public bool areClonedMonitorsChanging;

            public bool needsApply;

            public string needsApplyReason;

            /// <summary>Notes whether the enumerated monitor shows the same picture as another one now.</summary>
            internal bool SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_Check(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                if (monitorFromEnum.QIFt && monitorFromEnum.ClonedWithBounds != Rectangle.Empty)
                    areMonitorsCloned = true;
                return true;
            }

            /// <summary>
            /// Notes whether a monitor cloned now is to be set otherwise: detached, not cloned, or
            /// cloned at other bounds.
            /// </summary>
            internal bool SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_Check_ReturningChangingMonitors(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                if (IsCloneChanging(monitorToSet, monitorFromEnum))
                    areClonedMonitorsChanging = true;
                return true;
            }

            /// <summary>
            /// A monitor whose clone is changing is given its own clone group (the paths come from
            /// SetMonitorConfig_AttemptToMatchPaths, which numbers the groups one per monitor), so
            /// an apply is needed.
            /// </summary>
            internal bool SetMonitorConfig_UncloneMonitorsUITHREADONLY_ActionRetry_TryUnclone(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                if (!IsCloneChanging(monitorToSet, monitorFromEnum))
                    return true;
                if (vyB.xys.ayJ(monitorFromEnum.TIFE(), displayConfigPaths))
                {
                    SetNeedsApplyReasonAlwaysApply(ref needsApply, ref needsApplyReason, "Wish to unclone", "Cloned now", monitorToSet, "Monitor", "Uncloned", "Cloned");
                }
                else
                {
                    dITI.wITl.VITc("Didn't find DISPLAYCONFIG_PATH_INFO to unclone " + monitorFromEnum.ToString() + " via " + monitorFromEnum.ToStringBF(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "SIQ3", "TryUnclone");
                }
                return true;
            }

            private static bool IsCloneChanging(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                if (!monitorFromEnum.QIFt || monitorFromEnum.ClonedWithBounds == Rectangle.Empty)
                    return false;
                return !monitorToSet.PE1B() || monitorToSet.vE19() != monitorFromEnum.ClonedWithBounds;
            }
        }

        /// <summary>Collects what differs between the monitors to set and the live ones (SetMonitorConfig_AreAnyChangesRequired).</summary>
        private sealed class gw
        {
            public StringBuilder sbChanges;

            /// <summary>
            /// Adds a line for each setting of the monitor that differs from the live monitor:
            /// attached, bounds, orientation, DPI scaling, refresh rate, path scaling (the last two
            /// only when the monitor to set names one). Always returns true.
            /// </summary>
            internal bool afv(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                string monitorName = vyB.xys.hyK(monitorToSet.nE1O, null);
                if (monitorToSet.IsAttached != monitorFromEnum.QIFt)
                {
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " attached: " + monitorFromEnum.QIFt.ToString() + " -> " + monitorToSet.IsAttached.ToString());
                    return true;
                }
                if (!monitorToSet.IsAttached)
                    return true;
                if (monitorToSet.Bounds != monitorFromEnum.zIvn)
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " bounds: " + monitorFromEnum.zIvn.ToString() + " -> " + monitorToSet.Bounds.ToString());
                if (monitorToSet.Orientation != monitorFromEnum.Orientation)
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " orientation: " + monitorFromEnum.Orientation.ToString() + " -> " + monitorToSet.Orientation.ToString());
                if ((decimal)monitorToSet.DpiScalingPercent != monitorFromEnum.BIgo() * 100m)
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " DPI scaling: " + (monitorFromEnum.BIgo() * 100m).ToString() + " -> " + monitorToSet.DpiScalingPercent.ToString());
                GIHB.FIHs rate = monitorToSet.kE1r();
                if (rate.Numerator > 0 && !rate.Equals(monitorFromEnum.IIFU()))
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " refresh rate: " + monitorFromEnum.IIFU().Numerator + "/" + monitorFromEnum.IIFU().Denominator + " -> " + rate.Numerator + "/" + rate.Denominator);
                if (monitorToSet.DisplayConfigScaling != default(DisplayConfigScalingEnum) && monitorToSet.DisplayConfigScaling != monitorFromEnum.xIFm)
                    EVDADOR.StringBuilderExtensions.eyE(sbChanges, "\r\n", monitorName + " scaling: " + monitorFromEnum.xIFm.ToString() + " -> " + monitorToSet.DisplayConfigScaling.ToString());
                return true;
            }
        }

        private sealed partial class gx
        {
            public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

            public bool needsApply;

            public string needsApplyReason;

            internal static uIQ5.gx hciD;
        }

        /// <summary>
        /// The texts the move step (hc.SetDisplayConfigModel) logs and records as needs-apply
        /// reasons; each text is its own name.
        /// </summary>
        private static class myX
        {
            internal static class bfMessageS
            {
                internal const string Laex9 = nameof(Laex9);
                internal const string QuitForeground = nameof(QuitForeground);
                internal const string ScaleRenderOrientChg = nameof(ScaleRenderOrientChg);
                internal const string WindowsDisplayChg = nameof(WindowsDisplayChg);
                internal const string _rScaleChg = nameof(_rScaleChg);
                internal const string mhzChg = nameof(mhzChg);
                internal const string orientChg = nameof(orientChg);
                internal const string resChg = nameof(resChg);
                internal const string resX2560Chg = nameof(resX2560Chg);
                internal const string resY0Chg = nameof(resY0Chg);
            }
        }

        /// <summary>The settings of a monitor to set that kE1U.SetVal sets by name.</summary>
        public enum hr
        {
            IsPrimary
        }

        public partial class kE1U
        {
            /// <summary>The wanted refresh rate (kE1r).</summary>
            public GIHB.FIHs RefreshRateRational()
            {
                return kE1r();
            }

            /// <summary>
            /// Sets a setting by name. A monitor to set is primary when it is attached at 0,0
            /// (bE1f): making it primary attaches it there, and taking that away from the primary
            /// detaches it (empty bounds).
            /// </summary>
            public void SetVal(hr setting, bool value)
            {
                switch (setting)
                {
                    case hr.IsPrimary:
                        if (value == bE1f())
                            return;
                        if (value)
                        {
                            IsAttached = true;
                            Bounds = new Rectangle(Point.Empty, Bounds.Size);
                        }
                        else
                        {
                            IsAttached = false;
                            Bounds = Rectangle.Empty;
                        }
                        return;
                }
            }
        }

        private sealed partial class hc
        {
            /// <summary>The class name the move step's log lines carry.</summary>
            private const string myClassName = nameof(uIQ5);

            /// <summary>The move step for one monitor (SetDisplayConfigModel).</summary>
            internal bool agb(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                return SetDisplayConfigModel(monitorToSet, monitorFromEnum);
            }
        }

        private sealed partial class hd
        {
            public bool dpiValueWasChangedLoop;

            private static hd VciM;

            /// <summary>The DPI step for one monitor (ApplyDpiScaling).</summary>
            internal bool agc(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                return ApplyDpiScaling(monitorToSet, monitorFromEnum);
            }
        }
    }
}
