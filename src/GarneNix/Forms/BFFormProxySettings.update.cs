using System;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Forms
{
	public partial class BFFormProxySettings
	{
		/// <summary>
		/// The dialog over the saved proxy settings: they are loaded and shown, and OK saves what
		/// the user set. linkHelpConnectionSettings is the help button's page.
		/// </summary>
		public BFFormProxySettings(zIfU.BFData bfData, ValtaRel.ThemedForm owner, bool needTopMost, LinkTagID linkHelpConnectionSettings)
			: base(bfData, owner, needTopMost)
		{
			InitializeComponent();
			instance = this;
			btnOnlineHelp.LinkOnlineHelp = linkHelpConnectionSettings;

			uIt5.WIth.LoadProxySettings();
			rdoNoProxy.Checked = uIt5.WIth.ProxyMode == BFProxyModeEnum.Disabled;
			rdoUseIESettings.Checked = uIt5.WIth.ProxyMode == BFProxyModeEnum.UseIESettings;
			rdoCustomSettings.Checked = uIt5.WIth.ProxyMode == BFProxyModeEnum.UseCustomSettings;
			grpCustomProxySettings.Enabled = rdoCustomSettings.Checked;
			((Control)txtServer).Text = uIt5.WIth.ProxyHost;
			numProxyPort.Value = Math.Max(numProxyPort.Minimum, Math.Min(numProxyPort.Maximum, uIt5.WIth.ProxyPort));
			((Control)txtUsername).Text = uIt5.WIth.ProxyUsername;
			((Control)txtPassword).Text = uIt5.WIth.ProxyPassword;
			((Control)txtPassword2).Text = uIt5.WIth.ProxyPassword;

			FormClosed += (s, e) => { if (ReferenceEquals(instance, this)) instance = null; };
		}
	}
}
