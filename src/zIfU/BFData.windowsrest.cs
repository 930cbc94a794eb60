namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The process tools (wIsi) under the name the window functions call them by.</summary>
        public aIRq.lIRa GetProcessTools() => wIsi();
    }
}

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The running program's startup object (TIsX).</summary>
        public static BFData Instance() => TIsX;

        /// <summary>The monitor tools (NIsy) under the name the window functions call them by.</summary>
        public aIvs.pIvf Monitors() => NIsy();

        /// <summary>
        /// The value (in pixels at 100%) scaled to the monitor's scale; a missing monitor counts as
        /// 100%. With roundResult the result is rounded (halves away from zero), else cut down.
        /// </summary>
        public int ScaleToMonitor(hIgO.fIgK monitor, int value, bool roundResult)
        {
            decimal scaled = value * (monitor?.GetScaling() ?? 1m);
            return roundResult ? (int)Math.Round(scaled, MidpointRounding.AwayFromZero) : (int)decimal.Truncate(scaled);
        }
    }
}

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The running program's startup object (TIsX).</summary>
        public static BFData GetOrCreateInstance() => TIsX;

        /// <summary>
        /// How far (in pixels at the monitor's scale) a maximized window's frame may lie from the
        /// monitor's bounds and still count as maximized there: allowance pixels at 100%, scaled
        /// (ScaleToMonitor).
        /// </summary>
        public int GetMaximizedMonitorSize(hIgO.fIgK monitor, int allowance, bool roundResult) => ScaleToMonitor(monitor, allowance, roundResult);
    }
}

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The handler of a click on the tray icon (lIOz); null when none is set.</summary>
        public GarneNix.Tray.TrayNotifyIcon.FnU3 NotifyIconClickHandler => lIOz;

        /// <summary>The handler of a double click on the tray icon (yI7l), taken for a click when there is no click handler.</summary>
        public GarneNix.Tray.TrayNotifyIcon.FnU3 FallbackClickHandler => yI7l;

        /// <summary>The program's tray icon (MIOb); null until TrayIconSetupUITHREADONLY made it.</summary>
        public GarneNix.Tray.TrayNotifyIcon TrayIconHost => MIOb;

        /// <summary>The title of the program's tray notifications: the product's title.</summary>
        public string GetNotificationTitle() => mINw.rIN1.PIfn(pIsl(), nameof(GetNotificationTitle));

        /// <summary>The program's own image (AIBU), as tray notifications show it.</summary>
        public tImq.FIma GetApplicationIcon() => AIBU();
    }
}

namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The process tools (wIsi) under the name the full-screen check calls them by.</summary>
        public aIRq.lIRa GetCurrentProcessMonitoring() => wIsi();
    }
}
