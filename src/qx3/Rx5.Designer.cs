using System;
using Gj7P;
using Hen4;
using WEYJ;
using ujYt;
using oEd7;
using Hj9d;
using qx3;
using BFMI;
using EjdW;
using Util7;

namespace qx3
{
    partial class Rx5
    {
        public Rx5(xjb.MjP setting)
        {
            this.setting = setting;
            this.InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private ujYt.djYV btnCancel;
        private ujYt.djYV btnOk;
        private Hj9d.Nj96 lblSetting;
        internal oEd7.BFTextBox fxw;
        private ujYt.djYV btnDelete;
        private EjdW.Ujd4 btnHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <remarks>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </remarks>
        private void InitializeComponent()
        {
            btnCancel = new ujYt.djYV();
            btnOk = new ujYt.djYV();
            lblSetting = new Hj9d.Nj96();
            fxw = new oEd7.BFTextBox();
            btnDelete = new ujYt.djYV();
            btnHelp = new EjdW.Ujd4();
            this.SuspendLayout();
            // btnCancel
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(432, 72);
            btnCancel.Name = InH5.AnHh.KnQX(-230338834 ^ -2014525163 ^ BnLs.inLf.pn4Q.RnLJ);
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 5;
            btnCancel.Text = InH5.AnHh.KnQX(-230138159 ^ -719209182 ^ BnLs.inLf.pn4Q.wn4j);
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // btnOk
            btnOk.Location = new System.Drawing.Point(344, 72);
            btnOk.Name = InH5.AnHh.KnQX(1481407671 ^ 1188018728 ^ BnLs.inLf.pn4Q.xnW0);
            btnOk.Size = new System.Drawing.Size(80, 24);
            btnOk.TabIndex = 4;
            btnOk.Text = InH5.AnHh.KnQX(1647785640 << 5 ^ 803256868 ^ BnLs.inLf.pn4Q.lnWs);
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // lblSetting
            lblSetting.Location = new System.Drawing.Point(8, 8);
            lblSetting.Name = InH5.AnHh.KnQX(746894496 ^ 604397693 ^ BnLs.inLf.pn4Q.NnL8);
            lblSetting.Size = new System.Drawing.Size(504, 24);
            lblSetting.TabIndex = 0;
            lblSetting.Text = InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1365514982 ^ BnLs.inLf.pn4Q.wn4j);
            lblSetting.uj9v = System.Drawing.ContentAlignment.MiddleLeft;
            // fxw
            fxw.Location = new System.Drawing.Point(8, 32);
            fxw.Name = InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 131852682 ^ BnLs.inLf.pn4Q.RnLJ);
            fxw.Size = new System.Drawing.Size(504, 24);
            fxw.TabIndex = 1;
            fxw.BFUseMonospacedFont = true;
            // btnDelete
            btnDelete.Location = new System.Drawing.Point(96, 72);
            btnDelete.Name = InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -2129521866 ^ BnLs.inLf.pn4Q.lnWs);
            btnDelete.Size = new System.Drawing.Size(128, 24);
            btnDelete.TabIndex = 3;
            btnDelete.Text = InH5.AnHh.KnQX(-1387356864 ^ -432820895 ^ BnLs.inLf.pn4Q.Bn4X);
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // btnHelp
            btnHelp.Location = new System.Drawing.Point(8, 72);
            btnHelp.Name = InH5.AnHh.KnQX(-1903482288 ^ -68122230 ^ BnLs.inLf.pn4Q.cn4i);
            btnHelp.Size = new System.Drawing.Size(80, 24);
            btnHelp.TabIndex = 100;
            btnHelp.Text = InH5.AnHh.KnQX(1129887134 ^ 328102581 ^ BnLs.inLf.pn4Q.UnWX);
            // Rx5
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(521, 105);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblSetting);
            this.Controls.Add(this.fxw);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = InH5.AnHh.KnQX(~-2047566632 ^ 1971863530 ^ BnLs.inLf.pn4Q.Fn4V);
            this.Text = InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1595225227 ^ BnLs.inLf.pn4Q.Nn4J);
            base.Load += new System.EventHandler(Rx5_Load);
            this.ResumeLayout(false);
        }

        private static Rx5 instance;

        internal static bool snqW()
        {
            return instance is null;
        }

        internal static Rx5 lnqu()
        {
            return instance;
        }
    }
}
