using System;

namespace LbS
{
    public partial class CbU
    {
        /// <summary>
        /// The hint line at the bottom of the window (lnkHelpBASE): pages write their notices
        /// there (an administrator's lock among them), and it shows only while it holds text.
        /// </summary>
        public Hj9d.Nj96 Lbh => lnkHelpBASE;

        /// <summary>The window's token the account sign-in control is set up with (CancellationToken).</summary>
        public MImc.iImn QbC => CancellationToken;

        /// <summary>
        /// The caller's step that runs after the window has loaded and shown its main page
        /// (EventAfterBaseFormLoadAndMainPageShownUITHREADONLY); the licence page runs it again
        /// after the licence key changed, before the pages reload.
        /// </summary>
        public UTv.xTF.KEiY Vb0 => EventAfterBaseFormLoadAndMainPageShownUITHREADONLY;

        /// <summary>
        /// After the licence key was stored: the page buttons are repainted, so the marks of
        /// features the licence does not cover follow the new key.
        /// </summary>
        internal void tnuD()
        {
            try
            {
                MainControl?.Invalidate(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
