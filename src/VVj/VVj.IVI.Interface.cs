/*
 * Declares the dialog's controls and lays them out: a list view with six header columns, a culture
 * combo, helpButton, and Download and Close buttons, with their events wired to the handlers in
 * the other part of the class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace VVj
{
	public partial class IVI
	{
		public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private Gj7P.ej7o<gEh.TEJ> lvOnlineMacros;
		private IjFq.GjFa txbFilterName;
		private IjFq.GjFa txbFilterCreatedBy;
		private IjFq.GjFa txbFilterLanguage;
		private IjFq.GjFa txbFilterLastModified;
		private ujYt.djYV btnInstall;
		private ujYt.djYV btnClose;
		private WEYJ.UEY7 helpButton;
		private JjQs.gjQf cmbFilter;
		private EjdW.Ujd4 lblOrderBy;
		private IjFq.GjFa txbFilterDownloadCount;
		private IjFq.GjFa txbFilterContributors;

		/// <summary>
		/// Close is also the CancelButton and carries a Cancel result, so pressing Escape ends the
		/// dialog as a cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvOnlineMacros = new Gj7P.ej7o<gEh.TEJ>();
			this.txbFilterName = new IjFq.GjFa();
			this.txbFilterCreatedBy = new IjFq.GjFa();
			this.txbFilterContributors = new IjFq.GjFa();
			this.txbFilterLanguage = new IjFq.GjFa();
			this.txbFilterDownloadCount = new IjFq.GjFa();
			this.txbFilterLastModified = new IjFq.GjFa();
			this.btnInstall = new ujYt.djYV();
			this.btnClose = new ujYt.djYV();
			this.helpButton = new WEYJ.UEY7();
			this.cmbFilter = new JjQs.gjQf();
			this.lblOrderBy = new EjdW.Ujd4();
			this.SuspendLayout();
			//
			// lvOnlineMacros
			//
			this.lvOnlineMacros.AllowItemDragDropReorder = false;
			this.lvOnlineMacros.yjJV = true;
			this.lvOnlineMacros.QjJe = false;
			this.lvOnlineMacros.BFDontUseNiceFont = false;
			this.lvOnlineMacros.BFTimerChangeEvents = null;
			this.lvOnlineMacros.BFUseMonospacedFont = false;
			this.lvOnlineMacros.Columns.AddRange(new IjFq.GjFa[] { this.txbFilterName, this.txbFilterCreatedBy, this.txbFilterContributors, this.txbFilterLanguage, this.txbFilterDownloadCount, this.txbFilterLastModified });
			this.lvOnlineMacros.Location = new System.Drawing.Point(8, 40);
			this.lvOnlineMacros.MultiSelect = false;
			this.lvOnlineMacros.Name = "lvOnlineMacros";
			this.lvOnlineMacros.Size = new System.Drawing.Size(872, 472);
			this.lvOnlineMacros.TabIndex = 3;
			this.lvOnlineMacros.UseCompatibleStateImageBehavior = false;
			this.lvOnlineMacros.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvOnlineMacros_ColumnClick);
			this.lvOnlineMacros.DoubleClick += new System.EventHandler(lvOnlineMacros_DoubleClick);
			//
			// txbFilterName
			//
			this.txbFilterName.Text = "Name";
			this.txbFilterName.Width = 51;
			//
			// txbFilterCreatedBy
			//
			this.txbFilterCreatedBy.Text = "Created By";
			this.txbFilterCreatedBy.Width = 73;
			//
			// txbFilterContributors
			//
			this.txbFilterContributors.Text = "Contributors";
			this.txbFilterContributors.Width = 77;
			//
			// txbFilterLanguage
			//
			this.txbFilterLanguage.Text = "Language";
			this.txbFilterLanguage.Width = 69;
			//
			// txbFilterDownloadCount
			//
			this.txbFilterDownloadCount.Text = "Downloads";
			this.txbFilterDownloadCount.Width = 74;
			//
			// txbFilterLastModified
			//
			this.txbFilterLastModified.Text = "Last Modified";
			this.txbFilterLastModified.Width = 524;
			//
			// btnInstall
			//
			this.btnInstall.BFDontUseNiceFont = false;
			this.btnInstall.BFTimerChangeEvents = null;
			this.btnInstall.BFUseMonospacedFont = false;
			this.btnInstall.Location = new System.Drawing.Point(656, 528);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(136, 24);
			this.btnInstall.TabIndex = 101;
			this.btnInstall.Text = "Download Selected";
			this.btnInstall.Click += new System.EventHandler(btnInstall_Click);
			//
			// btnClose
			//
			this.btnClose.BFDontUseNiceFont = false;
			this.btnClose.BFTimerChangeEvents = null;
			this.btnClose.BFUseMonospacedFont = false;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(800, 528);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 102;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			//
			// helpButton
			//
			this.helpButton.BFDontUseNiceFont = false;
			this.helpButton.BFTimerChangeEvents = null;
			this.helpButton.BFUseMonospacedFont = false;
			this.helpButton.Location = new System.Drawing.Point(552, 8);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(328, 24);
			this.helpButton.TabIndex = 1;
			//
			// cmbFilter
			//
			this.cmbFilter.BFDontUseNiceFont = false;
			this.cmbFilter.BFTimerChangeEvents = null;
			this.cmbFilter.BFUseMonospacedFont = false;
			this.cmbFilter.Location = new System.Drawing.Point(8, 8);
			this.cmbFilter.Name = "cmbOrderBy";
			this.cmbFilter.SelectedItem = null;
			this.cmbFilter.Size = new System.Drawing.Size(328, 24);
			this.cmbFilter.Sorted = true;
			this.cmbFilter.TabIndex = 2;
			this.cmbFilter.SelectedIndexChanged += new System.EventHandler(ddlFilter_SelectedIndexChanged);
			//
			// lblOrderBy
			//
			this.lblOrderBy.BFDontUseNiceFont = false;
			this.lblOrderBy.BFTimerChangeEvents = null;
			this.lblOrderBy.BFUseMonospacedFont = false;
			this.lblOrderBy.Location = new System.Drawing.Point(8, 528);
			this.lblOrderBy.Name = "lblOrderBy";
			this.lblOrderBy.Size = new System.Drawing.Size(80, 24);
			this.lblOrderBy.TabIndex = 100;
			this.lblOrderBy.Text = "Order By:";
			//
			// APIFunctionDownloader
			//
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(889, 561);
			this.Controls.Add(this.lblOrderBy);
			this.Controls.Add(this.cmbFilter);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnInstall);
			this.Controls.Add(this.lvOnlineMacros);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "APIFunctionDownloader";
			this.Text = "Edit API Settings";
			this.Load += new System.EventHandler(this.AVE);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
