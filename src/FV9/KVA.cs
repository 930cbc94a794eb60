/*
 * Runs a modal selection dialog. The user picks a row in lvApplications, and the trimmed text of
 * its subitem 5 becomes selectedLicense. OK accepts that value at once when it equals the current
 * user's UserName registry value, and otherwise only after a confirmation prompt. Double-click
 * follows the OK path, and the Shown handler raises a blocking notice when showNeedLicenseWarning
 * is set. Exceptions in the handlers are logged rather than rethrown, so the dialog stays open
 * after a failure.
 */
using System;
using System.Collections.Generic;

namespace FV9;
public class KVA : GpV.opq, VInJ.wIn7
{
	/// <summary>
	/// The caller reads this after the dialog closes. It is set to an empty string whenever the
	/// dialog ends with Cancel, and also when the user declines the confirmation.
	/// </summary>
	internal string selectedLicense;

	private readonly bool showNeedLicenseWarning;

	private System.ComponentModel.IContainer components;

	private IjFq.GjFa columnHeader1;

	private IjFq.GjFa columnHeader2;

	internal Gj7P.ej7o<int> lvApplications;

	private ujYt.djYV btnOk;

	private ujYt.djYV btnCancel;

	private EjdW.Ujd4 onlineHelp;

	private IjFq.GjFa columnHeader3;

	private IjFq.GjFa columnHeader4;

	private IjFq.GjFa columnHeader5;

	private IjFq.GjFa columnHeader6;

	private static KVA instance;

	private void OnFormLoad(object sender, EventArgs e)
	{
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		// The loop body runs once, because break follows the try/catch and the early returns leave
		// the method directly.
		while (true)
		{
			try
			{
				// When DjJo is null, the dialog closes with Cancel only if some entry in bjhE has
				// SnTk equal to 1. Otherwise an error message is shown and the dialog stays open.
				if (lvApplications.DjJo == null)
				{
					using (IEnumerator<Gj7P.ej7o<int>.AnT0> enumerator = lvApplications.bjhE.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							if (enumerator.Current.SnTk == 1)
							{
								selectedLicense = "";
								base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
								base.Close();
								return;
							}
						}
					}
					PISU.TIS2.NIS0(vpT, onlineHelp.LinkOnlineHelp, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormAPIMyLicenses_Strings_ErrorSelectLicense), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
					return;
				}
				// The value comes from column index 5. Trimming means a cell holding only
				// whitespace counts as empty in the check below.
				selectedLicense = lvApplications.DjJo.DnTB(5).Text.Trim();
				if (selectedLicense.Length == 0)
				{
					PISU.TIS2.NIS0(vpT, onlineHelp.LinkOnlineHelp, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormAPIMyLicenses_Strings_ErrorSelectLicense), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
					return;
				}
				// A match with the UserName value under the current-user hive skips the
				// confirmation prompt.
				if (DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "UserName", logErrors: false).Trim()
					.Equals(selectedLicense))
				{
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
					base.Close();
					return;
				}
				if (xISJ.MIS7.Show(vpT, this, ElvoRio.BFPublicEnums.LinkTagID.NULL, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormAPIMyLicenses_Strings_ConfirmUseLicense), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, ElvoRio.BFPublicEnums.BFMessageModeEnum.Question))
				{
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
					base.Close();
				}
				else
				{
					// Declining clears the value so it no longer holds the rejected row, and the
					// dialog stays open for another choice.
					selectedLicense = "";
				}
			}
			catch (Exception ex)
			{
				// The exception is logged without being rethrown, so a failure leaves the dialog
				// open with whatever selectedLicense held at that point.
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
			break;
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		while (true)
		{
			try
			{
				selectedLicense = "";
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				base.Close();
			}
			catch (Exception x)
			{
				dITI.wITl.VITc("", x, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
			break;
		}
	}

	private void lvApplications_DoubleClick(object sender, EventArgs e)
	{
		try
		{
			// Sender and arguments are passed as null, and btnOk_Click does not read them.
			btnOk_Click(null, null);
		}
		catch (Exception x)
		{
			dITI.wITl.VITc("", x, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
	}

	private void BFFormAPIMyLicenses_Shown(object sender, EventArgs e)
	{
		while (true)
		{
			try
			{
				// The field is readonly, so whether the notice appears is fixed for the form's
				// lifetime.
				if (showNeedLicenseWarning)
				{
					PISU.TIS2.GISD(vpT, ElvoRio.BFPublicEnums.LinkTagID.NULL, needTopMostNoOwner: true, ElvoRio.BFPublicEnums.BFMessageModeEnum.Info, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormAPIMyLicenses_Strings_ShowNeedLicenseWarning), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
				}
			}
			catch (Exception x)
			{
				dITI.wITl.VITc("", x, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
			break;
		}
	}

	public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
	{
		return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
	}

	/// <summary>
	/// components is released only when disposing is true; base.Dispose runs in both cases.
	/// </summary>
	protected override void Dispose(bool disposing)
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

	internal static bool IsNull()
	{
		return instance == null;
	}

	internal static KVA InstA()
	{
		return instance;
	}
}
