using System.Drawing;

namespace kW4
{
    public static partial class DWL
    {
        /// <summary>The border drawn around a control that has the keyboard focus (the accent colour).</summary>
        public static Color cW5() => kWR(true);
    }
}
