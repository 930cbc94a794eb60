using System;
using IjFq;
using ujYt;
using EjdW;
using WEYJ;
using pj23;
using xjNQ;
using Gj7P;
using ej7o = Gj7P.ej7o<xjb.MjP>;

namespace Dx0
{
    public partial class gxC
    {
        public gxC()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private ej7o lvSettings;
        private IjFq.GjFa colSetting;
        private IjFq.GjFa colValue;
        private ujYt.djYV btnOk;
        private xjNQ.PjNH llblInfo;
        private EjdW.Ujd4 btnHelp;
        private WEYJ.UEY7 txtFilter;
        private pj23.pj25 chkHideEmpty;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(gxC));
            lvSettings = new ej7o();
            colSetting = new IjFq.GjFa();
            colValue = new IjFq.GjFa();
            btnOk = new ujYt.djYV();
            llblInfo = new xjNQ.PjNH();
            btnHelp = new EjdW.Ujd4();
            txtFilter = new WEYJ.UEY7();
            chkHideEmpty = new pj23.pj25();
            SuspendLayout();
            // lvSettings
            lvSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colSetting, colValue });
            lvSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvSettings.Location = new System.Drawing.Point(8, 40);
            lvSettings.MultiSelect = false;
            lvSettings.Name = InH5.AnHh.KnQX(-1425942415 ^ -1659974451 ^ BnLs.inLf.pn4Q.znWL);
            lvSettings.Size = new System.Drawing.Size(744, 488);
            lvSettings.Sorting = System.Windows.Forms.SortOrder.Ascending;
            lvSettings.TabIndex = 3;
            lvSettings.UseCompatibleStateImageBehavior = false;
            lvSettings.DoubleClick += new System.EventHandler(lvSettings_DoubleClick);
            // colSetting
            colSetting.Text = InH5.AnHh.KnQX(921100232 ^ 2027621820 ^ BnLs.inLf.pn4Q.TnWW);
            colSetting.Width = 54;
            // colValue
            colValue.Text = InH5.AnHh.KnQX(1114268477 << 6 ^ -444142195 ^ BnLs.inLf.pn4Q.xn4y);
            colValue.Width = 686;
            // btnOk
            btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnOk.Location = new System.Drawing.Point(672, 536);
            btnOk.Name = InH5.AnHh.KnQX(-364667116 >> 3 ^ -1523145032 ^ BnLs.inLf.pn4Q.An4B);
            btnOk.Size = new System.Drawing.Size(80, 24);
            btnOk.TabIndex = 101;
            btnOk.Text = InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1650134993 ^ BnLs.inLf.pn4Q.cnWU);
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // llblInfo
            llblInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            llblInfo.Location = new System.Drawing.Point(96, 536);
            llblInfo.Name = InH5.AnHh.KnQX(-53543183 ^ -1483896190 ^ BnLs.inLf.pn4Q.Yn4z);
            llblInfo.Size = new System.Drawing.Size(568, 24);
            llblInfo.TabIndex = 102;
            llblInfo.Text = InH5.AnHh.KnQX(~-830590478 ^ 1822697447 ^ BnLs.inLf.pn4Q.Vn44);
            llblInfo.uj9v = System.Drawing.ContentAlignment.MiddleLeft;
            // btnHelp
            btnHelp.Location = new System.Drawing.Point(8, 536);
            btnHelp.Name = InH5.AnHh.KnQX(2039977383 ^ 728553704 ^ BnLs.inLf.pn4Q.Wn4R);
            btnHelp.Size = new System.Drawing.Size(80, 24);
            btnHelp.TabIndex = 100;
            btnHelp.Text = InH5.AnHh.KnQX(724685064 << 1 ^ 977934235 ^ BnLs.inLf.pn4Q.Pn4q);
            // txtFilter
            txtFilter.Location = new System.Drawing.Point(384, 8);
            txtFilter.Name = InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2088699610 ^ BnLs.inLf.pn4Q.InWD);
            txtFilter.Size = new System.Drawing.Size(368, 24);
            txtFilter.TabIndex = 2;
            // chkHideEmpty
            chkHideEmpty.Location = new System.Drawing.Point(8, 8);
            chkHideEmpty.Name = InH5.AnHh.KnQX(-767846020 >> 6 ^ -814238623 ^ BnLs.inLf.pn4Q.Un4d);
            chkHideEmpty.Size = new System.Drawing.Size(368, 24);
            chkHideEmpty.TabIndex = 0;
            chkHideEmpty.Text = InH5.AnHh.KnQX(-1231605120 ^ -304855369 ^ BnLs.inLf.pn4Q.Yn4z);
            chkHideEmpty.CheckedChanged += new System.EventHandler(chkHideEmpty_CheckedChanged);
            // gxC
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new System.Drawing.Size(761, 569);
            Controls.Add(chkHideEmpty);
            Controls.Add(txtFilter);
            Controls.Add(btnHelp);
            Controls.Add(llblInfo);
            Controls.Add(btnOk);
            Controls.Add(lvSettings);
            Icon = (System.Drawing.Icon)resources.GetObject(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1535636361 ^ BnLs.inLf.pn4Q.LnLm));
            Location = new System.Drawing.Point(0, 0);
            Name = InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1428075375 ^ BnLs.inLf.pn4Q.Pn46);
            Text = InH5.AnHh.KnQX(-364667116 >> 3 ^ -1844319729 ^ BnLs.inLf.pn4Q.sn4E);
            Load += new System.EventHandler(gxC_Load);
            ResumeLayout(false);
        }

        private static gxC instance;

        internal static bool rnqQ()
        {
            return instance is null;
        }

        internal static gxC UnqL()
        {
            return instance;
        }
    }
}
