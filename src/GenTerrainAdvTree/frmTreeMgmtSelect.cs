/*
 * A modal picker that shows a tree of SelectItem objects, narrows it with a filter text, and
 * returns the item the user chooses. ShowTreeView checks its arguments, shows the form as a modal
 * dialog, and reads chosenItem once the dialog returns. chosenItem is the shared state: the OK
 * path sets it and the Cancel path clears it. FilterItems rebuilds the tree in four steps: it
 * clears every Visible flag, marks the matches and their ancestors, rebuilds the nodes from the
 * visible items, and then expands or collapses the tree. Each tree node's Tag points back to its
 * SelectItem, which is how OK and double-click find the chosen item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using InH5;

namespace GenTerrainAdvTree
{
    public partial class frmTreeMgmtSelect : GpV.opq, VInJ.wIn7
    {
        /// <summary>
        /// Root items of the full tree. Their Visible flags, and those of every descendant, are
        /// rewritten on each FilterItems call.
        /// </summary>
        private readonly List<frmTreeMgmtSelect.SelectItem> allItems;
        /// <summary>
        /// Shown when OK is pressed with no usable selection.
        /// </summary>
        private readonly string errorTextSelectItem;
        /// <summary>
        /// Set by btnOK_Click and cleared by btnCancel_Click; ShowTreeView reads it after the
        /// dialog closes.
        /// </summary>
        private frmTreeMgmtSelect.SelectItem chosenItem;
        private System.ComponentModel.IContainer components;
        private nEAh.GEAJ tvNodes;
        private ujYt.djYV btnCancel;
        private ujYt.djYV btnOK;
        private WEYJ.UEY7 txtFilter;
        private EjdW.Ujd4 lblFilter;

        /// <summary>
        /// A null bfData, owner or items throws into this method's own catch, which logs the error
        /// and returns false with selectedItem null. The out value is assigned on every path.
        /// </summary>
        public static bool ShowTreeView(zIfU.BFData bfData, ValtaRel.ThemedForm owner, LinkTagID linkHelp, List<SelectItem> items, string textTitle, string textErrorSelectItem, out SelectItem selectedItem)
        {
            try
            {
                if (bfData == null)
                    throw new Exception(AnHh.KnQX(-230338834 ^ -1657005528 ^ BnLs.inLf.pn4Q.anLK));
                if (owner == null)
                    throw new Exception(AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -652559594 ^ BnLs.inLf.pn4Q.fn4x));
                if (items == null)
                    throw new Exception(AnHh.KnQX(~-2047566632 ^ 635825304 ^ BnLs.inLf.pn4Q.FnLq));
                using (frmTreeMgmtSelect form = new frmTreeMgmtSelect(bfData, owner, linkHelp, items, textTitle, textErrorSelectItem))
                {
                    // A click on OK gives DialogResult.OK and a non-null chosenItem, so this
                    // returns true with that item. Cancel clears chosenItem and sets Cancel, so
                    // this returns false.
                    if (form.ShowDialog(owner) == DialogResult.OK || form.chosenItem != null)
                    {
                        selectedItem = form.chosenItem;
                        return true;
                    }
                    selectedItem = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1901625209 >> 3 ^ 941869837 ^ BnLs.inLf.pn4Q.znWL), AnHh.KnQX(724685064 << 1 ^ 418990648 ^ BnLs.inLf.pn4Q.Qn4F), 57);
                // The error box needs bfData, so when bfData itself was null, the failure is only
                // logged.
                if (bfData != null)
                {
                    PISU.TIS2.ShowError(bfData, owner, BFMessageBlockModeEnum.Block, bfData.bIs1().tIdi() + AnHh.KnQX(-696440947 >> 6 ^ -1478484460 ^ BnLs.inLf.pn4Q.XnLw) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                }
                selectedItem = null;
                return false;
            }
        }

        private void frmSimpleSelectItem_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Two cases leave the dialog open behind the same error: no node is selected, or the
        /// selected node's Tag is not a SelectItem.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tvNodes.SelectedNode == null)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, this.errorTextSelectItem, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    return;
                }
                SelectItem tag = this.tvNodes.SelectedNode.Tag as SelectItem;
                if (tag == null)
                {
                    PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, this.errorTextSelectItem, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    return;
                }
                // chosenItem is stored before DialogResult is set, so ShowTreeView finds it once
                // the modal loop ends.
                this.chosenItem = tag;
                this.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1409282273 ^ -1688675855 ^ BnLs.inLf.pn4Q.InWD), AnHh.KnQX(-230138159 ^ -137426442 ^ BnLs.inLf.pn4Q.LnL5), 109);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing chosenItem keeps the second test in ShowTreeView from treating a
                // cancelled dialog as a selection.
                this.chosenItem = null;
                this.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 460587009 ^ BnLs.inLf.pn4Q.lnWs), AnHh.KnQX(~1698837438 ^ -791450415 ^ BnLs.inLf.pn4Q.An4g), 123);
            }
        }

        /// <summary>
        /// Double-clicking a leaf node acts like OK. Double-clicking a node with children does
        /// nothing here.
        /// </summary>
        private void tvNodes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (this.tvNodes.SelectedNode == null)
                    return;
                if (this.tvNodes.SelectedNode.Nodes.Count <= 0)
                {
                    // The null sender and arguments are harmless because btnOK_Click reads
                    // neither.
                    this.btnOK_Click(null, null);
                    return;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(~1022739090 ^ -195752835 ^ BnLs.inLf.pn4Q.InWD), AnHh.KnQX(unchecked(-(-59060572)) ^ 56262444 ^ BnLs.inLf.pn4Q.FnWl), 140);
            }
        }

        /// <summary>
        /// The order matters. The flags must be cleared first because MarkMatchingItems only ever
        /// sets them to true. The old nodes must be cleared before AddTreeNodes appends the new
        /// ones.
        /// </summary>
        private void FilterItems()
        {
            try
            {
                if (this.allItems == null)
                    throw new Exception(AnHh.KnQX(-189008690 ^ -663365061 ^ BnLs.inLf.pn4Q.knWf));
                this.ClearVisibleFlags(this.allItems);
                this.MarkMatchingItems(this.allItems);
                this.tvNodes.Nodes.Clear();
                this.AddTreeNodes(this.allItems, this.tvNodes.Nodes);
                // When jE6N is null or LI1W() returns false, the tree is collapsed; otherwise
                // every node is expanded so the matches are in view.
                if (!(this.txtFilter.jE6N?.LI1W() ?? false))
                    this.tvNodes.CollapseAll();
                else
                    this.tvNodes.ExpandAll();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1136824777 ^ -467831070 ^ BnLs.inLf.pn4Q.Xn4b), AnHh.KnQX(556414773 ^ 138177260 ^ BnLs.inLf.pn4Q.jn4w), 164);
            }
        }

        /// <summary>
        /// This needs no null check because each SelectItem's Children list is created in its
        /// constructor and is readonly.
        /// </summary>
        private void ClearVisibleFlags(List<SelectItem> items)
        {
            foreach (SelectItem item in items)
            {
                item.Visible = false;
                this.ClearVisibleFlags(item.Children);
            }
        }

        /// <summary>
        /// Returns true if any item in this list, or anywhere below it, matches. Example: root A
        /// has a child B that matches. B is marked, the recursive call returns true, and A is
        /// marked too, so the path down to B stays visible. The children of a matching item stay
        /// hidden unless they match themselves. When jE6N is null, nothing matches.
        /// </summary>
        private bool MarkMatchingItems(List<SelectItem> items)
        {
            if (items == null)
                return false;
            bool flag = false;
            foreach (SelectItem item in items)
            {
                if (this.txtFilter.jE6N?.tI1I(item.Text) ?? false)
                {
                    flag = true;
                    item.Visible = true;
                }
                if (this.MarkMatchingItems(item.Children))
                {
                    flag = true;
                    item.Visible = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// An item that is not visible is skipped together with its whole subtree.
        /// </summary>
        private void AddTreeNodes(List<SelectItem> items, TreeNodeCollection nodes)
        {
            if (items == null)
                return;
            foreach (SelectItem item in items)
            {
                if (item.Visible)
                {
                    TreeNode node = new TreeNode(item.Text);
                    // btnOK_Click reads this Tag to recover the chosen item.
                    node.Tag = item;
                    nodes.Add(node);
                    this.AddTreeNodes(item.Children, node.Nodes);
                }
            }
        }

        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvNodes = new nEAh.GEAJ();
            this.btnCancel = new ujYt.djYV();
            this.btnOK = new ujYt.djYV();
            this.txtFilter = new WEYJ.UEY7();
            this.lblFilter = new EjdW.Ujd4();
            this.SuspendLayout();
            // 
            // tvNodes
            // 
            this.tvNodes.Location = new Point(8, 40);
            this.tvNodes.Name = AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1706602799 ^ BnLs.inLf.pn4Q.bn42);
            this.tvNodes.ShowNodeToolTips = true;
            this.tvNodes.Size = new Size(424, 472);
            this.tvNodes.TabIndex = 10;
            this.tvNodes.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvNodes_NodeMouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.BFDontUseNiceFont = false;
            this.btnCancel.BFTimerChangeEvents = null;
            this.btnCancel.BFUseMonospacedFont = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(352, 528);
            this.btnCancel.Name = AnHh.KnQX(1249952090 ^ 1325426953 ^ BnLs.inLf.pn4Q.LnL5);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = AnHh.KnQX(-2009593143 ^ 29971554 ^ -1938688298 ^ BnLs.inLf.pn4Q.LnL5);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BFDontUseNiceFont = false;
            this.btnOK.BFTimerChangeEvents = null;
            this.btnOK.BFUseMonospacedFont = false;
            this.btnOK.Location = new Point(264, 528);
            this.btnOK.Name = AnHh.KnQX(-1187095866 ^ -511429950 ^ BnLs.inLf.pn4Q.XnLw);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 101;
            this.btnOK.Text = AnHh.KnQX(-1141904921 ^ -258928196 ^ BnLs.inLf.pn4Q.Bn4X);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.BFDontUseNiceFont = false;
            this.txtFilter.BFTimerChangeEvents = null;
            this.txtFilter.BFUseMonospacedFont = false;
            this.txtFilter.Location = new Point(8, 8);
            this.txtFilter.Name = AnHh.KnQX(1178697754 ^ 1184445180 ^ BnLs.inLf.pn4Q.FnWl);
            this.txtFilter.Size = new Size(424, 24);
            this.txtFilter.TabIndex = 1;
            // 
            // lblFilter
            // 
            this.lblFilter.BFDontUseNiceFont = false;
            this.lblFilter.BFTimerChangeEvents = null;
            this.lblFilter.BFUseMonospacedFont = false;
            this.lblFilter.Location = new Point(8, 528);
            this.lblFilter.Name = AnHh.KnQX(-2009593143 ^ 29971554 ^ -942890785 ^ BnLs.inLf.pn4Q.TnWW);
            this.lblFilter.Size = new Size(80, 24);
            this.lblFilter.TabIndex = 100;
            this.lblFilter.Text = AnHh.KnQX(520396443 >> 3 ^ 411371138 ^ BnLs.inLf.pn4Q.qnWE);
            // 
            // frmTreeMgmtSelect
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(441, 561);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvNodes);
            base.Location = new Point(0, 0);
            this.Name = AnHh.KnQX(-683474306 ^ -227428615 ^ BnLs.inLf.pn4Q.YnLz);
            this.Text = AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1212715236 ^ BnLs.inLf.pn4Q.VnWg);
            this.Load += new EventHandler(this.frmSimpleSelectItem_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A node of the selectable tree. Text is what the filter tests and what the tree shows.
        /// </summary>
        public class SelectItem
        {
            internal readonly string Text;
            internal readonly string Key;
            internal readonly List<SelectItem> Children;
            /// <summary>
            /// A working flag that FilterItems rewrites; it is only meaningful right after a filter
            /// pass.
            /// </summary>
            internal bool Visible;
            internal string DataString;
            internal int DataInt;

            public SelectItem(string text, string key)
            {
                FnLg.znLS.zY7Q();
                // Text and Key are first set to empty strings and then overwritten by the
                // arguments, so a null argument still leaves the field null.
                this.Text = "";
                this.Key = "";
                this.Children = new List<frmTreeMgmtSelect.SelectItem>();
                this.DataString = "";
                this.Text = text;
                this.Key = key;
            }
        }
    }
}
