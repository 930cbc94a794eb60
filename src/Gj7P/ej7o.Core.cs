using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElvoRio;

namespace Gj7P
{
    /// <summary>
    /// The list view's state and its row access: batch updates through Hn2k, the rows, the
    /// selection, and the controls that follow the selection.
    /// </summary>
    public partial class ej7o<Pj7G>
    {
        /// <summary>
        /// Set once the columns were fitted to the rows, so FirstTimeOnly fits them only once.
        /// </summary>
        internal bool Ej5E;

        /// <summary>
        /// Whether the list takes the monospaced font, and whether it keeps its own font instead of
        /// the framework's.
        /// </summary>
        private bool oj5T;
        private bool Hj52;

        /// <summary>
        /// The font rows are drawn and measured with.
        /// </summary>
        private Font kjhX => Font;

        /// <summary>
        /// Called by the constructor: the enable check of the controls that follow the selection
        /// runs again when the back colour changes and when the list gets the focus.
        /// </summary>
        private void KjJU()
        {
            BackColorChanged += ej7o_BackColorChanged;
            Enter += ej7o_Enter;
            GotFocus += ej7o_GotFocus;
        }

        /// <summary>
        /// Whether dragged rows may move within their group (QjJe) and into another group (yjJV).
        /// </summary>
        public bool QjJe { get; set; }
        public bool yjJV { get; set; }

        internal ListViewItemCollection jjh6 => Items;

        /// <summary>
        /// The number of rows shown.
        /// </summary>
        public int Qjhc => Items.Count;

        /// <summary>
        /// The number of selected rows.
        /// </summary>
        public int PjhI => SelectedItems.Count;

        /// <summary>
        /// Every row, in list order.
        /// </summary>
        public IEnumerable<AnT0> bjhE => Items.OfType<AnT0>();

        /// <summary>
        /// The selected rows, copied, so a caller may remove them while it walks the list.
        /// </summary>
        public List<AnT0> djJz => SelectedItems.OfType<AnT0>().ToList();

        /// <summary>
        /// The first selected row, or null.
        /// </summary>
        public AnT0 FjJP => SelectedItems.Count > 0 ? SelectedItems[0] as AnT0 : null;

        /// <summary>
        /// The selected row that has the focus, else the first selected row, or null.
        /// </summary>
        public AnT0 DjJo => (FocusedItem != null && FocusedItem.Selected ? FocusedItem as AnT0 : null) ?? FjJP;

        /// <summary>
        /// The row at index, or null past either end.
        /// </summary>
        public AnT0 wjJd(int index) => index >= 0 && index < Items.Count ? Items[index] as AnT0 : null;

        /// <summary>
        /// Takes every row out of the list.
        /// </summary>
        public void ljJ6() => Items.Clear();

        /// <summary>
        /// Starts a batch update, after clearing what clearMode says. Rows go in and out through the
        /// returned scope; disposing it ends the update and fits the columns as resizeMode says.
        /// </summary>
        public Hn2k xjJ2(BFPublicEnums.BFListViewClearModeEnum clearMode = BFPublicEnums.BFListViewClearModeEnum.DoNothing, BFPublicEnums.BFListViewResizeColumnsModeEnum resizeMode = BFPublicEnums.BFListViewResizeColumnsModeEnum.FirstTimeOnly)
        {
            Hn2k scope = new Hn2k(this, resizeMode);
            if (clearMode == BFPublicEnums.BFListViewClearModeEnum.ClearItemsOnly || clearMode == BFPublicEnums.BFListViewClearModeEnum.ClearItemsAndGroups)
                Items.Clear();
            if (clearMode == BFPublicEnums.BFListViewClearModeEnum.ClearItemsAndGroups)
                Groups.Clear();
            return scope;
        }

        /// <summary>
        /// Fits each column to the widest of its header and its cells; the last column takes what
        /// width is left.
        /// </summary>
        public void ResizeColumnsToFitAutomaticallyDONOTUSE()
        {
            try
            {
                if (Columns.Count == 0)
                    return;
                int used = 0;
                for (int i = 0; i < Columns.Count; i++)
                {
                    AutoResizeColumn(i, Items.Count > 0 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
                    int header = TextRenderer.MeasureText(Columns[i].Text, Font).Width + 16;
                    if (Columns[i].Width < header)
                        Columns[i].Width = header;
                    if (i < Columns.Count - 1)
                        used += Columns[i].Width;
                }
                int rest = ClientSize.Width - used;
                if (rest > Columns[Columns.Count - 1].Width)
                    Columns[Columns.Count - 1].Width = rest;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "ResizeColumnsToFitAutomaticallyDONOTUSE()", "ej7o.Core.cs", 150);
            }
        }

        /// <summary>
        /// The width text takes in control's font, to tell whether it fits a column.
        /// </summary>
        internal static int WjJE(Control control, string text) => TextRenderer.MeasureText(text ?? "", control.Font).Width;

        /// <summary>
        /// The controls that follow the selection are set again whenever one of them is clicked or
        /// the check box changes.
        /// </summary>
        private void EjJg(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
        private void njJF(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
        private void njJS(object sender, EventArgs e) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
    }
}
