/*
 * A small fixed-size dialog, with a message label and a Close button, that stays open while a
 * watched thread is running and closes itself afterwards. The constructor stores the thread and
 * then creates and starts a timer whose ticks run TimerUpdateCallback. Each tick checks the thread
 * and calls Close once it is null or no longer alive. The Close button ends the wait at any time.
 * DisposeWorker disposes the timer before the base teardown, so no tick can close a form that is
 * being disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using InH5;

namespace CommonFormsAndControls
{
    internal class frmKeyMessage : ValtaRel.ThemedForm
    {
        /// <summary>
        /// Decides how long the form stays open; a null thread makes the first tick close the form.
        /// </summary>
        private readonly LI1q.HI1a.Qnnu watchedThread;
        private TIpU.wIp2 updateTimer;
        private System.ComponentModel.IContainer components;
        private ujYt.djYV btnClose;
        private bjpW.Njp4 lblMessage;

        /// <summary>
        /// Shows the form over a running job: it stays up, its bar moving, while the watched
        /// thread lives, and closes itself on the first timer tick after the thread has ended
        /// (TimerUpdateCallback). Close ends the wait early.
        /// </summary>
        public frmKeyMessage(zIfU.BFData bfData, LI1q.HI1a.Qnnu watchedThread)
            : base(bfData, nameof(frmKeyMessage), false)
        {
            // Assigned before the timer exists, so the first tick already sees the thread.
            this.watchedThread = watchedThread;
            this.InitializeComponent();
            // Made on the UI thread, so its ticks run there and may close the form.
            this.updateTimer = new TIpU.wIp2(bfData, nameof(frmKeyMessage) + ".UpdateTimer", false, FS5.cSh.JS3(), BFTimerModeEnum.PauseDuringCallbacks, this.TimerUpdateCallback);
            this.updateTimer.Start(false);
        }

        /// <summary>
        /// Disposes the timer first, then runs the base teardown. If disposing the timer throws,
        /// the error is logged and the base teardown still runs.
        /// </summary>
        protected override OverrideReturnValue DisposeWorker()
        {
            OverrideReturnValue overrideReturnValue;
            try
            {
                STD.DTu.Dispose(ref this.updateTimer);
                overrideReturnValue = base.DisposeWorker();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-910786162 ^ -527539332 ^ BnLs.inLf.pn4Q.Tn48), AnHh.KnQX(2039977383 ^ 1687797866 ^ BnLs.inLf.pn4Q.HnLV), 65);
                overrideReturnValue = base.DisposeWorker();
            }
            return overrideReturnValue;
        }

        private void frmKeyMessage_Load(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TimerUpdateCallback()
        {
            try
            {
                LI1q.HI1a.Qnnu thread = this.watchedThread;
                // A thread that is still alive keeps the form open until the next tick; a null or
                // finished thread falls through to Close.
                if (thread != null && thread.IsAlive)
                    return;
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions from Close or from the thread check are logged here and not thrown
                // out of the timer callback.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(2128409294 ^ 1352230256 ^ BnLs.inLf.pn4Q.bn42), AnHh.KnQX(unchecked(-(-1639238368)) ^ 1828408382 ^ BnLs.inLf.pn4Q.Nn4J), 91);
            }
        }

        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(
      hIgO.fIgK monitorScale)
        {
            // The button caption is re-read from the localized word table on every theme, language
            // or DPI change, replacing the text set in InitializeComponent.
            this.btnClose.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.Words_Close, Array.Empty<object>());
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnClose is both AcceptButton and CancelButton and carries DialogResult.Cancel, so
        /// Enter, Escape and a click all end the dialog the same way.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new ujYt.djYV();
            this.lblMessage = new bjpW.Njp4();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BFDontUseNiceFont = false;
            this.btnClose.BFTimerChangeEvents = null;
            this.btnClose.BFUseMonospacedFont = false;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(352, 72);
            this.btnClose.Name = AnHh.KnQX(1126882936 ^ 1060865868 ^ 168891109 ^ BnLs.inLf.pn4Q.Rn47);
            this.btnClose.Size = new Size(80, 24);
            this.btnClose.TabIndex = 100;
            this.btnClose.Text = AnHh.KnQX(~-1843635351 ^ 1751322391 ^ BnLs.inLf.pn4Q.LnL5);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(8, 72);
            this.lblMessage.Name = AnHh.KnQX(~-966571984 ^ 99686577 ^ BnLs.inLf.pn4Q.SnW4);
            this.lblMessage.Size = new Size(336, 23);
            this.lblMessage.KjpK = true;
            this.lblMessage.TabIndex = 1;
            // 
            // frmKeyMessage
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            base.ClientSize = new Size(441, 105);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMessage);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Location = new Point(0, 0);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = AnHh.KnQX(unchecked(459886330 + -286999969) ^ 645932334 ^ BnLs.inLf.pn4Q.knWf);
            this.Text = AnHh.KnQX(-400762574 ^ -1167234375 ^ 1161351050 ^ BnLs.inLf.pn4Q.fn4x);
            this.Load += new EventHandler(this.frmKeyMessage_Load);
            this.ResumeLayout(false);
        }
    }
}
