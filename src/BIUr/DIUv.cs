/*
 * Shows a single-line text entry dialog with OK, Cancel and an extra button, and returns the
 * result in EIUC. OK trims the text when inputType is Wiz4 and accepts it unless validateInput
 * rejects it; a rejected value is selected for re-entry. Cancel clears EIUC. Key presses, mouse
 * moves over the form and activity reported through txtInput.JEXC each call idleTimer.Start(true).
 * CancelByTimer closes the dialog through the Cancel path, and theme, language or DPI changes
 * refresh the captions and the extra button's tip.
 */
namespace BIUr;
using PISU;
using static IISz.YISb;
using BFClientTools.BFPublicEnums;
using dITI;
using static dITI.BFLog;
using ValtaRel;
using ujYt;
using static ujYt.CujYt;
using TIpU;
using oEd7;
using EjdW;
using hIgO;
using Melvorix;

partial class DIUv : ThemedForm
{
	/// <summary>You can read this if you DialogResult = Ok</summary>
	internal string EIUC;

	/// <summary>
	/// Static slot that starts as null and is read by Ynxs and DnxB.
	/// </summary>
	static DIUv instance = null;
	/// <summary>
	/// Returns true exactly when instance is null.
	/// </summary>
	internal static bool Ynxs() => null == instance;
	internal static DIUv DnxB() => instance;
	/// <summary>
	/// idleTimer may be null, and every activity handler checks for that before using it. Dispose
	/// passes idleTimer to STD.DTu.DisposeNeedSetNull whatever the disposing flag.
	/// InitializeComponent lays out a 514 by 121 client area with a 496 by 24 monospaced input at
	/// (8,56) and three 80 by 24 buttons at y=88 (extra at 8, OK at 336, Cancel at 424). It also
	/// wires the key, mouse and JEXC activity hooks and makes OK and Cancel the accept and cancel
	/// buttons.
	/// </summary>
	private readonly tEkY inputType; private readonly iEk6 validateInput; private readonly wIp2 idleTimer; private readonly string extraButtonTip;private readonly LinkTagID extraButtonTipId; private System.ComponentModel.IContainer components; private djYV btnCancel; private djYV btnOk; private BFTextBox txtInput; private Ujd4 btnExtra; protected override void Dispose(bool disposing) { STD.DTu.DisposeNeedSetNull(idleTimer); if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }private void InitializeComponent() { Name = InH5.AnHh.KnQX(2047571219 ^ 573270752 ^ BnLs.inLf.pn4Q.Xn4b); this.Text = InH5.AnHh.KnQX(994190425 << 6 ^ -1414790583 ^ BnLs.inLf.pn4Q.rnWv); btnCancel = new djYV(); btnOk = new djYV(); txtInput = new BFTextBox(); btnExtra = new Ujd4(); base.SuspendLayout(); btnCancel.BFDontUseNiceFont = false; btnCancel.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnCancel).Name = InH5.AnHh.KnQX(-696440947 >> 6 ^ -465804545 ^ BnLs.inLf.pn4Q.qnWE); ((System.Windows.Forms.Control)btnCancel).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnCancel).TabIndex = 21; ((System.Windows.Forms.Control)btnCancel).Text = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1830549259 ^ BnLs.inLf.pn4Q.Un4d); btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel; ((System.Windows.Forms.Control)btnCancel).Location = new System.Drawing.Point(424, 88); ((System.Windows.Forms.Control)btnCancel).Click += new System.EventHandler(btnCancel_Click); btnOk.BFDontUseNiceFont = false; btnOk.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnOk).Name = InH5.AnHh.KnQX(1901625209 >> 3 ^ 238071157 ^ BnLs.inLf.pn4Q.VnWS); ((System.Windows.Forms.Control)btnOk).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnOk).TabIndex = 20; ((System.Windows.Forms.Control)btnOk).Text = InH5.AnHh.KnQX(-276942087 ^ -1872751924 ^ BnLs.inLf.pn4Q.xn4y); ((System.Windows.Forms.Control)btnOk).Location = new System.Drawing.Point(336, 88); ((System.Windows.Forms.Control)btnOk).Click += new System.EventHandler(btnOk_Click); txtInput.BFDontUseNiceFont = false; txtInput.BFUseMonospacedFont = true; ((System.Windows.Forms.Control)txtInput).Name = InH5.AnHh.KnQX(~-966571984 ^ 1642221409 ^ BnLs.inLf.pn4Q.An4B); ((System.Windows.Forms.Control)txtInput).Size = new System.Drawing.Size(496, 24); ((System.Windows.Forms.Control)txtInput).TabIndex = 0; ((System.Windows.Forms.Control)txtInput).Location = new System.Drawing.Point(8, 56); txtInput.JEXC(OnInputActivity); ((System.Windows.Forms.Control)txtInput).KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput_KeyDown); ((System.Windows.Forms.Control)txtInput).KeyUp += new System.Windows.Forms.KeyEventHandler(txtInput_KeyUp); btnExtra.BFDontUseNiceFont = false; btnExtra.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnExtra).Name = InH5.AnHh.KnQX(-745913582 ^ -455962790 ^ BnLs.inLf.pn4Q.InWD); ((System.Windows.Forms.Control)btnExtra).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnExtra).TabIndex = 10; ((System.Windows.Forms.Control)btnExtra).Text = InH5.AnHh.KnQX(-706711971 ^ -1600402015 ^ BnLs.inLf.pn4Q.cn4i); ((System.Windows.Forms.Control)btnExtra).Location = new System.Drawing.Point(8, 88); base.Controls.Add(btnExtra); base.Controls.Add(txtInput); base.Controls.Add(btnOk); base.Controls.Add(btnCancel); base.ClientSize = new System.Drawing.Size(514, 121); base.MinimizeBox = false; base.MaximizeBox = false; base.AcceptButton = btnOk; base.CancelButton = btnCancel; base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle; base.Location = new System.Drawing.Point(0, 0); base.Load += Form_Load; base.MouseMove += new System.Windows.Forms.MouseEventHandler(Form_MouseMove); base.ResumeLayout(false); }
	private void Form_Load(object a, EventArgs b) { }
	/// <summary>
	/// Trimming runs before validation, so with Wiz4 an entry of " x " is both checked and stored
	/// as "x". A rejected value stays in the box selected, and errors from selecting it are
	/// swallowed. Only failures elsewhere are logged and shown, with ShowError given an empty
	/// string, LinkTagID.NULL and the DoNothing focus mode.
	/// </summary>
	private void btnOk_Click(object sender, EventArgs e) { try { if( inputType == tEkY.Wiz4 ) { txtInput.Text = txtInput.Text.Trim(); } if( validateInput == null || validateInput(this, txtInput.Text) ) { EIUC = txtInput.Text; DialogResult = DialogResult.OK; Close(); return; } try { ((System.Windows.Forms.TextBoxBase)txtInput).SelectAll(); txtInput.Focus(); } catch {} } catch (Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1182085536 ^ -1868861919 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(2039977383 ^ 645471676 ^ BnLs.inLf.pn4Q.FnLq), 143); TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, vpT.bIs1().tIdi() + InH5.AnHh.KnQX(-1213342038 ^ -271544078 ^ BnLs.inLf.pn4Q.An4B) + ExceptionHelper.Es9(exc), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing); } }
	/// <summary>
	/// Setting EIUC to an empty string means a caller reading it after a Cancel, including one
	/// reached through CancelByTimer, gets no leftover text.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e) { try { EIUC = ""; DialogResult = DialogResult.Cancel; Close(); } catch (Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(693565282 ^ 1175233259 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(~-966571984 ^ 1119644650 ^ BnLs.inLf.pn4Q.WnLy), 158); TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, vpT.bIs1().tIdi() + InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 557114564 ^ BnLs.inLf.pn4Q.Vn44) + ExceptionHelper.Es9(exc), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing); } }
	/// <summary>
	/// Each activity event calls idleTimer.Start(true); when there is no timer, the event is
	/// ignored.
	/// </summary>
	private void OnInputActivity(object a, EventArgs b) { if( idleTimer == null ) return; idleTimer.Start(true); }
	/// <summary>
	/// Key down and key up both call Start(true), so a single keystroke reaches the timer twice.
	/// </summary>
	private void txtInput_KeyDown(object a, System.Windows.Forms.KeyEventArgs b) { if( idleTimer == null ) return; idleTimer.Start(true); }
	private void txtInput_KeyUp(object a, System.Windows.Forms.KeyEventArgs b) { if( idleTimer == null ) return; idleTimer.Start(true); }
	/// <summary>
	/// Mouse movement is hooked on the form itself, so only movement over the form's own surface is
	/// seen here, not movement over its child controls.
	/// </summary>
	private void Form_MouseMove(object a, System.Windows.Forms.MouseEventArgs b) { if( idleTimer == null ) return; idleTimer.Start(true); }
	/// <summary>
	/// Reuses the Cancel handler with a null sender and null arguments, which that handler never
	/// reads. EIUC becomes empty and DialogResult becomes Cancel, just as for a click.
	/// </summary>
	private void CancelByTimer() { btnCancel_Click(null, null); }
	/// <summary>
	/// Focus moves to the input box once the form is shown; failures are only logged.
	/// </summary>
	protected override void OnShown(System.EventArgs e) { try { base.OnShown(e); txtInput.Focus(); } catch (Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1884340331 ^ 1765160654 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(1178697754 ^ 509713961 ^ BnLs.inLf.pn4Q.Xn4b), 106); } }
	/// <summary>
	/// Besides the OK and Cancel captions, every such change passes vpT, extraButtonTipId and
	/// extraButtonTip to the extra button again through Wjdu.
	/// </summary>
	public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale) { btnCancel.Text = vpT.bIs1().WIdO(); btnOk.Text = vpT.bIs1().uIdB(); btnExtra.Wjdu(vpT, extraButtonTipId, extraButtonTip); return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale); }
}
