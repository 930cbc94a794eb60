/*
 * Supplies the dotted dash style used for borders and creates one-pixel pens in colours from the
 * current theme. Each pen method returns a new Pen that the caller owns and must dispose. The
 * names do not fix the colour: each pen takes the theme's back, border, accent or fore colour for
 * the flags given.
 */
namespace juY
{
    #region using...

    using BFClientTools.BFPublicEnums;

    using System.Drawing;
    using System.Drawing.Drawing2D;

    #endregion using...

    public abstract class BFColourControlsConstants
    {
        #region properties

        public static DashStyle BORDER_DASH_STYLE => DashStyle.Dot;

        #endregion properties

        #region methods

        public static Pen BF_ORANGE_BORDER_PEN(bool focused = true, bool mouseover = false, bool disabled = false)
        {
            // Uses the theme back colour for the given focus, hover and disabled flags.
            return new Pen(BFColourControlsController.BFThemeBackColour(focused, mouseover, disabled, BFColourControlsThemeEnum.AutomaticDetection), 1);
        }

        public static Pen BF_BLACK_BORDER_PEN(bool mouseover = false)
        {
            // Only the mouseover flag is forwarded; focus and disabled are always passed as false.
            return new Pen(BFColourControlsController.BFThemeBorderColour(mouseover, false, false, BFColourControlsThemeEnum.AutomaticDetection), 1);
        }

        public static Pen BF_WHITE_BORDER_PEN(bool focused = true, bool mouseover = false, bool disabled = false)
        {
            return new Pen(BFColourControlsController.BFThemeAccentColour(focused, mouseover, disabled, BFColourControlsThemeEnum.AutomaticDetection), 1);
        }

        public static Pen BF_POS_GREEN_BORDER_PEN(bool focused = true, bool mouseover = false, bool disabled = false)
        {
            return new Pen(BFColourControlsController.BFThemeForeColour(focused, mouseover, disabled, BFColourControlsThemeEnum.AutomaticDetection), 1);
        }

        #endregion methods
    }
}
