#nullable enable
using System.Windows.Forms;

namespace ElvoRio
{
    /// <summary>
    /// Control helpers under the names the control files call; the parent colour search is
    /// QUARERA.WindowsFormsExtensions's.
    /// </summary>
    public static class BFControlTools
    {
        /// <summary>
        /// True when the back colour of the nearest parent that has one (the control itself not
        /// counted) is dark, brightness under one half.
        /// </summary>
        public static bool HasDarkParent(Control control)
        {
            return QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(control, out _, false).GetBrightness() < 0.5f;
        }

        public static System.Drawing.Color FindParentControlWithBackColour(Control control, out Control? controlUsed, bool lookAtThisControlBackColor = true)
            => QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(control, out controlUsed, lookAtThisControlBackColor);
    }
}
