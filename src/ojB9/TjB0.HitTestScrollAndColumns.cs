/*
 * Turns pointer positions into a column, item and header or row state, and lays out the
 * horizontal, simple vertical and advanced vertical scrollbars plus the corner filler from the
 * column widths, item count and list area in DjK1. The hit test, layout, auto-size and offset code
 * all read the same scrollbar values, so the vertical value or the horizontal offset has to be
 * current before they run. Scroll events, sorting and the hidden Invalidate overloads all lead to
 * InvalidateNowIfNeeded, which repaints at once only while Jj7k is true and otherwise keeps a
 * pending flag. Sort orders are written onto the columns first and then an optional sort and
 * callback follow.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarneNix.Helper;
using System.Linq;
using System.Text.Json;
using System.Security.Cryptography;
using Opis;
using System.Collections.Generic;
using System.Security.Principal;
using DirectN;
namespace ojB9
{
#pragma warning disable

    /// <summary>
    /// BetterListView - big ListView replacement for Windows Forms
    /// </summary>
    public partial class TjB0<KjBA> : System.Windows.Forms.Control, TIn5.fInh, aInO.wInK, VjnZ.YjnM, Ujnm.tjny, Jjni.mjn3, Ljn1.Yjnk
    {
        private void ListViewHitTest(
            ElvoRio.BFPoint position,
            out int itemID,
            out int columnID,
            out bndn listState)
        {
            try
            {
                // Until all three scrollbars exist, this returns 0 for item and column rather than
                // -1.
                if (Pj7T == null /* horizontal scrollbar */ || Sj72 == null /* vertical scrollbar */ || bj7U == null /* advanced vertical scrollbar */)
                {
                    itemID     = 0;
                    columnID   = 0;
                    listState  = bndn.Invalid_DONOTUSE;
                    return;
                }

                // -1 marks that no item or column was found, and callers get it when the point
                // lies outside the rows.
                itemID    = -1;
                columnID  = -1;
                listState = bndn.Invalid_DONOTUSE;

                // Column edges are walked in client coordinates, so the first column starts at
                // minus the horizontal scroll offset.
                int scrollX = -Pj7T.Value;

                //--- find the column under the mouse on the x-axis
                columnID = 0;
                while (columnID < Lj7F.In6G())
                {
                    Tn6L column = Lj7F[columnID];

                    // The body of a column runs strictly between its left edge and 3 pixels before
                    // its right edge. For example, with no scroll and 100-pixel columns, x=50 hits
                    // column 0 as header and x=99 falls in its divider zone of 97 to 103. A point
                    // exactly on a left edge matches neither test and is tested against the next
                    // column.
                    if (position.X > scrollX && position.X < scrollX + column.Width - 3)
                    {
                        listState = bndn.Header_DONOTUSE;
                        break;
                    }
                    if (position.X >= scrollX + column.Width - 3 && position.X <= scrollX + column.Width + 3)
                    {
                        // the divider of a column belongs to it unless the next column is hidden
                        if (columnID + 1 == Lj7F.In6G() || Lj7F[columnID + 1].Width != 0)
                        {
                            listState = bndn.Header_Divider;
                            return;
                        }
                    }
                    // If no column matches, the loop ends with columnID equal to the column count.
                    scrollX += column.Width;
                    columnID++;
                }

                // Points right of the total column width are invalid even if they are inside the
                // row area.
                if (position.X > Lj7F.Rn6b())
                {
                    listState = bndn.Invalid_DONOTUSE;
                    return;
                }

                // Outside the row area itemID stays -1, while listState keeps Header if a column
                // body was matched on the x-axis.
                if (position.Y < DjK1.Y || position.Y >= DjK1.Bottom)
                {
                    return;
                }

                // The first visible row comes from whichever vertical scrollbar is shown; with
                // neither shown the list is unscrolled.
                int current = 0;
                if (((Control)Sj72).Visible)
                {
                    current = Sj72.Value;
                }
                else if (bj7U.Visible)
                {
                    current = bj7U.Value;
                }

                // Integer division picks the row. For example, with DjK1.Y=20, ItemHeight=18, Y=60
                // and first visible row 5, the result is 40/18=2 plus 5, so item 7.
                itemID = (position.Y - DjK1.Y) / ItemHeight + current;

                // A row index past the item count, such as empty space below the last item, is
                // reported as invalid but keeps its computed itemID.
                if (itemID < Ej7v.EnXQ())
                {
                    listState = bndn.Valid_DONOTUSE;
                }
                else
                {
                    listState = bndn.Invalid_DONOTUSE;
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                itemID    = 0;
                columnID  = 0;
                listState = bndn.Invalid_DONOTUSE;
            }
        }

        public void UpdateScrollBars()
        {
            try
            {
                if (Pj7T == null /* horizontal scrollbar */ || Sj72 == null /* vertical scrollbar */ || bj7U == null /* advanced vertical scrollbar */)
                    return;

                // The loop starts from the current visibility and only changes local flags; the
                // real Visible properties are set after all bounds are placed.
                bool is_Vertical_SCROLLBAR_visible = ((Control)Sj72).Visible || bj7U.Visible;
                bool is_Horizontal_SCROLLBAR_visible = ((Control)Pj7T).Visible;

                // showing one scrollbar takes space from the other, so repeat until nothing changes
                int iteration = 0;
                bool isSettled = false;
                while (!isSettled)
                {
                    isSettled = true;

                    // The horizontal bar is needed when the total column width exceeds the list
                    // area width.
                    if (Lj7F.Rn6b() > DjK1.Width && !is_Horizontal_SCROLLBAR_visible)
                    {
                        is_Horizontal_SCROLLBAR_visible = true;
                        Pj7T.Value = 0;
                        isSettled = false;
                    }
                    if (Lj7F.Rn6b() <= DjK1.Width && is_Horizontal_SCROLLBAR_visible)
                    {
                        is_Horizontal_SCROLLBAR_visible = false;
                        Pj7T.Value = 0;
                        isSettled = false;
                    }

                    // The vertical bar is needed when the item count times ItemHeight is taller
                    // than the list area.
                    int contentHeight = ItemHeight * Ej7v.EnXQ();
                    if (contentHeight > DjK1.Height && !is_Vertical_SCROLLBAR_visible)
                    {
                        is_Vertical_SCROLLBAR_visible = true;
                        Pj7T.Value = 0;
                        isSettled = false;
                    }
                    if (contentHeight <= DjK1.Height && is_Vertical_SCROLLBAR_visible)
                    {
                        is_Vertical_SCROLLBAR_visible = false;
                        Sj72.Value = 0;
                        bj7U.Value = 0;
                        isSettled = false;
                    }

                    // The loop runs at most six passes even if the flags keep flipping.
                    iteration++;
                    if (iteration > 5)
                        break;
                }

                System.Drawing.Rectangle listArea = DjK1;

                //--- vertical scrollbars (simple and advanced)
                if (is_Vertical_SCROLLBAR_visible)
                {
                    // When both bars show, the vertical bar is shortened by the horizontal bar's
                    // height so they do not overlap.
                    int space_taken___by_xslider = 0;
                    if (is_Horizontal_SCROLLBAR_visible)
                    {
                        space_taken___by_xslider = ((Control)Pj7T).Height;
                    }

                    ((Control)Sj72).Top    = UjKO;
                    ((Control)Sj72).Left   = listArea.Right;
                    ((Control)Sj72).Height = base.Height - space_taken___by_xslider - UjKO * 2;
                    ((ScrollBar)Sj72).LargeChange = FjK5;
                    ((ScrollBar)Sj72).Maximum = Ej7v.EnXQ();

                    // make the position of the slider possible
                    if (Sj72.Value + ((ScrollBar)Sj72).LargeChange > ((ScrollBar)Sj72).Maximum)
                    {
                        // The value is clamped so that a full page fits before Maximum. For
                        // example, with Maximum 50, LargeChange 20 and Value 40, it becomes 30;
                        // with Maximum 10 and LargeChange 20 the result -10 is raised to 0.
                        int value = ((ScrollBar)Sj72).Maximum - ((ScrollBar)Sj72).LargeChange;
                        if (value < 0)
                        {
                            value = 0;
                        }
                        if (value > ((ScrollBar)Sj72).Maximum)
                        {
                            value = ((ScrollBar)Sj72).Maximum;
                        }
                        Sj72.Value = value;
                    }

                    bj7U.Top    = UjKO;
                    bj7U.Left   = listArea.Right;
                    bj7U.Height = base.Height - space_taken___by_xslider - UjKO * 2;
                    // The advanced bar gets the same bounds as the simple one; its KnXy is set to
                    // the last item index.
                    bj7U.KnXy   = Ej7v.EnXQ() - 1;
                }

                //--- horizontal scrollbar
                if (is_Horizontal_SCROLLBAR_visible)
                {
                    ((Control)Pj7T).Top   = listArea.Bottom;
                    ((Control)Pj7T).Left  = listArea.Left;
                    ((Control)Pj7T).Width = listArea.Width;
                    ((ScrollBar)Pj7T).LargeChange = listArea.Width; // sliding rectangle apearence
                    ((ScrollBar)Pj7T).Maximum = Lj7F.Rn6b(); // total width of the columns

                    // The range is in pixels, and the value is pulled back so that the visible
                    // width ends at the total column width. Once the loop settles with the bar
                    // shown, the total width is larger than the area, so the result is positive.
                    if (Pj7T.Value + ((ScrollBar)Pj7T).LargeChange > ((ScrollBar)Pj7T).Maximum)
                    {
                        Pj7T.Value = ((ScrollBar)Pj7T).Maximum - ((ScrollBar)Pj7T).LargeChange;
                    }
                }

                //--- placeholder filling the gap between both scrollbars
                if (ej7S != null)
                {
                    // The filler covers the square below the vertical bar and right of the
                    // horizontal bar, sized from both bars.
                    if (is_Horizontal_SCROLLBAR_visible && is_Vertical_SCROLLBAR_visible)
                    {
                        ej7S.Visible = true;
                        ej7S.Bounds  = new System.Drawing.Rectangle(
                            ((Control)Pj7T).Right,
                            ((Control)Sj72).Bottom,
                            ((Control)Sj72).Width,
                            ((Control)Pj7T).Height
                        );
                    }
                    else
                    {
                        ej7S.Visible = false;
                    }
                }

                ((Control)Pj7T).Visible = is_Horizontal_SCROLLBAR_visible;
                ((Control)Sj72).Visible = is_Vertical_SCROLLBAR_visible && !UseAdvancedVerticalScrollBar;
                // Only one vertical bar is shown, chosen by UseAdvancedVerticalScrollBar, while
                // both keep the same layout.
                bj7U.Visible = is_Vertical_SCROLLBAR_visible && UseAdvancedVerticalScrollBar;

                // In this auto-size mode, the arrival of a horizontal bar triggers another column
                // fit pass.
                if (AutoSizeColumnsMode == fndY.AutoSizedNonFreeze_Background_IfPossible &&
                    is_Horizontal_SCROLLBAR_visible)
                {
                    ResizeColumnsToFitAutomatically(fndY.AutoSizedNonFreeze_Background_IfPossible, true);
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void ScrollBarH_Scroll(object sender, ScrollEventArgs e)
        {
            InvalidateNowIfNeeded(true, InH5.AnHh.KnQX("OqtjOqt5s4r7zyws"));
        }

        private void ScrollBarVSimple_Scroll(object sender, ScrollEventArgs e)
        {
            // User scrolling of either vertical bar switches IsAutoScroll off before the repaint
            // is requested.
            IsAutoScroll = false;
            InvalidateNowIfNeeded(true, InH5.AnHh.KnQX("{z57{z59{z59y{57{o8B"));
        }

        private void ScrollBarVAdvanced_Scroll(object sender, ScrollEventArgs e)
        {
            IsAutoScroll = false;
            InvalidateNowIfNeeded(true, InH5.AnHh.KnQX("6{8465{8365y965{55"));
        }

        /// <summary>
        /// Each overload is hidden with new and marked as an error, so a call through this type
        /// will not compile, while calls through a Control reference still reach the base method.
        /// </summary>
        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate()
        {
            throw new System.Exception(
                InH5.AnHh.KnQX("@LJjVjLjgEjW"));
        }

        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate(bool invalidateChildren)
        {
            throw new System.Exception(InH5.AnHh.KnQX("PHBHTHB@HJUHW"));
        }

        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate(System.Drawing.Region region)
        {
            throw new System.Exception(InH5.AnHh.KnQX("jzicWheOjzhPccWjigOeLLOc"));
        }

        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate(System.Drawing.Region region, bool invalidateChildren)
        {
            throw new System.Exception(InH5.AnHh.KnQX("0[uaWcLDuu[ec[a0Lz[aLL[a0"));
        }

        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate(System.Drawing.Rectangle rc)
        {
            throw new System.Exception(
                InH5.AnHh.KnQX("WyUueccWggA1c"));
        }

        [System.Obsolete("Use InvalidateNowIfNeeded.", true)]
        public new void Invalidate(System.Drawing.Rectangle rc, bool invalidateChildren)
        {
            throw new System.Exception(
                InH5.AnHh.KnQX("d}OoOdQikVOoOd"));
        }

        /// <summary>
        /// Invalidates the BetterListView if there were any external updates of the data object (for example if an item is deleted in the database)
        /// </summary>
        public void InvalidateNowIfNeeded(bool animateImmediately, string msg)
        {
            // Wj7l is the pending-repaint flag; a request with animateImmediately set marks the
            // control dirty.
            if (animateImmediately == true)
            {
                Wj7l = true;
            }

            // While Jj7k is false nothing is painted; the request is only recorded and runs on a
            // later call made when Jj7k is true.
            if (Jj7k == false)
            {
                Wj7l = true;
                return;
            }

            // If Jj7k is true but no repaint is pending and animateImmediately is false, the call
            // does nothing.
            if (Wj7l == true)
            {
                base.Invalidate(invalidateChildren: true);
                Wj7l = false;
            }
        }


        public void SetColumnSortOrdersUITHREADONLY(
            System.Collections.Generic.List<
                System.Collections.Generic.KeyValuePair<int, System.Windows.Forms.SortOrder>>
                columnSortOrders,
            bool isForcingSort = true)
        {
            try
            {
                if (Lj7F == null || Lj7F.In6G() == 0)
                {
                    throw new System.Exception("Columns are not initialized!");
                }

                // The previous sort columns are dropped before the new ones are checked, so an
                // empty list clears all sort columns and still sorts if forced.
                UjKA.Clear();

                foreach (System.Collections.Generic.KeyValuePair<int, System.Windows.Forms.SortOrder> data in columnSortOrders)
                {
                    // Entries are applied in order; when a key is out of range the exception stops
                    // the loop, and earlier entries stay applied. With duplicate keys, the key is
                    // added twice and the last SortOrder wins.
                    if (data.Key < 0 || data.Key >= Lj7F.In6G())
                    {
                        throw new System.Exception(
                            InH5.AnHh.KnQX("XLcaWGijLc_gLBoAm-hLhBAAcdbcAgiXLBmA5gSBmLhcBJjcVLhjJVf") +
                            o5T.t5X.e52(data.Key, null) +
                            InH5.AnHh.KnQX("VjiWdFg]BAB_BAjccb_BKBB"));
                    }
                    UjKA.Add(data.Key);
                    Lj7F[data.Key].SortOrder = data.Value;
                }

                if (isForcingSort)
                {
                    Ej7v.Sort_DONOTUSE(true);
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                try
                {
                    // The UjOb callback runs after a forced sort attempt even when validation or
                    // sorting threw, because it is called in the finally block.
                    if (UjOb != null && isForcingSort)
                    {
                        UjOb();
                    }
                }
                catch (System.Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }
        }

        private void AutoSizeColumn(int colindex, out bool wasColumnSizeChanged)
        {
            try
            {
                if (Pj7T == null /* horizontal scrollbar */ || Sj72 == null /* vertical scrollbar */ || bj7U == null /* advanced vertical scrollbar */)
                {
                    wasColumnSizeChanged = false;
                    return;
                }

                if (colindex < 0 || colindex > Lj7F.In6G() - 1)
                {
                    wasColumnSizeChanged = false;
                    return;
                }

                // The width starts at a floor of 10 pixels before the header and cell text can
                // raise it.
                int width = 10;

                // the header text gives the minimum width
                System.Drawing.Size size = GIle.oIlp.MeasureStringStatic(Lj7F[colindex].cn6s(), njKz, iy6.vyY.hyd(Lj7F[colindex].Xn67()), true);
                if (size.Width > width)
                {
                    width = size.Width;
                }

                // Only rows near the view are measured. With the simple bar, the range starts one
                // page before its value: Value 30 with FjK5 20 measures items 10 to 30. With the
                // advanced bar, it measures from its value onward.
                int firstItem = 0;
                if (((Control)Sj72).Visible)
                {
                    firstItem = Sj72.Value - FjK5;
                }
                else if (bj7U.Visible)
                {
                    firstItem = bj7U.Value;
                }
                if (firstItem < 0)
                {
                    firstItem = 0;
                }

                int lastItem = firstItem + FjK5;
                // With no items, lastItem becomes -1 and only the header is measured.
                if (lastItem > Ej7v.EnXQ() - 1)
                {
                    lastItem = Ej7v.EnXQ() - 1;
                }

                // finds the width of text for auto fit of the columns
                for (int i = firstItem; i <= lastItem; i++)
                {
                    // A missing item or null cell text is measured as an empty string, using that
                    // item's own font when it has one.
                    undU item = Ej7v[i];
                    string text = null;
                    if (item != null)
                    {
                        text = item.Rndp[colindex];
                    }
                    if (text == null)
                    {
                        text = "";
                    }

                    size = GIle.oIlp.MeasureStringStatic(text, Ej7v[i]?.Sndh(), iy6.vyY.hyd(Lj7F[colindex].Xn67()), true);
                    if (size.Width > width)
                    {
                        width = size.Width;
                    }
                }

                // Padding is added: 3 pixels here and another 3 when the width is stored; the
                // comparison uses the stored width.
                width += 3;

                // For example, a widest text of 80 pixels stores a width of 86, and
                // wasColumnSizeChanged is true only if the stored width differs.
                if (Lj7F[colindex].Width != width + 3)
                {
                    wasColumnSizeChanged = true;
                    Lj7F[colindex].Width = width + 3;
                }
                else
                {
                    wasColumnSizeChanged = false;
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                wasColumnSizeChanged = false;
            }
        }

        /// <summary>
        /// Returns the x position of the column, taking the horizontal scroll position into account.
        /// </summary>
        /// <param name="columnID"></param>
        /// <returns></returns>
        private int GetColumnOffset(int columnID)
        {
            int pixeldistancepastthis;
            try
            {
                if (Pj7T == null || Sj72 == null || bj7U == null)
                {
                    return 0;
                }

                // An index past the last column returns 0, and a negative index returns minus the
                // scroll offset because the loop stops at once.
                if (columnID >= Lj7F.In6G())
                {
                    return 0;
                }

                // The offset adds up the widths of all columns before columnID and starts at minus
                // the horizontal scroll. For example, with scroll 50 and widths 100 and 120,
                // column 2 starts at -50+220=170.
                int offset = -Pj7T.Value;
                int index = 0;
                while (true)
                {
                    if (index >= Lj7F.In6G())
                    {
                        // This throw cannot be reached for indexes that passed the count check
                        // above, since the loop stops at columnID first.
                        throw new System.Exception(InH5.AnHh.KnQX("B>I"));
                    }
                    if (index >= columnID)
                    {
                        break;
                    }
                    offset += Lj7F[index].Width;
                    index++;
                }
                pixeldistancepastthis = offset;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                pixeldistancepastthis = 0;
            }
            return pixeldistancepastthis;
        }
    }
}
