/*
 * Shows a text entry dialog with OK, Cancel and an extra button, and returns the entered text
 * through gIU3. InitializeComponent builds the controls and wires the handlers. OK trims the text
 * when inputType is Wiz4, then accepts it if validateInput is null or returns true; otherwise it
 * selects the text for correction. Cancel clears gIU3. Errors in either button handler are logged
 * through wITl.VITc and reported with TIS2.ShowError, and a theme, language or DPI change re-reads
 * the OK and Cancel captions.
 */
namespace BIUJ;
using PISU;
using BFClientTools.BFPublicEnums;
using dITI;
using static dITI.BFLog;
using ValtaRel;
using pE6K;
using ujYt;
using static ujYt.CujYt;
using hIgO;
using Melvorix;

partial class dIU7 : ThemedForm
{
	/// <summary>
	/// gIU3 holds the accepted text after OK and is set to an empty string by Cancel; FnxK is a
	/// static slot that starts as null and is read by the two helpers below.
	/// </summary>
	internal string gIU3; internal static dIU7 FnxK = null;
	/// <summary>
	/// Returns true exactly when FnxK is null.
	/// </summary>
	internal static bool BnxO() => null == FnxK;
	internal static dIU7 qnx7() => FnxK;
	/// <summary>
	/// inputType decides whether OK trims the text, and only the Wiz4 value does; validateInput,
	/// when not null, receives this form and the text, and a false result keeps the dialog open.
	/// </summary>
	private readonly IISz.YISb.tEkY inputType;private readonly IISz.YISb.iEk6 validateInput; private System.ComponentModel.IContainer components; private ujYt.djYV btnCancel; private ujYt.djYV btnOk;
	private xE6B txtInput; private EjdW.Ujd4 btnExtra;
	/// <summary>
	/// The designer container is disposed only on an explicit dispose, and the base form then
	/// releases its own resources.
	/// </summary>
	protected override void Dispose(bool disposing) { if (disposing && ( components != null)) { components.Dispose(); } base.Dispose(disposing); }
	/// <summary>
	/// Lays out a 514 by 241 client area with a 496 by 144 input box at (8,56), which has word wrap
	/// off and a monospaced font, and three 80 by 24 buttons on one row at y=208 (extra at x=8, OK
	/// at 336, Cancel at 424). AcceptButton and CancelButton point at OK and Cancel, and the tab
	/// order runs input (0), extra (10), OK (20), Cancel (21).
	/// </summary>
	private void InitializeComponent() { Name = InH5.AnHh.KnQX(921100232 ^ 1505457045 ^ BnLs.inLf.pn4Q.sn4E); this.Text = InH5.AnHh.KnQX(994190425 << 6 ^ -799645950 ^ BnLs.inLf.pn4Q.FnWl); btnCancel = new ujYt.djYV(); btnOk = new ujYt.djYV(); txtInput = new pE6K.xE6B(); btnExtra = new EjdW.Ujd4(); base.SuspendLayout(); btnCancel.BFTimerChangeEvents = null; btnCancel.BFDontUseNiceFont = false; btnCancel.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnCancel).Name = InH5.AnHh.KnQX(-1491047622 ^ -1871141788 ^ BnLs.inLf.pn4Q.InWD); ((System.Windows.Forms.Control)btnCancel).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnCancel).TabIndex = 21; ((System.Windows.Forms.Control)btnCancel).Text = InH5.AnHh.KnQX(~-1843635351 ^ 1398533618 ^ BnLs.inLf.pn4Q.Gn4D); btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel; ((System.Windows.Forms.Control)btnCancel).Location = new System.Drawing.Point(424, 208);	((System.Windows.Forms.Control)btnCancel).Click += new System.EventHandler(btnCancel_Click); btnOk.BFTimerChangeEvents = null; btnOk.BFDontUseNiceFont = false; btnOk.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnOk).Name = InH5.AnHh.KnQX(~-830590478 ^ 1765523333 ^ BnLs.inLf.pn4Q.XnLw); ((System.Windows.Forms.Control)btnOk).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnOk).TabIndex = 20; ((System.Windows.Forms.Control)btnOk).Text = InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1231286679 ^ BnLs.inLf.pn4Q.Wn4R); ((System.Windows.Forms.Control)btnOk).Location = new System.Drawing.Point(336, 208); ((System.Windows.Forms.Control)btnOk).Click += new System.EventHandler(btnOk_Click); txtInput.BFTimerChangeEvents = null; txtInput.BFDontUseNiceFont = false; txtInput.BFUseMonospacedFont = true; ((System.Windows.Forms.Control)txtInput).Name = InH5.AnHh.KnQX(1982361036 ^ 1940449427 ^ BnLs.inLf.pn4Q.LnL5); ((System.Windows.Forms.Control)txtInput).Size = new System.Drawing.Size(496, 144); ((System.Windows.Forms.Control)txtInput).TabIndex = 0; ((System.Windows.Forms.Control)txtInput).Location = new System.Drawing.Point(8, 56); ((System.Windows.Forms.TextBoxBase)txtInput).WordWrap = false; btnExtra.BFTimerChangeEvents = null; btnExtra.BFDontUseNiceFont = false; btnExtra.BFUseMonospacedFont = false; ((System.Windows.Forms.Control)btnExtra).Name = InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -423390522 ^ BnLs.inLf.pn4Q.jn4w); ((System.Windows.Forms.Control)btnExtra).Size = new System.Drawing.Size(80, 24); ((System.Windows.Forms.Control)btnExtra).TabIndex = 10; ((System.Windows.Forms.Control)btnExtra).Text = InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -13697565 ^ BnLs.inLf.pn4Q.InWD); ((System.Windows.Forms.Control)btnExtra).Location = new System.Drawing.Point(8, 208); base.Controls.Add(btnExtra); base.Controls.Add(txtInput); base.Controls.Add(btnOk); base.Controls.Add(btnCancel); base.ClientSize = new System.Drawing.Size(514, 241); base.MinimizeBox = false; base.MaximizeBox = false; base.AcceptButton = btnOk; base.CancelButton = btnCancel; base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle; base.Location = new System.Drawing.Point(0, 0); base.Load += Form_Load;	base.ResumeLayout(false); }
	private void Form_Load(object a, EventArgs b) { }
	/// <summary>
	/// Trimming runs before validation, so the validator and gIU3 both see the trimmed text; for
	/// example "  abc " becomes "abc" when inputType is Wiz4. A rejected value stays in the box
	/// fully selected for retyping, and errors from that selection are swallowed so a rejection
	/// never reaches the error dialog.
	/// </summary>
	private void btnOk_Click(object sender, EventArgs e) { try { if( inputType == IISz.YISb.tEkY.Wiz4 ) { txtInput.Text = txtInput.Text.Trim(); } if( validateInput == null || validateInput(this, txtInput.Text) ) {gIU3 = txtInput.Text;DialogResult = System.Windows.Forms.DialogResult.OK; Close();return;} try { ((System.Windows.Forms.TextBoxBase)txtInput).SelectAll(); txtInput.Focus(); } catch { } } catch (Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 194504337 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-1160861851 << 1 ^ 60488005 ^ BnLs.inLf.pn4Q.Rn47), 106); TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, vpT.bIs1().tIdi() + InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -2014389928 ^ BnLs.inLf.pn4Q.YnLz) + ExceptionHelper.Es9(exc)); } }
	/// <summary>
	/// Clearing gIU3 before closing means a caller never reads leftover text after Cancel.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e) { try { gIU3 = ""; DialogResult = System.Windows.Forms.DialogResult.Cancel; Close(); } catch(Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1064210425 ^ -1081115542 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(-1231605120 ^ -50752772 ^ BnLs.inLf.pn4Q.An4g), 121); TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, vpT.bIs1().tIdi() + InH5.AnHh.KnQX(-1491047622 ^ -6717008 ^ BnLs.inLf.pn4Q.XnLw) + ExceptionHelper.Es9(exc)); } }
	/// <summary>
	/// Focus moves to the input box once the form is visible; a failure here is only logged,
	/// without an error dialog.
	/// </summary>
	protected override void OnShown(System.EventArgs e) { try { base.OnShown(e); txtInput.Focus(); } catch (Exception exc) { wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-539085880 ^ -2070070825 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(1253894659 ^ 892725281 ^ BnLs.inLf.pn4Q.UnLk), 69); } }
	/// <summary>
	/// Only the OK and Cancel captions are refreshed here; the extra button keeps the text set in
	/// InitializeComponent.
	/// </summary>
	public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale) { btnCancel.Text = vpT.bIs1().WIdO(); btnOk.Text = vpT.bIs1().uIdB(); return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale); }
}
