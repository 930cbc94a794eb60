using System;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFPublicLibraries.BFControls;

namespace DI4.WinFormsForms
{
    public partial class BFFormTabPageTroubleshooting
    {
        private System.ComponentModel.IContainer? components = null;

        #region Windows Form Generated Code

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (webView is object)
                {
                    webView.Dispose();
                }
                webView = null;

                if (disposing && components is object) { components.Dispose(); }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                BFTools.LogException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail);
            }
        }

        private void InitializeBaseComponent()
        {
            btnTroubleshootingAdvancedBASE = new XDropDownButton();
            btnTroubleshootingRefreshBASE = new XButton();
            btnTroubleshootingExportBASE = new XButton();
            pnlTroubleshootingBASE = new XPanel();
            lstTroubleshootingLogLevelBASE = new XDropList();
            btnTroubleshootingClearLogBASE = new XButton();
            btnTroubleshootingOpenLogBASE = new XButton();
            btnTroubleshootingCopyBASE = new XButton();
            SuspendLayout();
            // 
            // btnTroubleshootingAdvancedBASE
            // 
            btnTroubleshootingAdvancedBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingAdvancedBASE.Location = new Point(464, 512);
            btnTroubleshootingAdvancedBASE.Name = "btnTroubleshootingAdvancedBASE";
            btnTroubleshootingAdvancedBASE.Size = new Size(248, 24);
            btnTroubleshootingAdvancedBASE.TabIndex = 24;
            btnTroubleshootingAdvancedBASE.Text = "";
            // 
            // btnTroubleshootingOpenLogBASE
            // 
            btnTroubleshootingOpenLogBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingOpenLogBASE.Location = new Point(8, 544);
            btnTroubleshootingOpenLogBASE.Name = "btnTroubleshootingOpenLogBASE";
            btnTroubleshootingOpenLogBASE.Size = new Size(192, 24);
            btnTroubleshootingOpenLogBASE.TabIndex = 21;
            btnTroubleshootingOpenLogBASE.Text = "bsoOpen Log File";
            btnTroubleshootingOpenLogBASE.Click += btnRTTroubleshootingOpenLogBASE_Click;
            // 
            // btnTroubleshootingRefreshBASE
            // 
            btnTroubleshootingRefreshBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingRefreshBASE.Location = new Point(8, 512);
            btnTroubleshootingRefreshBASE.Name = "btnTroubleshootingRefreshBASE";
            btnTroubleshootingRefreshBASE.Size = new Size(192, 24);
            btnTroubleshootingRefreshBASE.TabIndex = 20;
            btnTroubleshootingRefreshBASE.Text = "C";
            btnTroubleshootingRefreshBASE.Click += btnRTTroubleshootingRefreshBASE_Click;
            // 
            // btnTroubleshootingCopyBASE
            // 
            btnTroubleshootingCopyBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingCopyBASE.Location = new Point(208, 512);
            btnTroubleshootingCopyBASE.Name = "btnTroubleshootingCopyBASE";
            btnTroubleshootingCopyBASE.Size = new Size(248, 24);
            btnTroubleshootingCopyBASE.TabIndex = 23;
            btnTroubleshootingCopyBASE.Text = "Copy To Clipboard";
            btnTroubleshootingCopyBASE.Click += btnRTTroubleshootingCopyBASE_Click;
            // 
            // pnlTroubleshootingBASE
            // 
            pnlTroubleshootingBASE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlTroubleshootingBASE.Location = new Point(8, 8);
            pnlTroubleshootingBASE.Name = "pnlTroubleshootingBASE";
            pnlTroubleshootingBASE.Size = new Size(784, 488);
            pnlTroubleshootingBASE.TabIndex = 18;
            // 
            // lstTroubleshootingLogLevelBASE
            // 
            lstTroubleshootingLogLevelBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lstTroubleshootingLogLevelBASE.Location = new Point(208, 576);
            lstTroubleshootingLogLevelBASE.Name = "lstTroubleshootingLogLevelBASE";
            lstTroubleshootingLogLevelBASE.Size = new Size(248, 24);
            lstTroubleshootingLogLevelBASE.TabIndex = 25;
            // 
            // btnTroubleshootingExportBASE
            // 
            btnTroubleshootingExportBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingExportBASE.Location = new Point(208, 544);
            btnTroubleshootingExportBASE.Name = "btnTroubleshootingExportBASE";
            btnTroubleshootingExportBASE.Size = new Size(248, 24);
            btnTroubleshootingExportBASE.TabIndex = 24;
            btnTroubleshootingExportBASE.Text = "Export Troubleshooting Logs (e.g., for DCUpro bug reports)";
            btnTroubleshootingExportBASE.Click += btnRTTroubleshootingExportBASE_Click;
            // 
            // btnTroubleshootingClearLogBASE
            // 
            btnTroubleshootingClearLogBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTroubleshootingClearLogBASE.Location = new Point(8, 576);
            btnTroubleshootingClearLogBASE.Name = "btnTroubleshootingClearLogBASE";
            btnTroubleshootingClearLogBASE.Size = new Size(192, 24);
            btnTroubleshootingClearLogBASE.TabIndex = 22;
            btnTroubleshootingClearLogBASE.Text = "Clear Log File";
            btnTroubleshootingClearLogBASE.Click += btnRTTroubleshootingClearLogBASE_Click;
            // 
            // BFFormTabPageTroubleshooting
            // 
            Controls.Add(btnTroubleshootingAdvancedBASE);
            Controls.Add(btnTroubleshootingRefreshBASE);
            Controls.Add(btnTroubleshootingExportBASE);
            Controls.Add(pnlTroubleshootingBASE);
            Controls.Add(lstTroubleshootingLogLevelBASE);
            Controls.Add(btnTroubleshootingClearLogBASE);
            Controls.Add(btnTroubleshootingOpenLogBASE);
            Controls.Add(btnTroubleshootingCopyBASE);
            Name = "BFFormTabPageTroubleshooting";
            Size = new Size(800, 608);
            ResumeLayout(false);
        }

        #endregion Windows Form Generated Code
    }
}
