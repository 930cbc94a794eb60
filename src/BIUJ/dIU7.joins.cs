namespace BIUJ;

using static IISz.YISb;

partial class dIU7
{
	/// <summary>
	/// The multi-line dialog built the way the single-line one (BIUr.DIUv) is: the input type and the
	/// validator kept for OK, the designer controls laid out, the default text in the box. The
	/// accepted text starts empty. The static slot holds this dialog until it closes.
	/// </summary>
	internal dIU7(zIfU.BFData bfData, string defaultText, tEkY inputType, iEk6 validateInput) : base(bfData, nameof(dIU7), false)
	{
		this.inputType = inputType;
		this.validateInput = validateInput;
		this.gIU3 = "";
		InitializeComponent();
		this.txtInput.Text = defaultText ?? "";
		FnxK = this;
		this.FormClosed += (sender, e) => FnxK = null;
	}
}
