/*
 * A dialog for choosing one of three proxy modes: none, the Internet Explorer settings, or custom.
 * In custom mode the user enters a host, port, username and a password typed twice. The three
 * radio handlers keep the custom group enabled only while custom is checked. The OK handler
 * validates custom input, writes the mode and every field to uIt5.WIth, saves and closes, while
 * Cancel only closes. Control texts are reapplied from localized keys whenever the theme, language
 * or DPI changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Forms
{
	public partial class BFFormProxySettings : GpV.opq, VInJ.wIn7
	{
		#region Variables

		private IContainer components;
		private ljZk.XjZm numProxyPort;
		private Hj9d.Nj96 lblProxyPassword2;
		private oEd7.BFTextBox txtPassword2;
		private Hj9d.Nj96 lblProxyPassword;
		private oEd7.BFTextBox txtPassword;
		private oEd7.BFTextBox txtServer;
		private Hj9d.Nj96 lblProxyUsername;
		private Hj9d.Nj96 lblProxyAddress;
		private oEd7.BFTextBox txtUsername;
		private Hj9d.Nj96 lblProxyPort;

		private Sjab.XjaP rdoNoProxy;
		private Sjab.XjaP rdoUseIESettings;
		private Sjab.XjaP rdoCustomSettings;

		private Fjug.EjuS grpCustomProxySettings;
		private ujYt.djYV btnOk;
		private ujYt.djYV btnCancel;
		private EjdW.Ujd4 btnOnlineHelp;

		#endregion

		/// <summary>
		/// Shared reference read by IsInstanceNull and GetInstance.
		/// </summary>
		internal static BFFormProxySettings instance;

		#region Event Handlers

		private void BFFormProxySettings_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// All three radio handlers recompute the same state from rdoCustomSettings. Switching from
		/// Custom to No proxy fires both the unchecked and the checked handler, and each disables
		/// the group.
		/// </summary>
		private void rdoNoProxy_CheckedChanged(object sender, EventArgs e)
		{
			// Realtime Updates for other form controls
			grpCustomProxySettings.Enabled = rdoCustomSettings.Checked;
		}

		private void rdoUseIESettings_CheckedChanged(object sender, EventArgs e)
		{
			grpCustomProxySettings.Enabled = rdoCustomSettings.Checked;
		}

		private void rdoCustomSettings_CheckedChanged(object sender, EventArgs e)
		{
			grpCustomProxySettings.Enabled = rdoCustomSettings.Checked;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Validation runs only in custom mode. Each failure shows a blocking message, focuses
			// the field and returns without saving, so the dialog stays open.
			if (rdoCustomSettings.Checked)
			{
				((Control)txtServer).Text = ((Control)txtServer).Text.Trim();

				// The trimmed text has already been written back, so a server entry of only spaces
				// counts as empty here.
				if (((Control)txtServer).Text.Length == 0)
				{
					PISU.TIS2.NIS0(vpT, btnOnlineHelp.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Strings_EnterServerAddress, Array.Empty<object>()), BFMessageFocusModeEnum.DoNothing);
					((Control)txtServer).Focus();
					return;
				}

				// Port 0 is rejected. The designer caps the maximum at 65535, so the int cast when
				// saving always fits.
				if (numProxyPort.Value <= decimal.Zero)
				{
					PISU.TIS2.NIS0(vpT, btnOnlineHelp.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Strings_EnterServerPort, Array.Empty<object>()), BFMessageFocusModeEnum.DoNothing);
					((Control)numProxyPort).Focus();
					return;
				}

				// The confirmation is checked only when a password is entered, and the ordinal
				// comparison makes it case-sensitive. An empty password skips the check even if
				// the confirm box has text.
				if (((Control)txtPassword).Text.Length > 0)
				{
					if (!((Control)txtPassword).Text.Equals(((Control)txtPassword2).Text, StringComparison.Ordinal))
					{
						PISU.TIS2.NIS0(vpT, btnOnlineHelp.LinkOnlineHelp, this, BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Strings_PasswordsNotMatch, Array.Empty<object>()), BFMessageFocusModeEnum.DoNothing);
						((Control)txtPassword).Focus();
						return;
					}
				}
			}

			if (rdoNoProxy.Checked)
			{
				uIt5.WIth.ProxyMode = BFProxyModeEnum.Disabled;
			}
			else if (rdoUseIESettings.Checked)
			{
				uIt5.WIth.ProxyMode = BFProxyModeEnum.UseIESettings;
			}
			else if (rdoCustomSettings.Checked)
			{
				uIt5.WIth.ProxyMode = BFProxyModeEnum.UseCustomSettings;
			}

			// Host, port and credentials are stored in every mode, not only custom, and are saved
			// after all assignments.
			uIt5.WIth.ProxyHost = ((Control)txtServer).Text;
			uIt5.WIth.ProxyPort = (int)numProxyPort.Value;
			uIt5.WIth.ProxyUsername = ((Control)txtUsername).Text;
			uIt5.WIth.ProxyPassword = ((Control)txtPassword).Text;
			uIt5.WIth.SaveProxySettings();

			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Methods
		public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			((Control)rdoNoProxy).Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_rdoNoProxy, Array.Empty<object>());
			((Control)rdoUseIESettings).Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_rdoUseIESettings, Array.Empty<object>());
			((Control)rdoCustomSettings).Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_rdoCustomSettings, Array.Empty<object>());
			lblProxyAddress.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_lblProxyAddress, Array.Empty<object>());
			lblProxyPort.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_lblProxyPort, Array.Empty<object>());
			lblProxyUsername.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_lblProxyUsername, Array.Empty<object>());
			lblProxyPassword.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_lblProxyPassword, Array.Empty<object>());
			lblProxyPassword2.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_lblProxyPassword2, Array.Empty<object>());
			((Control)btnOk).Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormProxySettings_Controls_btnSave, Array.Empty<object>());
			((Control)btnCancel).Text = vpT.bIs1().WIdO();

			return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		internal static bool IsInstanceNull()
		{
			// Casting to object forces a reference comparison, bypassing any overloaded equality.
			return (object)instance == null;
		}

		internal static BFFormProxySettings GetInstance()
		{
			return instance;
		}
		#endregion

		#region Code generated by designer
		/// <summary>
		/// Layout is suspended until all controls are configured. No proxy starts checked, Enter
		/// triggers OK validation and Escape triggers Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			numProxyPort = new ljZk.XjZm();
			lblProxyPassword2 = new Hj9d.Nj96();
			txtPassword2 = new oEd7.BFTextBox();
			lblProxyPassword = new Hj9d.Nj96();
			txtPassword = new oEd7.BFTextBox();
			txtServer = new oEd7.BFTextBox();
			lblProxyUsername = new Hj9d.Nj96();
			lblProxyAddress = new Hj9d.Nj96();
			txtUsername = new oEd7.BFTextBox();
			lblProxyPort = new Hj9d.Nj96();
			rdoNoProxy = new Sjab.XjaP();
			rdoUseIESettings = new Sjab.XjaP();
			rdoCustomSettings = new Sjab.XjaP();
			grpCustomProxySettings = new Fjug.EjuS();
			btnOk = new ujYt.djYV();
			btnCancel = new ujYt.djYV();
			btnOnlineHelp = new EjdW.Ujd4();
			((ISupportInitialize)numProxyPort).BeginInit();
			grpCustomProxySettings.SuspendLayout();
			SuspendLayout();

			// ---------------------------------------------
			// numProxyPort
			// ---------------------------------------------
			((Control)numProxyPort).Location = new Point(280, 40);
			numProxyPort.Maximum = 65535m;
			((Control)numProxyPort).Name = InH5.AnHh.KnQX(679816319 << 6 ^ 390347172 ^ BnLs.inLf.pn4Q.znWL);
			((Control)numProxyPort).Size = new Size(112, 20);
			((Control)numProxyPort).TabIndex = 54;

			// ---------------------------------------------
			// lblProxyPassword2
			// ---------------------------------------------
			lblProxyPassword2.Location = new Point(280, 120);
			lblProxyPassword2.Name = InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 60799348 ^ BnLs.inLf.pn4Q.UnLk);
			lblProxyPassword2.Size = new Size(256, 16);
			lblProxyPassword2.TabIndex = 59;
			lblProxyPassword2.Text = InH5.AnHh.KnQX(1884340331 ^ 1798738046 ^ BnLs.inLf.pn4Q.qnWE);

			// ---------------------------------------------
			// txtPassword2
			// ---------------------------------------------
			((Control)txtPassword2).Location = new Point(280, 136);
			((TextBoxBase)txtPassword2).MaxLength = 255;
			((Control)txtPassword2).Name = InH5.AnHh.KnQX(~-1843635351 ^ 1894388155 ^ BnLs.inLf.pn4Q.HnLV);
			txtPassword2.PasswordChar = '*';
			((Control)txtPassword2).Size = new Size(256, 24);
			((Control)txtPassword2).TabIndex = 60;

			// ---------------------------------------------
			// lblProxyPassword
			// ---------------------------------------------
			lblProxyPassword.Location = new Point(16, 120);
			lblProxyPassword.Name = InH5.AnHh.KnQX(-189008690 ^ -1735237829 ^ BnLs.inLf.pn4Q.Pn4q);
			lblProxyPassword.Size = new Size(256, 16);
			lblProxyPassword.TabIndex = 57;
			lblProxyPassword.Text = InH5.AnHh.KnQX(1717301895 >> 3 ^ 1943427163 ^ BnLs.inLf.pn4Q.xn4y);

			// ---------------------------------------------
			// txtPassword
			// ---------------------------------------------
			((Control)txtPassword).Location = new Point(16, 136);
			((TextBoxBase)txtPassword).MaxLength = 255;
			((Control)txtPassword).Name = InH5.AnHh.KnQX(-997252079 << 5 ^ -1292589966 ^ BnLs.inLf.pn4Q.Pn46);
			txtPassword.PasswordChar = '*';
			((Control)txtPassword).Size = new Size(256, 24);
			((Control)txtPassword).TabIndex = 58;

			// ---------------------------------------------
			// txtServer
			// ---------------------------------------------
			((Control)txtServer).Location = new Point(16, 40);
			((TextBoxBase)txtServer).MaxLength = 255;
			((Control)txtServer).Name = InH5.AnHh.KnQX(-1903482288 ^ -1382347288 ^ BnLs.inLf.pn4Q.Pn46);
			((Control)txtServer).Size = new Size(256, 24);
			((Control)txtServer).TabIndex = 52;

			// ---------------------------------------------
			// lblProxyUsername
			// ---------------------------------------------
			lblProxyUsername.Location = new Point(16, 72);
			lblProxyUsername.Name = InH5.AnHh.KnQX(-1231605120 ^ -123022528 ^ BnLs.inLf.pn4Q.TnWW);
			lblProxyUsername.Size = new Size(256, 16);
			lblProxyUsername.TabIndex = 55;
			lblProxyUsername.Text = InH5.AnHh.KnQX(-385063868 ^ -375309060 ^ BnLs.inLf.pn4Q.anLi);

			// ---------------------------------------------
			// lblProxyAddress
			// ---------------------------------------------
			lblProxyAddress.Location = new Point(16, 24);
			lblProxyAddress.Name = InH5.AnHh.KnQX(-645596526 ^ -1224865742 ^ BnLs.inLf.pn4Q.anLK);
			lblProxyAddress.Size = new Size(256, 16);
			lblProxyAddress.TabIndex = 51;
			lblProxyAddress.Text = InH5.AnHh.KnQX(-1031070423 ^ -2074678756 ^ BnLs.inLf.pn4Q.Yn4U);

			// ---------------------------------------------
			// txtUsername
			// ---------------------------------------------
			((Control)txtUsername).Location = new Point(16, 88);
			((TextBoxBase)txtUsername).MaxLength = 255;
			((Control)txtUsername).Name = InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -427054035 ^ BnLs.inLf.pn4Q.anLK);
			((Control)txtUsername).Size = new Size(256, 24);
			((Control)txtUsername).TabIndex = 56;

			// ---------------------------------------------
			// lblProxyPort
			// ---------------------------------------------
			lblProxyPort.Location = new Point(280, 24);
			lblProxyPort.Name = InH5.AnHh.KnQX(-962612217 ^ -238590131 ^ BnLs.inLf.pn4Q.InWD);
			lblProxyPort.Size = new Size(112, 16);
			lblProxyPort.TabIndex = 53;
			lblProxyPort.Text = InH5.AnHh.KnQX(-853022577 ^ -846548935 ^ BnLs.inLf.pn4Q.anLi);

			// ---------------------------------------------
			// rdoNoProxy
			// ---------------------------------------------
			rdoNoProxy.Checked = true;
			((Control)rdoNoProxy).Location = new Point(8, 8);
			((Control)rdoNoProxy).Name = InH5.AnHh.KnQX(-246794088 ^ -578554523 ^ BnLs.inLf.pn4Q.knWf);
			((Control)rdoNoProxy).Size = new Size(552, 24);
			((Control)rdoNoProxy).TabIndex = 0;
			rdoNoProxy.TabStop = true;
			((Control)rdoNoProxy).Text = InH5.AnHh.KnQX(-1635128217 ^ -441924312 ^ BnLs.inLf.pn4Q.rnWv);
			rdoNoProxy.CheckedChanged += new EventHandler(rdoNoProxy_CheckedChanged);

			// ---------------------------------------------
			// rdoUseIESettings
			// ---------------------------------------------
			((Control)rdoUseIESettings).Location = new Point(8, 32);
			((Control)rdoUseIESettings).Name = InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1397659495 ^ BnLs.inLf.pn4Q.LnLm);
			((Control)rdoUseIESettings).Size = new Size(552, 24);
			((Control)rdoUseIESettings).TabIndex = 1;
			((Control)rdoUseIESettings).Text = InH5.AnHh.KnQX(-1093591618 ^ -424684448 ^ BnLs.inLf.pn4Q.An4B);
			rdoUseIESettings.CheckedChanged += new EventHandler(rdoUseIESettings_CheckedChanged);

			// ---------------------------------------------
			// rdoCustomSettings
			// ---------------------------------------------
			((Control)rdoCustomSettings).Location = new Point(8, 56);
			((Control)rdoCustomSettings).Name = InH5.AnHh.KnQX(-230338834 ^ -87575627 ^ BnLs.inLf.pn4Q.NnL8);
			((Control)rdoCustomSettings).Size = new Size(552, 24);
			((Control)rdoCustomSettings).TabIndex = 2;
			((Control)rdoCustomSettings).Text = InH5.AnHh.KnQX(-1844291292 ^ -45365017 ^ BnLs.inLf.pn4Q.sn4E);
			rdoCustomSettings.CheckedChanged += new EventHandler(rdoCustomSettings_CheckedChanged);

			// ---------------------------------------------
			// grpCustomProxySettings
			// ---------------------------------------------
			grpCustomProxySettings.Controls.Add((Control)lblProxyPassword);
			grpCustomProxySettings.Controls.Add((Control)txtPassword2);
			grpCustomProxySettings.Controls.Add((Control)txtServer);
			grpCustomProxySettings.Controls.Add((Control)lblProxyAddress);
			grpCustomProxySettings.Controls.Add((Control)numProxyPort);
			grpCustomProxySettings.Controls.Add((Control)lblProxyPort);
			grpCustomProxySettings.Controls.Add((Control)txtPassword);
			grpCustomProxySettings.Controls.Add((Control)txtUsername);
			grpCustomProxySettings.Controls.Add((Control)lblProxyPassword2);
			grpCustomProxySettings.Controls.Add((Control)lblProxyUsername);
			grpCustomProxySettings.Location = new Point(8, 88);
			grpCustomProxySettings.Name = InH5.AnHh.KnQX(-246794088 ^ -271983331 ^ BnLs.inLf.pn4Q.xnW0);
			grpCustomProxySettings.Size = new Size(552, 176);
			grpCustomProxySettings.TabIndex = 50;
			grpCustomProxySettings.TabStop = false;

			// ---------------------------------------------
			// btnOk
			// ---------------------------------------------
			((Control)btnOk).Location = new Point(392, 280);
			((Control)btnOk).Name = InH5.AnHh.KnQX(-961298302 ^ -1722117357 ^ BnLs.inLf.pn4Q.FnLq);
			((Control)btnOk).Size = new Size(80, 24);
			((Control)btnOk).TabIndex = 100;
			((Control)btnOk).Text = InH5.AnHh.KnQX(-767846020 >> 6 ^ -1674867991 ^ BnLs.inLf.pn4Q.LnLm);
			((Control)btnOk).Click += new EventHandler(btnOk_Click);

			// ---------------------------------------------
			// btnCancel
			// ---------------------------------------------
			btnCancel.DialogResult = DialogResult.Cancel;
			((Control)btnCancel).Location = new Point(480, 280);
			((Control)btnCancel).Name = InH5.AnHh.KnQX(-997252079 << 5 ^ -329577583 ^ BnLs.inLf.pn4Q.Wn4G);
			((Control)btnCancel).Size = new Size(80, 24);
			((Control)btnCancel).TabIndex = 101;
			((Control)btnCancel).Text = InH5.AnHh.KnQX(-683474306 ^ -758928893 ^ BnLs.inLf.pn4Q.LnL5);
			((Control)btnCancel).Click += new EventHandler(btnCancel_Click);

			// ---------------------------------------------
			// btnOnlineHelp
			// ---------------------------------------------
			((Control)btnOnlineHelp).Location = new Point(8, 280);
			((Control)btnOnlineHelp).Name = InH5.AnHh.KnQX(-1862942099 ^ -1136914242 ^ BnLs.inLf.pn4Q.knWf);
			((Control)btnOnlineHelp).Size = new Size(80, 24);
			((Control)btnOnlineHelp).TabIndex = 100;
			((Control)btnOnlineHelp).Text = InH5.AnHh.KnQX(-1844291292 ^ -468577789 ^ BnLs.inLf.pn4Q.Rn47);

			// ---------------------------------------------
			// BFFormProxySettings
			// ---------------------------------------------
			AcceptButton = (IButtonControl)btnOk;
			CancelButton = (IButtonControl)btnCancel;
			ClientSize = new Size(569, 313);
			Controls.Add((Control)btnOnlineHelp);
			Controls.Add((Control)btnCancel);
			Controls.Add((Control)grpCustomProxySettings);
			Controls.Add((Control)btnOk);
			Controls.Add((Control)rdoCustomSettings);
			Controls.Add((Control)rdoUseIESettings);
			Controls.Add((Control)rdoNoProxy);
			Location = new Point(0, 0);
			MinimizeBox = false;
			Name = InH5.AnHh.KnQX(50030686 ^ 1281778366 ^ BnLs.inLf.pn4Q.Qn4F);
			Text = InH5.AnHh.KnQX(-767846020 >> 6 ^ -137758002 ^ BnLs.inLf.pn4Q.NnL8);
			Load += new EventHandler(BFFormProxySettings_Load);
			((ISupportInitialize)numProxyPort).EndInit();
			grpCustomProxySettings.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
