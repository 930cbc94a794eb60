using System.Drawing;

namespace kW4
{
    public static partial class DWL
    {
        /// <summary>The colour of a focused button's focus cue: the brand blue.</summary>
        public static Color cW5() => uWi();
    }
}
