using System;
using System.Drawing;
using System.Windows.Forms;

namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The scale set by the enumeration; 0 until then.</summary>
        internal decimal scaleDpi;

        /// <summary>
        /// The monitor's scale: 1 at 96 DPI, 1.5 at 150%. Until the enumeration sets it, the
        /// desktop's DPI is taken.
        /// </summary>
        public decimal BIgo()
        {
            if (scaleDpi > 0m)
                return scaleDpi;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return g.DpiX > 0 ? (decimal)g.DpiX / 96m : 1m;
                }
            }
            catch (Exception)
            {
                return 1m;
            }
        }

        /// <summary>A monitor made from a Screen (the fallback enumeration).</summary>
        internal static fIgK FromScreen(Screen screen)
        {
            fIgK monitor = new fIgK();
            if (screen == null)
                return monitor;
            monitor.zIvn = monitor.dIFb = screen.Bounds;
            monitor.hIvc = monitor.JIvY = monitor.wIvd = monitor.WIFz = screen.WorkingArea;
            monitor.QIFt = true;
            monitor.fIFV = monitor.hIFP = screen.Primary;
            monitor.deviceName = screen.DeviceName;
            return monitor;
        }
    }
}
