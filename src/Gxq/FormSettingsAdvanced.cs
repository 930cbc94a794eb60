/*
 * A dialog that saves one of two radio-button choices through the settings object. OK writes a
 * value chosen by the checked button, closes with an OK result on success, and shows a blocking
 * error message on failure. Cancel closes without writing. Two handlers check a button and then
 * run the OK path themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PISU;
using VInJ;
using ElvoRio;
using static ElvoRio.BFPublicEnums;
using ujYt;
using GpV;
using Hj9d;
using Sjab;
using EjdW;
using ijx;
using hIgO;
using BnLs;
using InH5;
using xjb;
using DarkForm = GpV.opq;
using IThemeAware = VInJ.wIn7;
using Settings = xjb.MjP;
using DarkButton = ujYt.djYV;
using DarkLabel = Hj9d.Nj96;
using DarkRadioButton = Sjab.XjaP;
using DarkSmallStyledGroupBox = EjdW.Ujd4;
using MessageTools = PISU.TIS2;
using LanguageStrings = ijx.Vj8;

namespace Gxq;

internal class FormSettingsAdvanced : DarkForm, IThemeAware
{
	/// <summary>
	/// Target of the write in btnOk_Click; its WEI value also goes to the error message.
	/// </summary>
	private readonly Settings setting;

	private IContainer components;

	private DarkButton btnCancel;

	private DarkButton btnOk;

	private DarkLabel lblDescription;

	private DarkRadioButton rbDefault;

	private DarkRadioButton rbAdvanced;

	private DarkSmallStyledGroupBox grpOptions;

	private static FormSettingsAdvanced instance;

	private void Form_Load(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Passes null sender and args, which btnOk_Click never reads.
	/// </summary>
	private void SelectAdvancedAndConfirm(object sender, EventArgs e)
	{
		rbAdvanced.Checked = true;
		btnOk_Click(null, null);
	}

	private void SelectDefaultAndConfirm(object sender, EventArgs e)
	{
		rbDefault.Checked = true;
		btnOk_Click(null, null);
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		try
		{
			// Stays as set here unless the advanced button is checked.
			string sAdvValue = "";
			if (rbAdvanced.Checked)
			{
				sAdvValue = InH5.AnHh.KnQX(-1373617747 ^ -721350016 ^ BnLs.inLf.pn4Q.rnWv);
			}
			// A failed write becomes an exception carrying the returned message, so both failure
			// kinds reach the single catch below.
			if (!setting.WriteSettingValue(sAdvValue, out string sMessageToShow))
			{
				throw new Exception(sMessageToShow);
			}
			DialogResult = DialogResult.OK;
			Close();
		}
		catch (Exception item)
		{
			// The form stays open and DialogResult is left unchanged, so the user can retry or
			// cancel.
			MessageTools.aIS9(vpT, setting.WEI, this, BFMessageBlockModeEnum.Block, vpT.GetLanguage().OIdD(LanguageStrings.Key.BFFormSettingsAdvanced_Strings_ErrorSaving), item, BFMessageFocusModeEnum.DoNothing);
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(MonitorScale monitorScale)
	{
		return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		btnCancel = new DarkButton();
		btnOk = new DarkButton();
		lblDescription = new DarkLabel();
		rbDefault = new DarkRadioButton();
		rbAdvanced = new DarkRadioButton();
		grpOptions = new DarkSmallStyledGroupBox();
		SuspendLayout();
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(528, 96);
		btnCancel.Name = InH5.AnHh.KnQX(-745913582 ^ -830215377 ^ BnLs.inLf.pn4Q.HnLV);
		btnCancel.Size = new Size(80, 24);
		btnCancel.TabIndex = 102;
		btnCancel.Text = InH5.AnHh.KnQX(1647785640 << 5 ^ 1972637774 ^ BnLs.inLf.pn4Q.VnWg);
		btnCancel.Click += btnCancel_Click;
		btnOk.Location = new Point(440, 96);
		btnOk.Name = InH5.AnHh.KnQX(-706711971 ^ -1618398911 ^ BnLs.inLf.pn4Q.An4g);
		btnOk.Size = new Size(80, 24);
		btnOk.TabIndex = 101;
		btnOk.Text = InH5.AnHh.KnQX(-1387356864 ^ -1386922196 ^ BnLs.inLf.pn4Q.VnWS);
		btnOk.Click += btnOk_Click;
		lblDescription.Location = new Point(8, 8);
		lblDescription.Name = InH5.AnHh.KnQX(-307839273 ^ -826896467 ^ BnLs.inLf.pn4Q.Pn46);
		lblDescription.Size = new Size(600, 24);
		lblDescription.TabIndex = 0;
		lblDescription.Text = InH5.AnHh.KnQX(556414773 ^ 1580472252 ^ BnLs.inLf.pn4Q.xn4y);
		lblDescription.uj9v = ContentAlignment.MiddleLeft;
		rbDefault.Location = new Point(24, 32);
		rbDefault.Name = InH5.AnHh.KnQX(2134716651 << 6 ^ -1406184992 ^ BnLs.inLf.pn4Q.LnLm);
		rbDefault.Size = new Size(584, 24);
		rbDefault.TabIndex = 1;
		rbDefault.TabStop = true;
		rbDefault.Text = InH5.AnHh.KnQX(681608544 >> 1 ^ 255195237 ^ BnLs.inLf.pn4Q.qnWE);
		rbAdvanced.Location = new Point(24, 56);
		rbAdvanced.Name = InH5.AnHh.KnQX(unchecked(-1231780666) ^ -843871053 ^ BnLs.inLf.pn4Q.WnLy);
		rbAdvanced.Size = new Size(584, 24);
		rbAdvanced.TabIndex = 2;
		rbAdvanced.TabStop = true;
		rbAdvanced.Text = InH5.AnHh.KnQX(-246794088 ^ -1284229994 ^ BnLs.inLf.pn4Q.hnWd);
		grpOptions.Location = new Point(8, 96);
		grpOptions.Name = InH5.AnHh.KnQX(~-2047566632 ^ 1394262684 ^ BnLs.inLf.pn4Q.jn4w);
		grpOptions.Size = new Size(80, 24);
		grpOptions.TabIndex = 100;
		grpOptions.Text = InH5.AnHh.KnQX(1447085603 ^ 602489576 ^ BnLs.inLf.pn4Q.RnLJ);
		AcceptButton = btnOk;
		CancelButton = btnCancel;
		ClientSize = new Size(617, 129);
		Controls.Add(grpOptions);
		Controls.Add(rbAdvanced);
		Controls.Add(rbDefault);
		Controls.Add(lblDescription);
		Controls.Add(btnCancel);
		Controls.Add(btnOk);
		Location = new Point(0, 0);
		MinimizeBox = false;
		Name = InH5.AnHh.KnQX(746894496 ^ 467424984 ^ BnLs.inLf.pn4Q.InWD);
		Text = InH5.AnHh.KnQX(213156674 ^ 2016204364 ^ BnLs.inLf.pn4Q.tnLM);
		Load += Form_Load;
		ResumeLayout(false);
	}

	/// <summary>
	/// Reads the static field shared by every instance of this class.
	/// </summary>
	internal static bool HasNoInstance()
	{
		return instance == null;
	}

	internal static FormSettingsAdvanced GetInstance()
	{
		return instance;
	}
}
