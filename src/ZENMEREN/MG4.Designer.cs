namespace ZENMEREN
{
    public partial class MG4 : GpV.opq
    {
        // The controls that the settings window's files (MG4.cs, hI2/oIT.cs) place, order and
        // read. The first commit's designer part was empty; here they are created plainly: the
        // page containers, the columns, and the rows each container holds.
        protected System.Windows.Forms.Panel YPq, gPa, HPw, gPt, tPA, KP1, vP8, MPV;
        protected IjFq.GjFa bPJ, FPh, nP5;
        protected System.Windows.Forms.Control FP3, WPM, dPy, HPm, mPk, CPO, cPK, xPB, iPs, wPf, dPN, PPR, HP0, vPx, jPz, rPZ, rPi;
        protected Fjug.EjuS lnklblApply_Restart2, linkLblApply_NoRestart2;
        protected Hj9d.Nj96 licenceKeyLBLStatusRec;
        protected System.Media.SoundPlayer lnkUpdateAudioEffectPreview, lnkUpdateAudioEffectPreview2;
        protected System.Windows.Forms.ToolTip tipMain;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tipMain = new System.Windows.Forms.ToolTip(components);
            lnkUpdateAudioEffectPreview = new System.Media.SoundPlayer();
            lnkUpdateAudioEffectPreview2 = new System.Media.SoundPlayer();
            System.Windows.Forms.Panel[] panels = { YPq = new(), gPa = new(), HPw = new(), gPt = new(), tPA = new(), KP1 = new(), vP8 = new(), MPV = new() };
            bPJ = new IjFq.GjFa(); FPh = new IjFq.GjFa(); nP5 = new IjFq.GjFa();
            System.Windows.Forms.Control[] rows = { FP3 = new(), WPM = new(), dPy = new(), HPm = new(), mPk = new(), CPO = new(), cPK = new(), xPB = new(), iPs = new(), wPf = new(), dPN = new(), PPR = new(), HP0 = new(), vPx = new(), jPz = new(), rPZ = new(), rPi = new() };
            lnklblApply_Restart2 = new Fjug.EjuS();
            linkLblApply_NoRestart2 = new Fjug.EjuS();
            licenceKeyLBLStatusRec = new Hj9d.Nj96();
            MPV.Controls.AddRange(new System.Windows.Forms.Control[] { CPO, cPK, xPB, iPs, wPf, dPN, PPR, tPA, HP0, vPx, jPz, WPM, dPy, HPm, mPk });
            vP8.Controls.AddRange(new System.Windows.Forms.Control[] { rPZ, rPi, FP3, KP1, YPq, gPa, HPw, gPt });
            vP8.Dock = System.Windows.Forms.DockStyle.Fill;
            MPV.Dock = System.Windows.Forms.DockStyle.Bottom;
            Controls.Add(vP8);
            Controls.Add(MPV);
        }
    }
}
