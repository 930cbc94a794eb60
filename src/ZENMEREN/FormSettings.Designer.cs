namespace ZENMEREN
{
    public partial class FormSettings : GpV.opq
    {
        // The controls that the settings window's files (FormSettings.cs, FormSettings.UITHREADONLY.cs, hI2/oIT.cs)
        // place, order and read. The first commit's designer part was empty; here they are
        // created plainly: the tab control and its pages (troubleshooting YPq, about gPa,
        // languages gPt, licence MPV, dPb), the columns, and the rows each container holds.
        protected iEEu.iEEW HPw;
        protected AEn9.nEnA YPq, gPa, gPt, MPV, dPb;
        protected System.Windows.Forms.Panel tPA, KP1, vP8;
        protected IjFq.GjFa bPJ, FPh, nP5;
        protected System.Windows.Forms.Control FP3, WPM, mPk, CPO, cPK, xPB, iPs, wPf, dPN, PPR, HP0, vPx, jPz, rPZ, rPi, JPH, XbY, pbc;
        // The automatic update check boxes (dH2, LHU), the notice label (trial, locked settings),
        // the branding's system name, the theme list and the log level list.
        protected pj23.pj25 HPm, dPy;
        protected Hj9d.Nj96 SPL, SP9;
        protected XjLL.bjLQ hbd;
        protected ojLN.BjL9<ElvoRio.BFPublicEnums.BFLogLevelEnum> HPW;
        protected Fjug.EjuS lnklblApply_Restart2, linkLblApply_NoRestart2;
        protected Hj9d.Nj96 licenceKeyLBLStatusRec;
        protected System.Media.SoundPlayer lnkUpdateAudioEffectPreview, lnkUpdateAudioEffectPreview2;
        protected System.Windows.Forms.ToolTip tipMain;
        // The window's buttons along its bottom edge (FormSettings.cs handles and enables them).
        protected System.Windows.Forms.Panel pnlButtons;
        protected ujYt.djYV buttonOK, buttonCancel, buttonApply, buttonRestoreSettings;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tipMain = new System.Windows.Forms.ToolTip(components);
            lnkUpdateAudioEffectPreview = new System.Media.SoundPlayer();
            lnkUpdateAudioEffectPreview2 = new System.Media.SoundPlayer();
            HPw = new iEEu.iEEW();
            AEn9.nEnA[] pages = { YPq = new(), gPa = new(), gPt = new(), MPV = new(), dPb = new() };
            System.Windows.Forms.Panel[] panels = { tPA = new(), KP1 = new(), vP8 = new() };
            bPJ = new IjFq.GjFa(); FPh = new IjFq.GjFa(); nP5 = new IjFq.GjFa();
            System.Windows.Forms.Control[] rows = { FP3 = new(), WPM = new(), mPk = new(), CPO = new(), cPK = new(), xPB = new(), iPs = new(), wPf = new(), dPN = new(), PPR = new(), HP0 = new(), vPx = new(), jPz = new(), rPZ = new(), rPi = new(), JPH = new(), XbY = new(), pbc = new() };
            HPm = new pj23.pj25();
            dPy = new pj23.pj25();
            SPL = new Hj9d.Nj96();
            SP9 = new Hj9d.Nj96();
            hbd = new XjLL.bjLQ();
            HPW = new ojLN.BjL9<ElvoRio.BFPublicEnums.BFLogLevelEnum>();
            tPA.Controls.Add(SP9);
            YPq.Controls.Add(HPW);
            lnklblApply_Restart2 = new Fjug.EjuS();
            linkLblApply_NoRestart2 = new Fjug.EjuS();
            licenceKeyLBLStatusRec = new Hj9d.Nj96();
            MPV.Controls.AddRange(new System.Windows.Forms.Control[] { CPO, cPK, xPB, iPs, wPf, dPN, PPR, tPA, HP0, vPx, jPz, WPM, dPy, HPm, mPk, XbY, pbc });
            HPw.TabPages.AddRange(pages);
            HPw.Dock = System.Windows.Forms.DockStyle.Fill;
            SPL.Dock = System.Windows.Forms.DockStyle.Top;
            vP8.Controls.AddRange(new System.Windows.Forms.Control[] { rPZ, rPi, FP3, KP1, JPH, hbd, HPw, SPL });
            vP8.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlButtons = new System.Windows.Forms.Panel();
            buttonOK = new ujYt.djYV();
            buttonCancel = new ujYt.djYV();
            buttonApply = new ujYt.djYV();
            buttonRestoreSettings = new ujYt.djYV();
            // The restore button has no click handler in this build (the restore that asks for the
            // backup file is in FormSettings.SettingsHandlers.cs, out of the build), so it is made but not placed.
            buttonRestoreSettings.Name = "buttonRestoreSettings";
            buttonRestoreSettings.Text = "Restore Settings";
            buttonApply.Name = "buttonApply";
            buttonApply.Text = "Apply";
            buttonApply.Dock = System.Windows.Forms.DockStyle.Right;
            buttonApply.Click += buttonApply_Click;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            buttonCancel.Click += btnCancel_Click;
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "OK";
            buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
            buttonOK.Click += buttonOK_Click;
            pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] { buttonOK, buttonCancel, buttonApply });
            pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButtons.Height = 32;
            Controls.Add(vP8);
            Controls.Add(pnlButtons);
        }
    }
}
