using System;
using System.Windows.Forms;
using ElvoRio;

namespace WFT
{
    /// <summary>The mouse cursor: where it is and which buttons are down.</summary>
    public abstract partial class nFX
    {
        /// <summary>
        /// The cursor's position in screen coordinates; Empty when it can't be read (logged when
        /// logErrors is set).
        /// </summary>
        public static BFPoint vFH(bool logErrors)
        {
            try
            {
                return new BFPoint(Cursor.Position);
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
                return BFPoint.Empty;
            }
        }

        /// <summary>Reads the cursor's position; false when it can't be read.</summary>
        public static bool aFr(out BFPoint position)
        {
            try
            {
                position = new BFPoint(Cursor.Position);
                return true;
            }
            catch (Exception)
            {
                position = BFPoint.Empty;
                return false;
            }
        }

        /// <summary>
        /// True while any of the given buttons is down. Primary and Secondary follow the user's
        /// choice of swapped buttons.
        /// </summary>
        public static bool QFF(BFPublicEnums.BFMouseButtonsEnum buttons)
        {
            MouseButtons down = Control.MouseButtons;
            bool swapped = SystemInformation.MouseButtonsSwapped;
            if ((buttons & BFPublicEnums.BFMouseButtonsEnum.Primary) != 0 && (down & (swapped ? MouseButtons.Right : MouseButtons.Left)) != 0)
                return true;
            if ((buttons & BFPublicEnums.BFMouseButtonsEnum.Secondary) != 0 && (down & (swapped ? MouseButtons.Left : MouseButtons.Right)) != 0)
                return true;
            if ((buttons & BFPublicEnums.BFMouseButtonsEnum.Middle) != 0 && (down & MouseButtons.Middle) != 0)
                return true;
            if ((buttons & BFPublicEnums.BFMouseButtonsEnum.XButton1) != 0 && (down & MouseButtons.XButton1) != 0)
                return true;
            if ((buttons & BFPublicEnums.BFMouseButtonsEnum.XButton2) != 0 && (down & MouseButtons.XButton2) != 0)
                return true;
            return false;
        }
    }
}
