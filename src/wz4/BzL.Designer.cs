using System.Drawing;
using System.Windows.Forms;

namespace wz4
{
    public partial class BzL
    {
#region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected Fjug.EjuS gbTheme;
        protected XjLL.bjLQ ddTheme;
        protected Fjug.EjuS gbAutoUpdate;
        protected DjSS.fjSU chkAutoUpdate;
        protected ujYt.djYV btnRTCheckNowBASE;
        protected DjSS.fjSU chkAutoUpdateBeta;
        protected ujYt.djYV btnRTProxySettingsBASE;
        private Hj9d.Nj96 lblAutoUpdateWarningBASE;
        public ejc0.rjcC Vz7;
        protected IjTP.bjTG btnRTRestoreSettingsBASE;
        protected ujYt.djYV btnRTBackupSettingsBASE;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTheme = new Fjug.EjuS();
            this.ddTheme = new XjLL.bjLQ();
            this.gbAutoUpdate = new Fjug.EjuS();
            this.chkAutoUpdate = new DjSS.fjSU();
            this.btnRTCheckNowBASE = new ujYt.djYV();
            this.chkAutoUpdateBeta = new DjSS.fjSU();
            this.btnRTProxySettingsBASE = new ujYt.djYV();
            this.lblAutoUpdateWarningBASE = new Hj9d.Nj96();
            this.Vz7 = new ejc0.rjcC();
            this.btnRTRestoreSettingsBASE = new IjTP.bjTG();
            this.btnRTBackupSettingsBASE = new ujYt.djYV();
            this.gbTheme.SuspendLayout();
            this.gbAutoUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox3
            // 
            this.gbTheme.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbTheme.Controls.Add(this.ddTheme);
            this.gbTheme.Location = new System.Drawing.Point(8, 264);
            this.gbTheme.Name = "GroupBox3";
            this.gbTheme.Size = new System.Drawing.Size(784, 64);
            this.gbTheme.TabIndex = 102;
            this.gbTheme.TabStop = false;
            this.gbTheme.Text = "&Theme";
            // 
            // GroupBox1
            // 
            ((Control)this.ddTheme).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)this.ddTheme).Location = new System.Drawing.Point(16, 24);
            ((Control)this.ddTheme).Name = "GroupBox1";
            ((Control)this.ddTheme).Size = new System.Drawing.Size(752, 24);
            ((Control)this.ddTheme).TabIndex = 0;
            // 
            // gbAutoUpdate
            // 
            this.gbAutoUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbAutoUpdate.Controls.Add(this.chkAutoUpdate);
            this.gbAutoUpdate.Controls.Add(this.btnRTCheckNowBASE);
            this.gbAutoUpdate.Controls.Add(this.chkAutoUpdateBeta);
            this.gbAutoUpdate.Controls.Add(this.btnRTProxySettingsBASE);
            this.gbAutoUpdate.Controls.Add(this.lblAutoUpdateWarningBASE);
            this.gbAutoUpdate.Location = new System.Drawing.Point(8, 8);
            this.gbAutoUpdate.Name = "gbAutoUpdate";
            this.gbAutoUpdate.Size = new System.Drawing.Size(784, 96);
            this.gbAutoUpdate.TabIndex = 98;
            this.gbAutoUpdate.TabStop = false;
            this.gbAutoUpdate.Text = "Automatic Update Settings";
            this.gbAutoUpdate.FontChanged += new System.EventHandler(gbAutoUpdate_FontChanged);
            // 
            // chkAutoUpdate
            // 
            ((Control)this.chkAutoUpdate).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)this.chkAutoUpdate).Location = new System.Drawing.Point(16, 24);
            ((Control)this.chkAutoUpdate).Name = "chkAutoUpdate";
            ((Control)this.chkAutoUpdate).Size = new System.Drawing.Size(576, 24);
            ((Control)this.chkAutoUpdate).TabIndex = 2;
            ((Control)this.chkAutoUpdate).Text = "chkAutoUpdate";
            // 
            // btnRTCheckNowBASE
            // 
            ((Control)this.btnRTCheckNowBASE).Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ((Control)this.btnRTCheckNowBASE).Location = new System.Drawing.Point(600, 24);
            ((Control)this.btnRTCheckNowBASE).Name = "btnRTCheckNowBASE";
            ((Control)this.btnRTCheckNowBASE).Size = new System.Drawing.Size(168, 24);
            ((Control)this.btnRTCheckNowBASE).TabIndex = 4;
            ((Control)this.btnRTCheckNowBASE).Text = "Check for update NOW (your Automatic Update Setting will be unchanged below)";
            ((Control)this.btnRTCheckNowBASE).Click += new System.EventHandler(btnRTCheckNowBASE_Click);
            //
            // chkAutoUpdateBeta
            //
            ((Control)this.chkAutoUpdateBeta).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)this.chkAutoUpdateBeta).Location = new System.Drawing.Point(32, 48);
            ((Control)this.chkAutoUpdateBeta).Name = "chkAutoUpdateBeta";
            ((Control)this.chkAutoUpdateBeta).Size = new System.Drawing.Size(560, 24);
            ((Control)this.chkAutoUpdateBeta).TabIndex = 3;
            ((Control)this.chkAutoUpdateBeta).Text = "Firstly get the BETA version instead of Stable";
            //
            // btnRTProxySettingsBASE
            //
            ((Control)this.btnRTProxySettingsBASE).Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ((Control)this.btnRTProxySettingsBASE).Location = new System.Drawing.Point(600, 56);
            ((Control)this.btnRTProxySettingsBASE).Name = "btnRTProxySettingsBASE";
            ((Control)this.btnRTProxySettingsBASE).Size = new System.Drawing.Size(168, 24);
            ((Control)this.btnRTProxySettingsBASE).TabIndex = 5;
            ((Control)this.btnRTProxySettingsBASE).Text = "Proxy Settings";
            ((Control)this.btnRTProxySettingsBASE).Click += new System.EventHandler(btnRTProxySettingsBASE_Click);
            // 
            // lblAutoUpdateWarningBASE
            //
            this.lblAutoUpdateWarningBASE.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAutoUpdateWarningBASE.Location = new System.Drawing.Point(8, 72);
            this.lblAutoUpdateWarningBASE.Name = "lblAutoUpdateWarningBASE";
            this.lblAutoUpdateWarningBASE.Size = new System.Drawing.Size(584, 20);
            this.lblAutoUpdateWarningBASE.TabIndex = 6;
            this.lblAutoUpdateWarningBASE.Text = "You must disable auto-update asap in any edition linked to your account (EXCEPT BETA ONLY)- please see URL to manage seats";
            this.lblAutoUpdateWarningBASE.uj9v = ContentAlignment.MiddleLeft;
            this.lblAutoUpdateWarningBASE.Visible = false;
            // 
            // ApiAccountLicensesControl
            // 
            ((Control)this.Vz7).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)this.Vz7).Location = new System.Drawing.Point(8, 120);
            ((Control)this.Vz7).Name = "ApiAccountLicensesControl";
            ((Control)this.Vz7).Size = new System.Drawing.Size(784, 128);
            ((Control)this.Vz7).TabIndex = 99;
            // 
            // btnRTRestoreSettingsBASE
            // 
            ((Control)this.btnRTRestoreSettingsBASE).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ((Control)this.btnRTRestoreSettingsBASE).Location = new System.Drawing.Point(632, 576);
            ((Control)this.btnRTRestoreSettingsBASE).Name = "btnRTRestoreSettingsBASE";
            ((Control)this.btnRTRestoreSettingsBASE).Size = new System.Drawing.Size(160, 24);
            ((Control)this.btnRTRestoreSettingsBASE).TabIndex = 101;
            ((Control)this.btnRTRestoreSettingsBASE).Text = "Restore Settings From File";
            ((Control)this.btnRTRestoreSettingsBASE).Click += new System.EventHandler(btnRTRestoreSettingsBASE_Click);
            // 
            // btnRTBackupSettingsBASE
            // 
            ((Control)this.btnRTBackupSettingsBASE).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ((Control)this.btnRTBackupSettingsBASE).Location = new System.Drawing.Point(464, 576);
            ((Control)this.btnRTBackupSettingsBASE).Name = "btnRTBackupSettingsBASE";
            ((Control)this.btnRTBackupSettingsBASE).Size = new System.Drawing.Size(160, 24);
            ((Control)this.btnRTBackupSettingsBASE).TabIndex = 100;
            ((Control)this.btnRTBackupSettingsBASE).Text = "Save Settings To File";
            ((Control)this.btnRTBackupSettingsBASE).Click += new System.EventHandler(btnRTBackupSettingsBASE_Click);
            // 
            // BF_wzSettings
            // 
            this.Controls.Add(this.gbTheme);
            this.Controls.Add(this.gbAutoUpdate);
            this.Controls.Add(this.Vz7);
            this.Controls.Add(this.btnRTRestoreSettingsBASE);
            this.Controls.Add(this.btnRTBackupSettingsBASE);
            this.Name = "BF_wzSettings";
            this.Size = new System.Drawing.Size(800, 608);
            this.gbTheme.ResumeLayout(false);
            this.gbAutoUpdate.ResumeLayout(false);
            this.ResumeLayout(false);
        }
#endregion
    }
}
