/*
 * A WinForms user control with a title label, a path text box, a browse button and a play button.
 * Setup fills in the label, the path, a fallback file and the browse caption. Browse needs a
 * ThemedForm parent and replaces the path only when its call succeeds. Play passes either the
 * typed path or the fallback to two calls, then logs any error and may show a message. Two static
 * methods read a shared instance field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Utilities;
using ElvoRio;
using Menus;

namespace GarneNix
{
    public class BFBackupBrowserControl : mjEy.vjEZ
    {
        /// <summary>
        /// Fallback path for the play button, used only when the text box is empty.
        /// </summary>
        private string fileToPlayWhenEmpty;

        private System.ComponentModel.IContainer components;
        private Hj9d.Nj96 labelTitle;
        private oEd7.BFTextBox textBoxPath;
        private ujYt.djYV buttonBrowse;
        private ujYt.djYV btnPlay;

        private static BFBackupBrowserControl instance;

        public string FilePath { get { return textBoxPath.Text; } }

        public BFBackupBrowserControl()
        {
            FnLg.znLS.zY7Q();

            // This is set before InitializeComponent, so btnPlay_Click's Length check works even
            // if Setup is never called.
            this.fileToPlayWhenEmpty = "";

            this.InitializeComponent();

            this.btnPlay.ij6l(EIkN.lIkR.FEzl.oEzI());
        }

        /// <summary>
        /// Each call overwrites all four values, so a later Setup replaces any path the user
        /// picked.
        /// </summary>
        public void Setup(string title, string file, string fileToPlayWhenEmpty, string textBrowse)
        {
            this.labelTitle.Text = title;
            this.textBoxPath.Text = file;
            this.fileToPlayWhenEmpty = fileToPlayWhenEmpty;
            this.buttonBrowse.Text = textBrowse;
        }

        private void BFBackupBrowserControl_Load(object sender, EventArgs e)
        {
        }

        private void btnBrowse_Click(object sender, System.EventArgs e) {
            try {
                ValtaRel.ThemedForm parentForm = this.ParentForm as ValtaRel.ThemedForm;
                // Without a ThemedForm parent this throws, and the catch below logs the exception
                // instead of letting it escape the click handler.
                if (parentForm == null) {
                    throw new System.Exception(InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1694762455 ^ BnLs.inLf.pn4Q.InWD));
                }
                // The text box changes only when the call returns true and yields a non-null
                // value; otherwise the current path stays.
                if (uN7.ENO.FN1(parentForm, out string selectedFile) && selectedFile != null) {
                    this.textBoxPath.Text = selectedFile;
                }
            } catch (System.Exception ex) {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -323112968 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(-962612217 ^ -1914325394 ^ BnLs.inLf.pn4Q.Bn4X), 46);
            }
        }

        private void btnPlay_Click(object sender, EventArgs e) {
            try {
                // The typed path wins: with path "a.wav" and fallback "b.wav", "a.wav" is used.
                // With an empty path, "b.wav" is used. If both are empty, nothing happens.
                if (this.textBoxPath.Text.Length != 0)
                {
                    bIcc.lIcn.sIcU(this.textBoxPath.Text, true);
                    GarneNix.Lib.Media.Audio.AudioPlaybackEngine.PlayAudioFile(zIfU.BFData.xIsT(), this.textBoxPath.Text);
                }
                else if (this.fileToPlayWhenEmpty.Length != 0)
                {
                    bIcc.lIcn.sIcU(this.fileToPlayWhenEmpty, true);
                    GarneNix.Lib.Media.Audio.AudioPlaybackEngine.PlayAudioFile(zIfU.BFData.xIsT(), this.fileToPlayWhenEmpty);
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -894810862 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1373617747 ^ -464657291 ^ BnLs.inLf.pn4Q.An4g), 71);
                
                // The message is shown only when this field is non-null; the log call above runs
                // either way.
                if (zIfU.BFData.TIsX != null) {
                    PISU.TIS2.NIS0(zIfU.BFData.TIsX, BFPublicEnums.LinkTagID.NULL, this.ParentForm as ValtaRel.ThemedForm, BFPublicEnums.BFMessageBlockModeEnum.Block, Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Hj9d.Nj96();
            this.buttonBrowse = new ujYt.djYV();
            this.textBoxPath = new oEd7.BFTextBox();
            this.btnPlay = new ujYt.djYV();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = InH5.AnHh.KnQX(-706711971 ^ -219355249 ^ BnLs.inLf.pn4Q.bnLO);
            this.labelTitle.Size = new System.Drawing.Size(360, 24);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = InH5.AnHh.KnQX(-696440947 >> 6 ^ -1041878642 ^ BnLs.inLf.pn4Q.Gn4D);
            this.labelTitle.uj9v = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(0, 24);
            this.textBoxPath.Name = InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 708270704 ^ BnLs.inLf.pn4Q.Pn46);
            this.textBoxPath.Size = new System.Drawing.Size(232, 24);
            this.textBoxPath.TabIndex = 1;
            this.textBoxPath.MinimumSize = new System.Drawing.Size(24, 24);
            this.textBoxPath.MaximumSize = new System.Drawing.Size(9999, 24);
            this.textBoxPath.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(240, 24);
            this.buttonBrowse.Name = InH5.AnHh.KnQX(181262066 >> 3 ^ 841700638 ^ BnLs.inLf.pn4Q.VnWg);
            this.buttonBrowse.Size = new System.Drawing.Size(80, 24);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -2138327756 ^ BnLs.inLf.pn4Q.TnW9);
            this.buttonBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.buttonBrowse.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(328, 24);
            this.btnPlay.Name = InH5.AnHh.KnQX(-385063868 ^ -2146508870 ^ BnLs.inLf.pn4Q.lnWs);
            this.btnPlay.Size = new System.Drawing.Size(32, 24);
            this.btnPlay.TabIndex = 3;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.btnPlay.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            // 
            // BFBackupBrowserControl
            // 
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.labelTitle);
            this.MaximumSize = new System.Drawing.Size(1000, 48);
            this.MinimumSize = new System.Drawing.Size(200, 48);
            this.Name = InH5.AnHh.KnQX(1249952090 ^ 1837677528 ^ BnLs.inLf.pn4Q.bnLO);
            this.Size = new System.Drawing.Size(360, 48);
            this.Load += new System.EventHandler(this.BFBackupBrowserControl_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// GetInstance returns the same field, so callers can check this first to avoid getting
        /// null.
        /// </summary>
        internal static bool IsInstanceMissing()
        {
            return instance == null;
        }

        internal static BFBackupBrowserControl GetInstance()
        {
            return instance;
        }
    }

}
