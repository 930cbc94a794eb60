/*
 * Runs a modal dialog that lists entries from a new vvi.nv3 in lvApplications and returns the
 * chosen row's subitem 1 text in LVp. Pressing OK with no selection or with blank text shows
 * errorMessage and keeps the dialog open. Double-click follows the same path, and Cancel closes
 * without touching LVp. InitializeComponent builds the two-column list and the buttons.
 */
using System;

namespace UVm;
public class uVy : GpV.opq, VInJ.wIn7
{
	/// <summary>
	/// LVp is assigned before the blank check and is not trimmed, so after a rejected blank
	/// selection it still holds that blank text.
	/// </summary>
	public string LVp;

	private readonly string errorMessage;

	private System.ComponentModel.IContainer components;

	internal Gj7P.ej7o<object> lvApplications;

	private IjFq.GjFa colName;

	private IjFq.GjFa colLicenseKey;

	private ujYt.djYV btnOk;

	private ujYt.djYV btnCancel;

	private System.Windows.Forms.ImageList imageList;

	private static uVy instance;

	private void OnFormLoad(object sender, EventArgs e)
	{
	}

	private void LoadList()
	{
		while (true)
		{
			try
			{
				// Clearing first stops repeated calls from piling up images; one 16-pixel image is
				// then added.
				imageList.Images.Clear();
				imageList.Images.Add(EIkN.lIkR.JnIu.cnID().oImV(16, out var _, bCreateSnapshot: false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight).LIjm);
				vvi.nv3 licenses = new vvi.nv3();
				// Items and groups are cleared first, and columns are resized only the first time.
				// The update object is disposed once all rows have been added.
				using (Gj7P.ej7o<object>.Hn2k update = lvApplications.xjJ2(ElvoRio.BFPublicEnums.BFListViewClearModeEnum.ClearItemsAndGroups, ElvoRio.BFPublicEnums.BFListViewResizeColumnsModeEnum.FirstTimeOnly))
				{
					foreach (vvi.nv3.wEi1 license in licenses.xvM)
					{
						// Each entry adds one row, with wEiw as the item text and tEip as its
						// subitem.
						update.Add(license.wEiw).AddSubItem(license.tEip);
					}
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
			break;
		}
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		while (true)
		{
			try
			{
				if (lvApplications.DjJo == null)
				{
					PISU.TIS2.ShowError(vpT, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, errorMessage);
					return;
				}
				LVp = lvApplications.DjJo.DnTB(1).Text;
				if (LVp.Trim().Length == 0)
				{
					PISU.TIS2.ShowError(vpT, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, errorMessage);
				}
				else
				{
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
					base.Close();
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
			break;
		}
	}

	/// <summary>
	/// LVp is not reset here, so it may still hold text from an earlier rejected attempt.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e)
	{
		base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		base.Close();
	}

	private void lvApplications_DoubleClick(object sender, EventArgs e)
	{
		btnOk_Click(null, null);
	}

	public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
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

	/// <summary>
	/// Builds the controls between SuspendLayout and ResumeLayout(false). btnCancel also carries
	/// DialogResult.Cancel, ascending Sorting orders rows by item text, and MultiSelect false
	/// allows only one selected row.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		lvApplications = new Gj7P.ej7o<object>();
		colName = new IjFq.GjFa();
		colLicenseKey = new IjFq.GjFa();
		btnOk = new ujYt.djYV();
		btnCancel = new ujYt.djYV();
		imageList = new System.Windows.Forms.ImageList(components);
		base.SuspendLayout();
		lvApplications.AllowItemDragDropReorder = false;
		System.Windows.Forms.ListView.ColumnHeaderCollection columns = lvApplications.Columns;
		System.Windows.Forms.ColumnHeader[] values = new System.Windows.Forms.ColumnHeader[2] { colName, colLicenseKey };
		columns.AddRange(values);
		lvApplications.Location = new System.Drawing.Point(8, 8);
		lvApplications.MultiSelect = false;
		lvApplications.Name = "uFFormAPIMyLicensesi_lvApplications";
		lvApplications.Size = new System.Drawing.Size(752, 440);
		lvApplications.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lvApplications.TabIndex = 0;
		lvApplications.UseCompatibleStateImageBehavior = false;
		lvApplications.DoubleClick += lvApplications_DoubleClick;
		colName.Tag = "Name";
		colName.Text = "Name";
		colName.Width = 202;
		colLicenseKey.Tag = "LicenseKey";
		colLicenseKey.Text = "LicenseKey";
		colLicenseKey.Width = 509;
		btnOk.Location = new System.Drawing.Point(592, 464);
		btnOk.Name = "uFFormAPIMyLicensesi_btnOk";
		btnOk.Size = new System.Drawing.Size(80, 24);
		btnOk.TabIndex = 100;
		btnOk.Text = "OK";
		btnOk.Click += btnOk_Click;
		btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(680, 464);
		btnCancel.Name = "uFFormAPIMyLicensesi_btnCancel";
		btnCancel.Size = new System.Drawing.Size(80, 24);
		btnCancel.TabIndex = 101;
		btnCancel.Text = "CANCEL";
		btnCancel.Click += btnCancel_Click;
		imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		imageList.ImageSize = new System.Drawing.Size(16, 16);
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		base.ClientSize = new System.Drawing.Size(769, 497);
		base.Controls.Add(lvApplications);
		base.Controls.Add(btnOk);
		base.Controls.Add(btnCancel);
		base.Location = new System.Drawing.Point(0, 0);
		Name = "uFFormAPIMyLicense";
		Text = "FFormAPIMyLicense";
		base.Load += OnFormLoad;
		base.ResumeLayout(performLayout: false);
	}

	internal static bool IsNull()
	{
		return instance == null;
	}

	internal static uVy InstA()
	{
		return instance;
	}
}
