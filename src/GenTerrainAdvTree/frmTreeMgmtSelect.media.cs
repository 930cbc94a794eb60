using System.Collections.Generic;

namespace GenTerrainAdvTree
{
    public partial class frmTreeMgmtSelect
    {
        /// <summary>
        /// The picker over the given items: the title goes to the caption, the error text is shown
        /// when OK is pressed without an item. It opens with every item in the tree; typing in the
        /// filter box filters the tree again. The dialog has no help button, so linkHelp is not
        /// shown anywhere.
        /// </summary>
        private frmTreeMgmtSelect(zIfU.BFData bfData, ValtaRel.ThemedForm owner, LinkTagID linkHelp, List<SelectItem> items, string textTitle, string textErrorSelectItem)
            : base(bfData, owner, false)
        {
            this.allItems = items;
            this.errorTextSelectItem = textErrorSelectItem;
            this.InitializeComponent();
            this.Text = textTitle;
            this.ShowAllItems(this.allItems);
            this.AddTreeNodes(this.allItems, this.tvNodes.Nodes);
            this.txtFilter.TextChanged += (sender, e) => this.FilterItems();
        }

        /// <summary>Marks every item and everything below it visible.</summary>
        private void ShowAllItems(List<SelectItem> items)
        {
            if (items == null)
                return;
            foreach (SelectItem item in items)
            {
                item.Visible = true;
                this.ShowAllItems(item.Children);
            }
        }
    }
}
