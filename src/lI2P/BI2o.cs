/*
 * Shows a filterable list of items in a dialog and writes each row's selection state back into the
 * item's NEkc flag. A filter callback rebuilds the list view from listViewItems, keeping only the
 * rows whose text matches the filter. It then marks every visible row selected and checked in
 * multi-select mode, or clears them all in single-select mode. Up and down arrow handlers move the
 * single selection among the visible rows. On a button click, and again on closing, NEkc is copied
 * from each visible row (Checked in multi-select, Selected otherwise), and closing first clears it
 * on every item so rows hidden by the filter end up false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BFClientTools.BFPublicEnums;
using System.Windows.Forms;
using WEYJ;
using Gj7P;
using hIgO;
using ValtaRel;

namespace lI2P
{
    public partial class BI2o<TValue> : ThemedForm
    {
        private readonly UEY7 txtFilter;
        /// <summary>
        /// The full item set, including items the filter currently hides; FormClosing resets NEkc
        /// on each of these.
        /// </summary>
        private readonly List<JISV.JISa<TValue>.kEkI> items;
        /// <summary>
        /// Holds every row that can be shown; the filter callback draws the visible rows from here,
        /// so a filter can be loosened again.
        /// </summary>
        private readonly List<ej7o<JISV.JISa<TValue>.kEkI>.AnT0> listViewItems;
        /// <summary>
        /// When true, a single click acts like a double click and accepts the dialog in
        /// single-select mode.
        /// </summary>
        private readonly bool clickSelectsItem;
        private System.ComponentModel.IContainer components = null;

        internal ej7o<JISV.JISa<TValue>.kEkI> lvItems;
        private IjFq.GjFa columnHeader1;

        /// <summary>
        /// Moves the selection up one row; with nothing selected the index becomes -1 and is
        /// clamped to 0, so the first row gets selected.
        /// </summary>
        private void TxtFilter_KeyPressedUpArrow()
        {
            try
            {
                var index = 0;

                if (lvItems.Qjhc == 0)
                {
                    return;
                }

                // The arrow keys drive only a single selection; in multi-select mode they do
                // nothing here.
                if (lvItems.MultiSelect)
                {
                    return;
                }

                if (lvItems.SelectedIndices == null)
                {
                    index--;
                }
                else if (lvItems.SelectedIndices.Count <= 0)
                {
                    index--;
                }
                else
                {
                    index = lvItems.SelectedIndices[0];

                    index--;
                }

                if (index < 0)
                {
                    index = 0;
                }

                lvItems.ItemSelectByIndex(index);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: TxtFilter_KeyPressedUpArrow

        /// <summary>
        /// Moves the selection down one row; with no selection the index goes from -1 to row 0, and
        /// the result is clamped to Qjhc - 1, so on a 3-row list with row 2 selected the selection
        /// stays on row 2.
        /// </summary>
        private void TxtFilter_KeyPressedDownArrow()
        {
            try
            {
                var index = -1;

                if (lvItems.Qjhc == 0)
                {
                    return;
                }

                if (lvItems.MultiSelect)
                {
                    return;
                }

                if (lvItems.SelectedIndices == null)
                {
                    index++;
                }
                else if (lvItems.SelectedIndices.Count <= 0)
                {
                    index++;
                }
                else
                {
                    index = lvItems.SelectedIndices[0];

                    index++;
                }

                if (index > lvItems.Qjhc - 1)
                {
                    index = lvItems.Qjhc - 1;
                }

                lvItems.ItemSelectByIndex(index);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: TxtFilter_KeyPressedDownArrow

        private void txtFilterCallback()
        {
            try
            {
                // The update scope clears items and groups first, so each call rebuilds the
                // visible rows from scratch.
                using (var update = lvItems.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
                {
                    foreach (var ar in listViewItems)
                    {
                        // A null filter or matcher gives null here, which fails the check below,
                        // so that row is skipped; a null row text is matched as an empty string.
                        var isMatch = txtFilter?.jE6N?.tI1I(ar.SnTk?.PEkE ?? "");

                        if (isMatch != true)
                        {
                            continue;
                        }

                        update.Add(ar);
                    }
                }

                // In single-select mode a filter change leaves nothing selected, so the user must
                // pick again.
                if (!lvItems.MultiSelect)
                {
                    foreach (var ar in lvItems.bjhE)
                    {
                        ar.Checked = false;
                        ar.Selected = false;
                    }

                    return;
                }

                // if multi then set everything to checked and selected
                foreach (var ar in lvItems.bjhE)
                {
                    ar.Checked = true;
                    ar.Selected = true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }// func: txtFilterCallback()

        private void Form_Load(object sender, EventArgs e)
        {
        } // func: Form_Load()

        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                txtFilter?.Focus();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: OnShown()

        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                var button = sender as System.Windows.Forms.Button;

                uIS3.kIS5 buttonInfo = null;

                if (sender is System.Windows.Forms.Button)
                {
                    buttonInfo = button?.Tag as uIS3.kIS5;
                }
                else
                {
                    buttonInfo = null;
                }

                if (buttonInfo == null)
                {
                    throw new Exception($"Developer error (9176) - (sDiB5): Your button did not contain the delegate/dialogresult");
                }

                // The selection is copied into NEkc before the delegate runs, so the delegate sees
                // the current choices.
                foreach (var ar in lvItems.bjhE)
                {
                    if (ar.SnTk == null)
                    {
                        continue;
                    }

                    ar.SnTk.NEkc = lvItems.MultiSelect ? ar.Checked : ar.Selected;
                }

                // A false result from the delegate keeps the dialog open and leaves DialogResult
                // unchanged.
                if (buttonInfo.dISM != null && !buttonInfo.dISM.Invoke())
                {
                    return;
                }

                this.DialogResult = buttonInfo.BISZ;

                this.Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }// func: Button_Click()

        private void lvItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (clickSelectsItem)
                {
                    // The arguments are null because the double-click handler does not read them.
                    lvItems_DoubleClick(null, null);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: lvItems_Click

        private void lvItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (!lvItems.MultiSelect)
                {
                    // A single-select accept goes through the form's accept button so that
                    // button's Tag delegate and result apply; a missing accept button is logged as
                    // an error.
                    if (base.AcceptButton == null)
                    {
                        throw new Exception($"Developer error (5292) - (Mhjz7U): Base AcceptButton was not filled in");
                    }

                    base.AcceptButton.PerformClick();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }// func: lvItems_DoubleClick()

        private void BFFormMessageConfirmList_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing every item first means that items not in the visible list end with NEkc
                // false.
                using (var enumerator = items.GetEnumerator())
                {
                    // reset the checked values
                    while (enumerator.MoveNext())
                    {
                        enumerator.Current.NEkc = false;
                    }
                }

                foreach (var ar in lvItems.bjhE)
                {
                    if (ar.SnTk == null)
                    {
                        continue;
                    }

                    // Repeats the mapping from Button_Click because the form can also close
                    // without a button click.
                    ar.SnTk.NEkc = lvItems.MultiSelect ? ar.Checked : ar.Selected;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
        {
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // func: Dispose()

        /// <summary>
        /// Builds a list view with one headerless column at a fixed size, and wires its click
        /// handlers and the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();

            lvItems = new Gj7P.ej7o<JISV.JISa<TValue>.kEkI>();

            this.columnHeader1 = new IjFq.GjFa();
            this.lvItems.AllowItemDragDropReorder = false;
            this.lvItems.yjJV = true;
            this.lvItems.BFUseMonospacedFont = false;
            this.lvItems.BFDontUseNiceFont = false;
            this.lvItems.QjJe = false;

            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 492;
            this.lvItems.Columns.AddRange(new IjFq.GjFa[] {
            this.columnHeader1});
            this.lvItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvItems.Location = new System.Drawing.Point(8, 56);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new System.Drawing.Size(496, 32);
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.Click += new System.EventHandler(lvItems_Click);
            this.lvItems.DoubleClick += new System.EventHandler(lvItems_DoubleClick);

            // 
            // BFFormMessageConfirmList
            // 
            base.ClientSize = new System.Drawing.Size(514, 97);
            base.Controls.Add(this.lvItems);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Location = new System.Drawing.Point(0, 0);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BFFormMessageConfirmList";
            base.Load += new System.EventHandler(Form_Load);
            this.Text = "";
            base.FormClosing += new FormClosingEventHandler(BFFormMessageConfirmList_FormClosing);
            base.ResumeLayout(false);
        } // func: InitializeComponent
    }// class: BI2o
}// ns: lI2P
