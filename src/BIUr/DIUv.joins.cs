namespace BIUr;

using System.Drawing;
using System.Windows.Forms;
using static IISz.YISb;

partial class DIUv
{
	/// <summary>
	/// The dialog as the input box (IISz.YISb) shows it: the title as the caption when one is given,
	/// the description on a label in the space above the text box, the default text in the box. The
	/// link id and the description are the extra button's tip. No idle timer is set, so only OK and
	/// Cancel close it.
	/// </summary>
	private DIUv(zIfU.BFData bfData, string title, string description, LinkTagID linkTagId, string defaultText, tEkY inputType, iEk6 validateInput) : base(bfData, nameof(DIUv), false)
	{
		this.inputType = inputType;
		this.validateInput = validateInput;
		this.idleTimer = null;
		this.extraButtonTip = description ?? "";
		this.extraButtonTipId = linkTagId;
		this.EIUC = "";
		InitializeComponent();
		if (!string.IsNullOrEmpty(title))
		{
			this.Text = title;
		}
		this.Controls.Add(new Label { Location = new Point(8, 8), Size = new Size(496, 44), Text = description ?? "", AutoEllipsis = true });
		this.txtInput.Text = defaultText ?? "";
		instance = this;
		this.FormClosed += (sender, e) => instance = null;
	}

	internal static DIUv Create(zIfU.BFData bfData, string title, string description, LinkTagID linkTagId, string defaultText, tEkY inputType, iEk6 validateInput)
	{
		return new DIUv(bfData, title, description, linkTagId, defaultText, inputType, validateInput);
	}
}
