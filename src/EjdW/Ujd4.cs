using System;
using System.Windows.Forms;
using ElvoRio;

namespace EjdW
{
    /// <summary>
    /// The help button of a window: a ujYt.djYV that carries the window's online-help link
    /// (LinkOnlineHelp, which the message boxes of the window are given too) and opens it when
    /// pressed.
    /// </summary>
    public partial class Ujd4 : ujYt.djYV
    {
        private zIfU.BFData bfData;
        private ToolTip toolTip;

        /// <summary>The help page of the window; NULL when it has none.</summary>
        public BFPublicEnums.LinkTagID LinkOnlineHelp { get; set; } = BFPublicEnums.LinkTagID.NULL;

        /// <summary>Sets the data system, the help link and the tip shown over the button.</summary>
        public void Wjdu(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkOnlineHelp, string tip)
        {
            this.bfData = bfData;
            LinkOnlineHelp = linkOnlineHelp;
            if (toolTip == null)
            {
                toolTip = new ToolTip();
            }
            toolTip.SetToolTip(this, tip ?? "");
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            try
            {
                if (LinkOnlineHelp != BFPublicEnums.LinkTagID.NULL)
                {
                    uIt5.WIth.SafeOpenUrl(bfData ?? zIfU.BFData.TIsX, LinkOnlineHelp);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip?.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
