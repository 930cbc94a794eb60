using System.Drawing;
using System.Drawing.Drawing2D;

namespace juY
{
    /// <summary>
    /// The theme pens and border style of BFColourControlsConstants under the names the controls
    /// call them by.
    /// </summary>
    public abstract class xuc : BFColourControlsConstants
    {
        /// <summary>The 1-pixel theme border pen for lines and borders; the caller disposes it.</summary>
        public static Pen nuX(bool focused = true, bool mouseover = false, bool disabled = false) => BF_ORANGE_BORDER_PEN(focused, mouseover, disabled);

        /// <summary>The 1-pixel pen in the theme's border colour; the caller disposes it.</summary>
        public static Pen Xud(bool mouseover = false) => BF_BLACK_BORDER_PEN(mouseover);

        /// <summary>The dash style of dotted borders (focus cues).</summary>
        public static DashStyle wu2() => BORDER_DASH_STYLE;
    }
}
