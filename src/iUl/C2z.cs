using System;
using System.Drawing;
using System.Windows.Forms;

namespace iUl
{
    /// <summary>
    /// Scales sizes from 100% (96 DPI) to a monitor's scale (hIgO.fIgK.BIgo, 1.5 for 150%).
    /// round true rounds to the nearest pixel, false truncates. A null monitor counts as 100%.
    /// </summary>
    public partial class C2z
    {
        public readonly string Name;

        public C2z(string name)
        {
            Name = name ?? "";
        }

        private static decimal ScaleOf(hIgO.fIgK monitorScale)
        {
            decimal scale = monitorScale == null ? 1m : monitorScale.BIgo();
            return scale > 0m ? scale : 1m;
        }

        private static int ToPixels(decimal value, bool round)
        {
            return (int)(round ? Math.Round(value, MidpointRounding.AwayFromZero) : decimal.Truncate(value));
        }

        /// <summary>A length in pixels at 100%, scaled to the monitor.</summary>
        public int IUE(hIgO.fIgK monitorScale, int value, bool round)
        {
            return ToPixels(value * ScaleOf(monitorScale), round);
        }

        public Size EUT(hIgO.fIgK monitorScale, Size value, bool round)
        {
            return new Size(IUE(monitorScale, value.Width, round), IUE(monitorScale, value.Height, round));
        }

        public ElvoRio.BFSize UUU(hIgO.fIgK monitorScale, ElvoRio.BFSize value, bool round)
        {
            return new ElvoRio.BFSize(IUE(monitorScale, value.Width, round), IUE(monitorScale, value.Height, round));
        }

        /// <summary>A font size scaled to the monitor; round keeps two decimals.</summary>
        public decimal BU6(hIgO.fIgK monitorScale, decimal fontSize, bool round)
        {
            decimal scaled = fontSize * ScaleOf(monitorScale);
            return round ? Math.Round(scaled, 2, MidpointRounding.AwayFromZero) : scaled;
        }

        /// <summary>
        /// The monitor that fonts for the control are scaled to: the screen the control is on
        /// (the primary screen for a null control or one without a handle).
        /// </summary>
        public hIgO.fIgK GetFontScaleMonitor(zIfU.BFData bfData, Control control, string reason)
        {
            try
            {
                Screen screen = control != null && control.IsHandleCreated ? Screen.FromControl(control) : Screen.PrimaryScreen;
                return hIgO.fIgK.FromScreen(screen);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(reason, ex);
                return null;
            }
        }
    }
}
