namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor's device name (\\.\DISPLAY1 and the like); "" until the enumeration sets it.</summary>
        internal string deviceName = "";

        /// <summary>
        /// The monitor's name: the device name Windows gives it. Saved settings name a monitor by
        /// it, and the layout panel draws it as the monitor's label.
        /// </summary>
        public string wIgZ()
        {
            return deviceName ?? "";
        }

        /// <summary>
        /// The horizontal scale Windows applies on this monitor (1 at 100%, 1.5 at 150%): the
        /// monitor's scale (BIgo).
        /// </summary>
        public decimal GetWindowsVersionScaleHorizontalDecimal()
        {
            return BIgo();
        }
    }
}
