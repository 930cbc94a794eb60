using System;
using System.Windows.Forms;

namespace cIgu
{
    /// <summary>Messages shown as balloon tips of the program's tray icon.</summary>
    public static partial class TIgW
    {
        /// <summary>
        /// What a click on the current balloon runs; the tray icon's balloon-click handler runs it
        /// once and clears it (BFData.TrayIconMethodClickResetUITHREADONLY).
        /// </summary>
        public static UTv.xTF.KEiY oIgR;

        /// <summary>True while a balloon shown by UIgD is up (until it is clicked).</summary>
        public static bool IsBalloonShown { get; private set; }

        /// <summary>The balloon was clicked: it is no longer up.</summary>
        public static void SIg0()
        {
            IsBalloonShown = false;
        }

        /// <summary>
        /// Shows the message as a balloon of the program's tray icon, titled with the program's
        /// name; a click on the balloon runs onClick (none: the click does nothing). Without a tray
        /// icon the message is logged instead.
        /// </summary>
        public static void UIgD(zIfU.BFData bfData, string message, ToolTipIcon icon = ToolTipIcon.None, UTv.xTF.KEiY onClick = null)
        {
            try
            {
                if (bfData == null || !bfData.pIKF())
                {
                    dITI.wITl.VITc("No tray icon for the message: " + message, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return;
                }
                oIgR = onClick;
                bfData.MIOb.ShowBalloonTip(bfData.MIBA(), message, icon);
                IsBalloonShown = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
