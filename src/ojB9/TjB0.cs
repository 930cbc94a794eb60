/*
 * Scrolling, filtering, automatic column sizing and clipboard copy for a list-style control.
 * FilterUITHREADONLY reapplies the filter through Ej7v, redraws, refreshes the scroll bars,
 * optionally scrolls to the selected row, and then resizes columns. Column sizing is split in two:
 * a static worker recomputes every column width to fill the control's usable width, and an
 * instance wrapper saves the widths, redraws and refreshes the scroll bars only when something
 * changed. Scrolling works on two scroll bars, Sj72 and bj7U, and Sj72 takes priority when it is
 * visible. Errors are caught in each public method, passed to wITl.VITc, and turned into a no-op
 * or a false result.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using aInO;
using dITI;
using EVDADOR;
using GIle;
using iy6;
using Jjni;
using Ljn1;
using sIkz;
using SLi;
using TIn5;
using Ujnm;
using VjnZ;
using zIfU;

// ReSharper disable ForCanBeConvertedToForeach
// ReSharper disable NotAccessedField.Local
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedMember.Global
// ReSharper disable ArrangeThisQualifier
// ReSharper disable UseNullPropagation
// ReSharper disable ConvertIfStatementToNullCoalescingExpression
// ReSharper disable InconsistentNaming
// ReSharper disable ListMustBeReadThroughEnumeratorInUsingBlock
// ReSharper disable CoVariantArrayConversion
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable RedundantReferenceConversion
// ReSharper disable RedundantExplicitArrayCreation
// ReSharper disable UseIndexFromEndExpression
// ReSharper disable UseRangeOperator


namespace ojB9
{
    public partial class TjB0<KjBA> : Control, fInh, wInK, mjn3, tjny, YjnM, Yjnk
    {
        /// <summary>
        /// Moves one scroll bar to its end. Sj72 is used when visible; bj7U is checked only when
        /// Sj72 is hidden. With forceBottom false, the move happens only while IsAutoScroll is on
        /// and Ej7v.EnXQ() reports at least one row. If Pj7T, Sj72 or bj7U is null, the method
        /// returns without doing anything.
        /// </summary>
        public void ScrollToBottom(bool forceBottom)
        {
            try
            {
                if (Pj7T == null)
                {
                    return;
                }
                if (Sj72 == null)
                {
                    return;
                }
                if (bj7U == null)
                {
                    return;
                }

                // Called before any Visible, Maximum or KnXy read below, so those reads see the
                // state after this update.
                UpdateScrollBars();

                if (Sj72.Visible)
                {
                    if (forceBottom)
                    {
                        Sj72.Value = Sj72.Maximum;
                    }
                    else
                    {
                        if (IsAutoScroll)
                        {
                            if (Ej7v.EnXQ() > 0)
                            {
                                // Assigns only when the value differs, so an already-bottomed bar
                                // is not set again.
                                if (Sj72.Value != Sj72.Maximum)
                                {
                                    Sj72.Value = Sj72.Maximum;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (bj7U.Visible)
                    {
                        if (forceBottom)
                        {
                            bj7U.Value = bj7U.KnXy;
                        }
                        else
                        {
                            if (IsAutoScroll)
                            {
                                if (Ej7v.EnXQ() > 0)
                                {
                                    if (bj7U.Value != bj7U.KnXy)
                                    {
                                        bj7U.Value = bj7U.KnXy;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Exceptions are reported but not rethrown, so callers get no sign that the scroll
                // failed.
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// A negative index falls back to a non-forced ScrollToBottom, so the view moves only when
        /// auto-scroll is on. Otherwise both bars are offset so the row sits about half of FjK5
        /// below the top. For example, index 50 with FjK5 = 20 sets both values to 40.
        /// </summary>
        public void ScrollToItemIndex(int index)
        {
            try
            {
                if (Pj7T == null)
                {
                    return;
                }
                if (Sj72 == null)
                {
                    return;
                }
                if (bj7U == null)
                {
                    return;
                }

                UpdateScrollBars();

                if (index < 0)
                {
                    ScrollToBottom(false);
                }
                else
                {
                    // Turning auto-scroll off stops later non-forced ScrollToBottom calls from
                    // pulling the view back to the end after an explicit jump.
                    IsAutoScroll = false;
                    // Both bars receive the same computed value. This is the same FjK5 row span
                    // the column sizing uses for its visible-row range.
                    Sj72.Value = index - FjK5 / 2;
                    bj7U.Value = index - FjK5 / 2;
                }
            }
            catch (Exception error)
            {
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Reapplies the current filter without touching the query. It compares the first column
        /// and scrolls to the selected row.
        /// </summary>
        public bool FilterUITHREADONLY(string reason)
        {
            return FilterUITHREADONLY(false, "", false, false, true, true, reason);
        }

        /// <summary>
        /// Replaces the query text and options, then refilters with the same first-column
        /// comparison and scrolling as the other overload.
        /// </summary>
        public bool FilterUITHREADONLY(string query, bool isQueryRegExPattern, bool isCaseSensitive, string reason)
        {
            return FilterUITHREADONLY(true, query, isQueryRegExPattern, isCaseSensitive, true, true, reason);
        }

        public bool FilterUITHREADONLY(bool updateTextQuery, string query, bool isQueryRegExPattern, bool isCaseSensitive, bool isComparingFirstColumn, bool isScrollingToSelectedIndex, string reason)
        {
            try
            {
                // The caller's reason is appended to the logged message, so each refilter can be
                // traced to its trigger.
                wITl.VITc(Nib8.AFWp() + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                if (updateTextQuery)
                {
                    // The existing sj7I is reused through UpdateQuery. A new UIkb in PlainText
                    // mode is built only on the first call that carries a query.
                    if (sj7I != null)
                    {
                        sj7I.UpdateQuery(query, isQueryRegExPattern, isCaseSensitive);
                    }
                    else
                    {
                        sj7I = new UIkb(BFData.xIsT(), query, isQueryRegExPattern, isCaseSensitive, UIkb.JnEF.PlainText);
                    }
                }

                // ejKp is false only while Ej7v.dnXT runs and is set back to true right after it.
                ejKp = false;
                Ej7v.dnXT(isComparingFirstColumn);
                ejKp = true;

                // The order is redraw, then scroll-bar update, then scroll. The scroll step reads
                // the bars updated here.
                InvalidateNowIfNeeded(true, Nib8.AFWp());

                UpdateScrollBars();

                if (isScrollingToSelectedIndex)
                {
                    // Ej7v.snX6() supplies the row to scroll to. A negative value sends
                    // ScrollToItemIndex into its ScrollToBottom fallback.
                    ScrollToItemIndex(Ej7v.snX6());
                }

                // EnUseControlProperty defers to the control's AutoSizeColumnsMode. Passing true
                // limits text measurement to the rows currently in view.
                ResizeColumnsToFitAutomatically(fndY.EnUseControlProperty, true);

                return true;
            }
            catch (Exception error)
            {
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                return false;
            }
        }

        /// <summary>
        /// Runs the static sizing pass with the font scale for the monitor this control is on. It
        /// saves widths, redraws and refreshes the scroll bars only when the pass succeeds and
        /// reports a change.
        /// </summary>
        public void ResizeColumnsToFitAutomatically(fndY forceAutoSizeMode, bool onlySizeUsingVisibleRows)
        {
            try
            {
                if (!ResizeColumnsToFitAutomatically(BFData.YIBH().GetFontScaleMonitor(BFData.xIsT(), this, Nib8.AFWp()), this, forceAutoSizeMode, onlySizeUsingVisibleRows, out bool wereAnyColumnSizesChanged))
                {
                    return;
                }

                if (!wereAnyColumnSizesChanged)
                {
                    return;
                }

                SaveColumnWidths();

                InvalidateNowIfNeeded(false, Nib8.AFWp());

                UpdateScrollBars();
            }
            catch (Exception error)
            {
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Returns false when sizing is not done: no resolved mode, no columns, or an exception. In
        /// PhysicalNumberOfColumns mode, each column is sized on its own with AutoSizeColumn. In
        /// any other mode, four passes run: fit each column to its content, enforce a minimum width
        /// per column, spread leftover space, and finally adjust the last column so the widths sum
        /// exactly to the target.
        /// </summary>
        private static bool ResizeColumnsToFitAutomatically(hIgO.fIgK monitorScale, TjB0<KjBA> lv, fndY forceAutoSizeMode, bool onlySizeUsingVisibleRows, out bool wereAnyColumnSizesChanged)
        {
            try
            {
                // An explicit mode wins. EnUseControlProperty is replaced by the control's own
                // setting, and if that is also EnUseControlProperty, nothing is sized.
                if (forceAutoSizeMode == fndY.EnUseControlProperty)
                {
                    forceAutoSizeMode = lv.AutoSizeColumnsMode;
                }
                if (forceAutoSizeMode == fndY.EnUseControlProperty)
                {
                    wereAnyColumnSizesChanged = false;
                    return false;
                }

                if (lv.Lj7F.In6G() == 0)
                {
                    wereAnyColumnSizesChanged = false;
                    return false;
                }

                // This mode sizes each column independently and does no fitting to the control
                // width.
                if (forceAutoSizeMode == fndY.PhysicalNumberOfColumns)
                {
                    wITl.VITc(Cji8.CDWp(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                    wereAnyColumnSizesChanged = false;
                    for (int i = 0; i < lv.Lj7F.In6G(); i++)
                    {
                        lv.AutoSizeColumn(i, out bool isChanged);
                        if (isChanged)
                        {
                            wereAnyColumnSizesChanged = true;
                        }
                    }
                    return true;
                }

                // Target total width is CjKJ minus twice UjKO. For example, 800 and 2 give 796.
                int totalTableWidthPX = lv.CjKJ - lv.UjKO * 2;

                wereAnyColumnSizesChanged = false;

                for (int i = 0; i < lv.Lj7F.In6G(); i++)
                {
                    // Pass 1 starts each column at the width of its header text in the njKz font,
                    // so content can widen a column but never shrink it below its header.
                    int minimumColumnWidthPX = MeasureTextWidth(lv, lv.njKz, lv.Lj7F[i].cn6s(), lv.Lj7F[i]);

                    int visibleRowFirstIndex = 0;
                    int visibleRowLastIndexPlusOne = lv.Ej7v.EnXQ();
                    if (onlySizeUsingVisibleRows)
                    {
                        // The first visible row comes from a hit test just below NjKB at x = 5.
                        // The range starts one row earlier and spans FjK5 + 1 rows, clamped to the
                        // row count. For example, hit row 10 with FjK5 = 20 measures rows 9
                        // through 29.
                        lv.ListViewHitTest(new BFPoint(5, (lv.NjKB + 1)), out int hitTestRow, out _, out _);
                        visibleRowFirstIndex = hitTestRow - 1;
                        if (visibleRowFirstIndex < 0)
                        {
                            visibleRowFirstIndex = 0;
                        }
                        visibleRowLastIndexPlusOne = visibleRowFirstIndex + lv.FjK5 + 1;
                        if (visibleRowLastIndexPlusOne > lv.Ej7v.EnXQ())
                        {
                            visibleRowLastIndexPlusOne = lv.Ej7v.EnXQ();
                        }
                    }

                    for (int z = visibleRowFirstIndex; z < visibleRowLastIndexPlusOne; z++)
                    {
                        // A null row or a missing cell is measured as an empty string. A null row
                        // also passes a null font.
                        int w = MeasureTextWidth(lv, lv.Ej7v[z]?.Sndh(), lv.Ej7v[z]?.Rndp[i] ?? "", lv.Lj7F[i]);
                        if (w > minimumColumnWidthPX)
                        {
                            minimumColumnWidthPX = w;
                        }
                    }

                    // The column is set to its widest measured text even when that is narrower
                    // than its current width.
                    if (lv.Lj7F[i].Width != minimumColumnWidthPX)
                    {
                        wITl.VITc(o5T.t5X.e52(i, null) + " " + Cji8.CDWp() + " Org:" + o5T.t5X.e52(lv.Lj7F[i].Width, null) + " W:" + o5T.t5X.e52(minimumColumnWidthPX, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                        wereAnyColumnSizesChanged = true;
                        lv.Lj7F[i].Width = minimumColumnWidthPX;
                    }

                    // If the running total reaches or passes the target, the current column
                    // absorbs the whole excess. For example, a total of 900 against 796 shrinks a
                    // 150 px column to 46. If the result would drop below 1, the column gets 1 and
                    // the widest column gives up 1 px instead.
                    int currentTotalTableWidthPX = GetTotalColumnsWidth(lv);
                    if (currentTotalTableWidthPX >= totalTableWidthPX)
                    {
                        int newWidth = lv.Lj7F[i].Width - (currentTotalTableWidthPX - totalTableWidthPX);
                        if (newWidth < 1)
                        {
                            newWidth = 1;
                            Tn6L biggestColumn = GetWidestColumn(lv);
                            if (biggestColumn != null)
                            {
                                biggestColumn.Width -= 1;
                                wereAnyColumnSizesChanged = true;
                            }
                        }

                        if (lv.Lj7F[i].Width != newWidth)
                        {
                            wITl.VITc(o5T.t5X.e52(i, null) + @" P2 " + Cji8.CDWp() + " Org:" + o5T.t5X.e52(lv.Lj7F[i].Width, null) + " W:" + o5T.t5X.e52(newWidth, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                            lv.Lj7F[i].Width = newWidth;
                            wereAnyColumnSizesChanged = true;
                        }
                    }
                }

                // Pass 2 sets each column's floor to its header width or to IUE's result for 32 at
                // this monitor scale, whichever is larger. Any shortfall is taken from the widest
                // column and given to this one, so the total stays the same. For example, a 20 px
                // column with a 40 px floor takes 20 px from the widest column.
                for (int i = 0; i < lv.Lj7F.In6G(); i++)
                {
                    int minimumColumnWidthPX = MeasureTextWidth(lv, lv.njKz, lv.Lj7F[i].cn6s(), lv.Lj7F[i]);

                    if (minimumColumnWidthPX < BFData.YIBH().IUE(monitorScale, 32, true))
                    {
                        minimumColumnWidthPX = BFData.YIBH().IUE(monitorScale, 32, true);
                    }

                    if (lv.Lj7F[i].Width < minimumColumnWidthPX)
                    {
                        Tn6L biggestColumn = GetWidestColumn(lv);
                        if (biggestColumn != null)
                        {
                            int dec = minimumColumnWidthPX - lv.Lj7F[i].Width;
                            if (dec != 0)
                            {
                                wITl.VITc(o5T.t5X.e52(biggestColumn.en6i, null) + @" P3 dec-by:" + o5T.t5X.e52(biggestColumn.Width, null) + " dec-by:" + o5T.t5X.e52(dec, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                                biggestColumn.Width -= dec;

                                wITl.VITc(o5T.t5X.e52(lv.Lj7F[i].en6i, null) + @" P4 cur-width:" + o5T.t5X.e52(lv.Lj7F[i].Width, null) + " inc-by:" + o5T.t5X.e52(dec, null) + @" V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                                lv.Lj7F[i].Width += dec;
                                wereAnyColumnSizesChanged = true;
                            }
                        }
                    }
                }

                // Pass 3 shares the free space, holding back 1 px. Each column gets the per-column
                // share minus IUE's result for 10, with a minimum of 1, and is capped by what
                // remains. For example, a 196 px gap over 4 columns with IUE returning 10 leaves
                // 195: each column gets 38, and 43 px remain.
                int currentUsedWidthPX = GetTotalColumnsWidth(lv);
                if (currentUsedWidthPX < totalTableWidthPX)
                {
                    int remainingPX = totalTableWidthPX - currentUsedWidthPX - 1;
                    int more = remainingPX / lv.Lj7F.In6G() - BFData.YIBH().IUE(monitorScale, 10, true);
                    if (more < 1)
                    {
                        more = 1;
                    }

                    for (int i = 0; i < lv.Lj7F.In6G(); i++)
                    {
                        int addPX = more;
                        if (addPX > remainingPX)
                        {
                            addPX = remainingPX;
                        }

                        if (addPX != 0)
                        {
                            wITl.VITc(o5T.t5X.e52(lv.Lj7F[i].en6i, null) + @" P5 org-width:" + o5T.t5X.e52(lv.Lj7F[i].Width, null) + " addPX:" + o5T.t5X.e52(remainingPX, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                            wereAnyColumnSizesChanged = true;
                            lv.Lj7F[i].Width += addPX;
                            remainingPX -= addPX;
                        }
                    }
                }

                // Pass 4 closes any remaining gap or removes any overshoot on the last column
                // only. This brings the sum of widths to totalTableWidthPX.
                currentUsedWidthPX = GetTotalColumnsWidth(lv);
                if (currentUsedWidthPX < totalTableWidthPX)
                {
                    int addPX = totalTableWidthPX - currentUsedWidthPX;

                    if (addPX != 0)
                    {
                        wITl.VITc(lv.Lj7F.In6G() - 1 + @" P6 org-width:" + o5T.t5X.e52(lv.Lj7F[lv.Lj7F.In6G() - 1].Width, null) + " addPX:" + o5T.t5X.e52(addPX, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                        wereAnyColumnSizesChanged = true;
                        lv.Lj7F[lv.Lj7F.In6G() - 1].Width += addPX;
                    }
                }
                else
                {
                    int extraPX = currentUsedWidthPX - totalTableWidthPX;

                    if (extraPX != 0)
                    {
                        wITl.VITc(lv.Lj7F.In6G() - 1 + @" P7 org-width:" + o5T.t5X.e52(lv.Lj7F[lv.Lj7F.In6G() - 1].Width, null) + " extraPX:" + o5T.t5X.e52(extraPX, null) + " V:" + o5T.t5X.e52(totalTableWidthPX, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                        wereAnyColumnSizesChanged = true;
                        lv.Lj7F[lv.Lj7F.In6G() - 1].Width -= extraPX;
                    }
                }

                for (int i = 0; i < lv.Lj7F.In6G(); i++)
                {
                    lv.Lj7F[i].Width = lv.Lj7F[i].Width;
                }

                return true;
            }
            catch (Exception error)
            {
                // On an exception, no change is reported, so the wrapper skips saving and
                // redrawing.
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                wereAnyColumnSizesChanged = false;
                return false;
            }
        }

        /// <summary>
        /// Sums all column widths. The result is 0 when there are no columns.
        /// </summary>
        private static int GetTotalColumnsWidth(TjB0<KjBA> table)
        {
            int sum = 0;

            for (int i = 0; i < table.Lj7F.In6G(); i++)
            {
                sum += table.Lj7F[i].Width;
            }

            return sum;
        }

        /// <summary>
        /// Returns null when there are no columns. Because the comparison uses &gt;=, the last of
        /// equally wide columns wins. For example, widths 100, 150, 150 return the third column.
        /// </summary>
        private static Tn6L GetWidestColumn(TjB0<KjBA> table)
        {
            if (table.Lj7F.In6G() == 0)
            {
                return null;
            }

            Tn6L biggest = table.Lj7F[0];

            for (int i = 0; i < table.Lj7F.In6G(); i++)
            {
                if (table.Lj7F[i].Width >= biggest.Width)
                {
                    biggest = table.Lj7F[i];
                }
            }

            return biggest;
        }

        /// <summary>
        /// Measures the text's width in the given font, passing the column's Xn67() value through
        /// vyY.hyd to the measurement call.
        /// </summary>
        private static int MeasureTextWidth(TjB0<KjBA> table, Font font, string text, Tn6L column)
        {
            return oIlp.MeasureStringStatic(text, font, vyY.hyd(column.Xn67()), true).Width;
        }

        /// <summary>
        /// Builds one line per selected row, in Ej7v.knXv order. zndK() is used when the first
        /// column is included and Mnd7() otherwise. Returns false without touching the clipboard
        /// when no row is selected.
        /// </summary>
        public bool CopySelectedRowsToClipboardUITHREADONLY(bool includeFirstColumnText)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (undU row in Ej7v.knXv)
                {
                    if (row.IsSelected)
                    {
                        if (includeFirstColumnText)
                        {
                            sb.AppendLine(row.zndK());
                        }
                        else
                        {
                            sb.AppendLine(row.Mnd7());
                        }
                    }
                }

                if (sb.Length == 0)
                {
                    return false;
                }

                // The owning form's window handle is needed for the clipboard call. Without a
                // form, the method throws, the catch reports the error, and the result is false.
                Form frm = FindForm();
                if (frm == null)
                {
                    throw new Exception(Nib8.AFWp());
                }

                return IL3.SetClipboardText(frm.Handle, true, StringBuilderExtensions.MZe(sb));
            }
            catch (Exception error)
            {
                wITl.VITc(Cji8.CDWp(), error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                return false;
            }
        }

        /// <summary>
        /// Runs the full hit test but keeps only the bndn result, discarding the two integer
        /// outputs.
        /// </summary>
        public TjB0<KjBA>.bndn ListViewHitTest(ElvoRio.BFPoint position)
        {
            bndn a;
            int q, w;
            ListViewHitTest(position, out q, out w, out a);
            return a;
        }
    }
}
