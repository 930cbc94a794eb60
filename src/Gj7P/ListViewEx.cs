/*
 * Extends a WinForms ListView with header sort arrows, drag-and-drop reordering of the selected
 * items with scrolling near the edges, hover tracking with sub-item tooltips, and instant
 * scrolling to the top. A drag starts in OnItemDrag, which records each item's starting index and
 * group before the blocking DoDragDrop call. While the drag runs, OnDragOver moves the items live
 * as the cursor crosses other rows and starts Wjh8, whose callback TimerDragScrollCallback scrolls
 * the list near its edges. If the drop does not end as a Move, OnItemDrag puts the items back. The
 * hovered item is kept in TjhG, and the control is invalidated whenever it changes. Each handler
 * catches its own exceptions and logs them with the same call instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using WindowsMessage = sIbB.CIbs.WindowsMessage;
using BFClientTools.BFPublicEnums;
using QuaroMex.Yj70.XjuY;
using QuaroMex.zj7I.J06J;
using static ElvoRio.BFNativeMethods;

namespace Gj7P
{
    /// <summary>
    /// Implements an extended ListView control.
    /// </summary>
    public partial class ej7o<Pj7G> : ListView, Jjni.IBindableComponent, Ujnm.IPropertyNotifier, VjnZ.IRuntimePropertyController, Ljn1.IWeakSubscribee
    {
        #region Column/item header sort arrows

        /// <summary>
        /// Sets the column sort arrow.
        /// </summary>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="sortOrder">The sort order.</param>
        public void SetSortColumnArrow(int columnIndex, SortOrder sortOrder)
        {
            try
            {
                // LVM_GETHEADER returns the handle of the header child window, and every HDM
                // message below is sent to that window rather than to the list view.
                nint hHeader = HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETHEADER, UIntPtr.Zero, IntPtr.Zero);

                // Every column is visited, so arrows on other columns are cleared in the same
                // pass. x is uint, so the comparison with the int Count - 1 is done in long; with
                // zero columns that is 0 <= -1, and the loop does not run.
                for (uint x = 0; x <= Columns.Count - 1; x++)
                {
                    // Only the format mask is requested, so the get and set calls read and write
                    // fmt alone and leave text, width and image as they are.
                    HDITEMW hditem = new()
                    {
                        mask = HDITEMWMask.HDI_FORMAT,
                    };

                    // A zero return means the header call failed. The throw jumps to the catch,
                    // which leaves the remaining columns unchanged.
                    if (HI46.iI4Y.SendMessage(false, hHeader, (uint)HDMessage.HDM_GETITEMW, new UIntPtr(x),
                        ref hditem) == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    // Only the column equal to columnIndex gets an arrow, and only for a non-None
                    // order. A negative columnIndex never equals the uint x, so it clears every
                    // arrow.
                    if (sortOrder != SortOrder.None && x == columnIndex)
                    {
                        if (sortOrder == SortOrder.Ascending)
                        {
                            // The opposite bit is cleared first so that both arrow bits are never
                            // set together when the order flips.
                            hditem.fmt &= ~HDITEMWFormat.HDF_SORTDOWN;
                            hditem.fmt |= HDITEMWFormat.HDF_SORTUP;
                        }
                        else if (sortOrder == SortOrder.Descending)
                        {
                            hditem.fmt &= ~HDITEMWFormat.HDF_SORTUP;
                            hditem.fmt |= HDITEMWFormat.HDF_SORTDOWN;
                        }
                    }
                    else
                    {
                        // Only the two sort bits are removed, so other format flags such as
                        // alignment survive.
                        hditem.fmt &= ~(HDITEMWFormat.HDF_SORTUP | HDITEMWFormat.HDF_SORTDOWN);
                    }

                    if (HI46.iI4Y.SendMessage(false, hHeader, (uint)HDMessage.HDM_SETITEMW, new UIntPtr(x),
                        ref hditem) == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged here and not rethrown, so the method returns normally either
                // way.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion

        #region Item dragging

        /// <inheritdoc/>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            try
            {
                if (IsDisposed) return;

                // The base call runs before the reorder check, so ItemDrag subscribers still fire
                // when reordering is off.
                base.OnItemDrag(e);

                if (!AllowItemDragDropReorder) return;

                List<int> selectedIndexes = [];

                foreach (int? selectedIndex in SelectedIndices)
                {
                    selectedIndexes.Add(selectedIndex.GetValueOrDefault());
                }

                // Sorting keeps dragList in on-screen order whatever the selection order was. For
                // example, rows selected as 5 then 2 become [2, 5].
                selectedIndexes.Sort();

                if (selectedIndexes.Count == 0) return;

                List<AnT0> dragList = [];

                foreach (int index in selectedIndexes)
                {
                    // A selected item that is not an AnT0 aborts the whole drag through the catch
                    // below.
                    if (Items[index] is not AnT0 listItem) throw new Exception(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1250941652 ^ BnLs.inLf.pn4Q.rnWv));

                    // If any selected item has on22 false, the drag is cancelled before
                    // DoDragDrop. Items checked earlier keep their recorded values, but nothing
                    // moves.
                    if (listItem.on22 == false) return;

                    // Jn2U and An2S hold the starting index and group that the restore loop below
                    // returns the item to.
                    listItem.Jn2U = listItem.Index;
                    listItem.An2S = listItem.Group;

                    dragList.Add(listItem);
                }

                // DoDragDrop blocks until the drop or cancel. The list itself is the payload,
                // which OnDragOver reads back by the type List<AnT0>.
                DragDropEffects temp = DoDragDrop(dragList, DragDropEffects.Move);

                // The drag is over, so the scrolling callback started by OnDragOver is stopped.
                Wjh8?.Stop();

                // On a Move result the items already sit where OnDragOver placed them, so Bjha
                // only receives the final list.
                if (temp == DragDropEffects.Move)
                {
                    Bjha?.Invoke(dragList);
                    return;
                }

                // On a cancel or a refused drop, the items go back in ascending order of their old
                // index, so lower slots are filled first.
                foreach (AnT0 item in dragList)
                {
                    MoveItemToIndex(item, item.Jn2U, item.An2S);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <inheritdoc/>
        protected override void OnDragOver(DragEventArgs e)
        {
            try
            {
                // Starting from None means the drop is refused unless a later step sets Move.
                e.Effect = DragDropEffects.None;
                base.OnDragOver(e);

                if (AllowItemDragDropReorder == false) return;

                // Wjh8 is created on the first DragOver with TimerDragScrollCallback and is reused
                // for later drags. The IsRunning check stops repeated DragOver calls from
                // restarting it.
                if (Wjh8 == null)
                {
                    Wjh8 = new(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(1447085603 ^ 1698085239 ^ BnLs.inLf.pn4Q.VnWg), false, FS5.cSh.OSi(100m), BFTimerModeEnum.PauseDuringCallbacks, TimerDragScrollCallback);
                }

                if (Wjh8.IsRunning == false)
                {
                    Wjh8.Start(true);
                }

                // DragEventArgs gives screen coordinates, and GetItemAt needs client coordinates.
                Point dragPoint = PointToClient(new(e.X, e.Y));

                AnT0? destinationItem = GetItemAt(dragPoint.X, dragPoint.Y);

                if (destinationItem == null)
                {
                    // A second probe 2 pixels lower finds a row when the cursor sits on the gap
                    // between rows.
                    destinationItem = GetItemAt(dragPoint.X, dragPoint.Y + 2);
                }

                // Over empty space the drop is allowed, but nothing is moved.
                if (destinationItem == null)
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }

                // A payload that is missing, of another type or empty throws, and Effect stays
                // None.
                if (e.Data?.GetData(typeof(List<AnT0>)) is not List<AnT0> dragList || dragList.Count == 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1231780666 ^ -133355060 ^ BnLs.inLf.pn4Q.Qn4F));
                }

                e.Effect = DragDropEffects.Move;

                // When the cursor is over one of the dragged items nothing moves, so an item is
                // never moved onto itself.
                foreach (AnT0 itm in dragList)
                {
                    //destItem must not be dragItem
                    if (destinationItem == itm) return;
                }

                // In an ungrouped list with sorting on, the items stay put, but the Move effect
                // set above still allows the drop.
                if (Groups.Count == 0 && Sorting != SortOrder.None) return;

                if (Groups.Count > 0)
                {
                    // With QjJe false, any dragged item already in the destination's group blocks
                    // the move. With yjJV false, any dragged item from another group blocks it.
                    if (QjJe == false)
                    {
                        foreach (AnT0 itm in dragList)
                        {
                            if (destinationItem.Group == itm.Group) return;
                        }
                    }

                    if (yjJV == false)
                    {
                        foreach (AnT0 itm in dragList)
                        {
                            if (destinationItem.Group != itm.Group) return;
                        }
                    }
                }

                // IndexOf is evaluated again for each item because each earlier move shifts the
                // destination's index.
                foreach (AnT0 itm in dragList)
                {
                    MoveItemToIndex(itm, Items.IndexOf(destinationItem), destinationItem.Group);
                }

                // Vjhe is raised after every live move, not only once at the drop.
                Vjhe?.Invoke(dragList);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void TimerDragScrollCallback()
        {
            try
            {
                BFPoint mousePosition = WFT.nFX.vFH(true);

                Rectangle controlAbsoluteArea = RectangleToScreen(ClientRectangle);

                // The area is extended downward by the scrollbar height, so a cursor over the
                // horizontal scrollbar still counts as inside.
                controlAbsoluteArea.Height += SystemInformation.HorizontalScrollBarHeight;

                // Leaving the area stops the callback, and the next OnDragOver starts it again.
                if (controlAbsoluteArea.Contains(mousePosition) == false)
                {
                    Wjh8?.Stop();
                    return;
                }

                if (HIo5.gIoh.IIot(vjhV, out Rectangle headerArea) == false)
                {
                    throw new Exception(InH5.AnHh.KnQX(-931778163 ^ -717379046 ^ BnLs.inLf.pn4Q.Ln4p));
                }

                // The top zone is the header height plus a margin of 10 scaled for the monitor's
                // font. For example, a 24-pixel header and a 10-pixel margin scroll the list up
                // while the cursor is within 34 pixels of the top. Each tick scrolls two lines.
                if (mousePosition.Y <= controlAbsoluteArea.Top + headerArea.Height + zIfU.BFData.YIBH().IUE(zIfU.BFData.YIBH().GetFontScaleMonitor(zIfU.BFData.xIsT(), this, InH5.AnHh.KnQX(-1231780666 ^ -1342793071 ^ BnLs.inLf.pn4Q.cnWU)), 10, true))
                {
                    for (int x = 0; x < 2; x++)
                    {
                        SendMessage(Handle, (uint)WindowsMessage.WM_VSCROLL, (nint)BFNativeEnums.WindowsMessageComCtlSb.SB_LINEUP, 0);
                    }
                }
                else if (mousePosition.Y >= controlAbsoluteArea.Bottom - zIfU.BFData.YIBH().IUE(zIfU.BFData.YIBH().GetFontScaleMonitor(zIfU.BFData.xIsT(), this, InH5.AnHh.KnQX(855390465 ^ 632684620 ^ BnLs.inLf.pn4Q.fn4x)), 10, true) - SystemInformation.HorizontalScrollBarHeight)
                {
                    for (int x = 0; x < 2; x++)
                    {
                        SendMessage(Handle, (uint)WindowsMessage.WM_VSCROLL, (nint)BFNativeEnums.WindowsMessageComCtlSb.SB_LINEDOWN, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion

        #region QuaroMex

        /// <inheritdoc/>
        protected override void OnItemMouseHover(ListViewItemMouseHoverEventArgs e)
        {
            try
            {
                base.OnItemMouseHover(e);

                // The hovered item is stored and the control is repainted to show it.
                TjhG = e.Item;
                Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                if (IsDisposed) return;

                base.OnMouseMove(e);

                ListViewItem? item = GetItemAt(e.X, e.Y);

                // The control repaints only when the hovered item changes, not on every move
                // within the same row.
                if (TjhG != item)
                {
                    TjhG = item;
                    Invalidate();
                }

                if (AllowItemDragDropReorder)
                {
                    if (item != null)
                    {
                        Cursor = Cursors.Hand;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }

                // The tooltip logic below runs only when Cjhq is set.
                if (Cjhq == null) return;

                ListViewHitTestInfo hit = HitTest(e.X, e.Y);

                if (hit.Item == null || hit.SubItem == null)
                {
                    Cjhq.OnMouseLeave(InH5.AnHh.KnQX(-653108458 ^ -383150388 ^ BnLs.inLf.pn4Q.Un4d), false);
                    return;
                }

                // The text starts as the cleaned sub-item text. A un2W with a non-blank bn2i
                // replaces it with that value, trimmed.
                string text = G9H.L9r.t9D(hit.SubItem.Text);

                if (hit.SubItem is un2W subItemWithTooltip &&
                    string.IsNullOrWhiteSpace(subItemWithTooltip.bn2i) == false)
                {
                    text = subItemWithTooltip.bn2i.Trim();
                }

                bool showTooltip = false;

                // On the first column, a non-empty item ToolTipText takes precedence and forces
                // the tooltip to show whatever the column width.
                if (hit.Item.SubItems[0] == hit.SubItem)
                {
                    string itemToolTip = G9H.L9r.t9D(hit.Item.ToolTipText);

                    if (itemToolTip.Length > 0)
                    {
                        text = itemToolTip;
                        showTooltip = true;
                    }
                }

                if (text.Length == 0)
                {
                    Cjhq.OnMouseLeave(InH5.AnHh.KnQX(1641767670 ^ 1989237383 ^ BnLs.inLf.pn4Q.fn4x), false);
                    return;
                }

                int columnIndex = hit.Item.SubItems.IndexOf(hit.SubItem);

                // A forced tooltip is shown at once and skips the width check below.
                if ((columnIndex == 0) && showTooltip)
                {
                    Cjhq.OnMouseEnter(RectangleToScreen(hit.SubItem.Bounds), BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_RightMiddleOrLeftMiddle, 2, IIeC.ToolTipWindow.DIeR.mSb(), IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, text, InH5.AnHh.KnQX(~1022739090 ^ -38422117 ^ BnLs.inLf.pn4Q.Gn4D));

                    return;
                }

                // Text narrower than its column is fully visible, so the tooltip is hidden. For
                // example, text 80 wide in a 120-wide column is hidden, and text 150 wide is
                // shown. An index outside the columns skips this check and shows the tooltip.
                if (columnIndex >= 0 && columnIndex < Columns.Count &&
                    ej7o<Pj7G>.WjJE(this, text) < Columns[columnIndex].Width)
                {
                    Cjhq.OnMouseLeave(InH5.AnHh.KnQX(-335452966 ^ -377129797 ^ BnLs.inLf.pn4Q.LnL5), false);
                    return;
                }

                // The tooltip is placed beside the sub-item's screen bounds.
                Cjhq.OnMouseEnter(RectangleToScreen(hit.SubItem.Bounds), BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_RightMiddleOrLeftMiddle, 2, IIeC.ToolTipWindow.DIeR.mSb(), IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, text, InH5.AnHh.KnQX(-655652143 << 5 ^ 1745765102 ^ BnLs.inLf.pn4Q.cn4i));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseLeave(EventArgs? e)
        {
            try
            {
                if (IsDisposed) return;

                base.OnMouseLeave(e);

                // Clearing the hover means no row stays highlighted after the cursor leaves.
                TjhG = null;

                Invalidate();

                if (Cjhq != null)
                {
                    Cjhq.OnMouseLeave(InH5.AnHh.KnQX(1747777553 ^ 1990951416 ^ BnLs.inLf.pn4Q.xnW0), false);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Scrolls back to the top of the control. Instantly and without animations.
        /// </summary>
        public void ScrollToTop()
        {
            try
            {
                // The body runs twice. The second pass reads the position again and scrolls by any
                // remainder, which is zero if the first pass reached the top.
                for (int x = 0; x < 2; x++)
                {
                    SCROLLINFO si = default;
                    si.cbSize = (uint)Marshal.SizeOf(si);
                    si.fMask = SCROLLINFOMask.SIF_POS;

                    // cbSize must be set before GetScrollInfo, and SIF_POS asks only for nPos.
                    // LVM_SCROLL is then sent with -nPos, for example -300 for nPos 300, so that
                    // the list scrolls back by its current offset.
                    if (GetScrollInfo(Handle, GetScrollInfoBar.SB_VERT, ref si) == false)
                    {
                        throw new Exception(InH5.AnHh.KnQX(2031472895 ^ 1070554664 ^ BnLs.inLf.pn4Q.Yn4U));
                    }

                    //send 'LVM_SCROLL' to change the scroll position, 'LVM_SCROLL' scrolls instantly
                    HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_SCROLL, 0, -si.nPos);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion
    }
}
