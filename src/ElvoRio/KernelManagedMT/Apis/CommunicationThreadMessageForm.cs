using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvoRio.KernelManagedMT.Apis;

/// <summary>
/// The message window ApNotificationManager shows for a communication thread: the title as the
/// window caption, the message above an OK button that closes it.
/// </summary>
public class CommunicationThreadMessageForm : ValtaRel.ThemedForm
{
    private readonly ujYt.djYV btnOk;
    private readonly Label lblMessage;

    /// <summary>The communication thread the message was shown for.</summary>
    private readonly BFCommunicationThread thread;

    public CommunicationThreadMessageForm(GUIInformationTransfer bfData, ValtaRel.ThemedForm? owner, string title, string message, BFCommunicationThread? thread) : base(bfData, nameof(CommunicationThreadMessageForm), false)
    {
        this.thread = thread;
        this.lblMessage = new Label();
        this.btnOk = new ujYt.djYV();
        this.SuspendLayout();

        this.lblMessage.Location = new Point(8, 8);
        this.lblMessage.Size = new Size(488, 48);
        this.lblMessage.AutoEllipsis = true;
        this.lblMessage.Text = message ?? "";

        this.btnOk.DialogResult = DialogResult.OK;
        this.btnOk.Location = new Point(416, 64);
        this.btnOk.Size = new Size(80, 24);
        this.btnOk.TabIndex = 0;
        this.btnOk.Click += this.btnOk_Click;

        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnOk;
        this.ClientSize = new Size(504, 97);
        this.Controls.Add(this.lblMessage);
        this.Controls.Add(this.btnOk);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        // Without an owner the window has no parent to be centred on.
        this.StartPosition = owner is null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
        this.Text = title ?? "";
        this.ResumeLayout(false);
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            this.Close();
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }

    /// <summary>
    /// The OK caption is set again on each theme, language or DPI change.
    /// </summary>
    public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
    {
        btnOk.Text = vpT.bIs1().uIdB();
        return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
    }
}
