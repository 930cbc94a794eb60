/*
 * Handles column sorting, saved column widths, scroll callbacks, DPI rescaling and mouse tracking
 * for a custom-drawn list control. A header click updates the sort column list UjKA and each
 * column's SortOrder in Lj7F, re-sorts Ej7v, then fires UjOb. Column widths are stored per user in
 * the registry under "ListColumnWidth_" plus Xj7Q plus the column index. RestoreSavedColumnWidths
 * sets Xj7Q, and SaveColumnWidths writes only while Xj7Q is non-empty. Mouse movement either drags
 * a column border while Ij7Y marks a resize, or updates hover state and item tooltips.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using qMW;

namespace ojB9
{
public partial class TjB0<KjBA> : Control
{
/// <summary>
/// A plain click on the only sort column cycles Ascending, then Descending, then no sorting. A
/// shift-click adds a column as Ascending, or cycles a listed column through Ascending, Descending,
/// None and back while it stays in UjKA. A plain click on another column makes it the only sort
/// column, Ascending.
/// </summary>
private void SetColumnSortIndexUITHREADONLY(int columnIndex, bool isShiftDown)
{
    try {
        // If IjKg is false or no column was hit (-1), all sort columns are dropped and the list
        // repaints without re-sorting. The finally block still fires UjOb.
        if (!IjKg || columnIndex == -1)
        {
            UjKA.Clear();
            InvalidateNowIfNeeded(true, "ColumnSortIndexWasSet()");
        }
        else {
            if (UjKA.Count==0)
            {
                UjKA.Add(columnIndex);
                Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
            }
            else if (isShiftDown)
            {
                if (!UjKA.Contains(columnIndex))
                {
                    UjKA.Add(columnIndex);
                    Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                }
                else {
                    if (Lj7F[columnIndex].SortOrder==SortOrder.Ascending)
                    {
                        Lj7F[columnIndex].SortOrder=SortOrder.Descending;
                    }
                    else if (Lj7F[columnIndex].SortOrder!=SortOrder.None)
                    {
                        Lj7F[columnIndex].SortOrder=SortOrder.None;
                    }
                    else {
                        Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                    }
                }
            }
            else {
                // A plain click while several columns sort collapses the sort to this one column,
                // whatever column it is.
                if (UjKA.Count>1)
                {
                    UjKA.Clear();
                    UjKA.Add(columnIndex);
                    Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                }
                else if (UjKA[0]==columnIndex)
                {
                    if (Lj7F[columnIndex].SortOrder==SortOrder.Ascending)
                    {
                        Lj7F[columnIndex].SortOrder=SortOrder.Descending;
                    }
                    else if (Lj7F[columnIndex].SortOrder==SortOrder.None)
                    {
                        Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                    }
                    else {
                        // Third plain click: sorting is cleared, but the column's order is reset
                        // to Ascending so the next click starts the cycle again. Returning here
                        // skips the re-sort, though the finally block still runs.
                        UjKA.Clear();
                        Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                        InvalidateNowIfNeeded(true, "ColumnSortIndexWasSet()");
                        return;
                    }
                }
                else {
                    UjKA.Clear();
                    UjKA.Add(columnIndex);
                    Lj7F[columnIndex].SortOrder=SortOrder.Ascending;
                }
            }
            // Reached on every path that changed the sort, so the items are re-sorted by the new
            // UjKA and SortOrder values.
            Ej7v.Sort_DONOTUSE(true);
        }
    }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"Failed to set column sort index");}  finally {
        try {
            // Runs in finally, so the callback fires after every call, including the early return
            // and any logged exception.
            UjOb?.Invoke();
        }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"	__RunCallback_AfterChangedRecordSelection_IfChanged()_JK  Failed to run callback: onSelectionSetInUIUITHREADONLY");}
    }
}

public void RestoreSavedColumnWidths(string name, bool allowResizeColumnsToFitAutomaticallyIfNotSaved)
{
    try {
        Xj7Q=name;
        // Only the key for column 0 is probed. If it is missing and auto-fit is allowed, columns
        // are fitted instead of read.
        if (allowResizeColumnsToFitAutomaticallyIfNotSaved && (BFRegistry.CheckValueExists(BFRegistryHiveEnum.CurrentUser,BFRegistry.zI77(),"ListColumnWidth_"+Xj7Q+"_0")==BFRegistryExistsEnum.NotExists))
        {
            ResizeColumnsToFitAutomatically(fndY.AutomaticallyFillOtherColumnsIfAnyColumnIsMaxed,true);
        }
        else for (var i=0;i<Lj7F.In6G();i++)
        {
            int w = BFRegistry.JI7D(BFRegistryHiveEnum.CurrentUser,BFRegistry.zI77(),"ListColumnWidth_"+Xj7Q+"_"+i,0,false);
            // Missing entries read as the default 0, and small values are ignored, so a stored 3
            // leaves the column's current width unchanged.
            if (w > 5)
            {
                Lj7F[i].Width = w;
            }
        }
    }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"m");}
}

/// <summary>
/// Writes one string value per column. OnMouseMove calls this on every drag step, so the registry
/// follows the drag live.
/// </summary>
private void SaveColumnWidths()
{
    try {
        if (Xj7Q.Length>0)
        for (var i=0;i<Lj7F.In6G();i++)
        {
            BFRegistry.WriteValue(BFRegistryHiveEnum.CurrentUser, BFRegistry.zI77(), "ListColumnWidth_" + Xj7Q + "_" + i, Lj7F[i].Width.ToString(), Microsoft.Win32.RegistryValueKind.String);
        }
    }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"");}
}

/// <summary>
/// Both scrollbar handlers forward to the same TjOz callback, and any exception it throws is logged
/// here.
/// </summary>
private void ScrollBarVAdvanced_ScrolledPastBottom()
{
    try {
        TjOz?.Invoke();
    }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"_JK FAILED TO RUN CALLBACK: OnScrolledPastBottom");}
}

private void ScrollBarVSimple_ScrolledPastBottom()
{
    try {
        TjOz?.Invoke();
    }catch(Exception e){dITI.wITl.VITc("",e,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"_JK FAILED TO RUN CALLBACK: OnScrolledPastBottom");}
}

/// <summary>
/// Sets the thickness of the two vertical scrollbars (Sj72, bj7U) and the height of the horizontal
/// one (Pj7T) to IUE's result for 18 with BFMonitorScale. It then refits columns and repaints, and
/// returns NotFromBaseCall even if a step threw.
/// </summary>
public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
{
    try {
        if (Sj72!=null)
            ((Control)Sj72).Width=zIfU.BFData.YIBH().IUE(BFMonitorScale,18,true);
        if (bj7U!=null)
            bj7U.Width=zIfU.BFData.YIBH().IUE(BFMonitorScale,18,true);
        if (Pj7T!=null)
            ((Control)Pj7T).Height=zIfU.BFData.YIBH().IUE(BFMonitorScale,18,true);
        this.ResizeColumnsToFitAutomatically(AutoSizeColumnsMode,true);
        InvalidateNowIfNeeded(true,"Theme/Language changed in list");
    } catch (Exception e) {
        dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
    }
    return OverrideReturnValue.NotFromBaseCall;
}

protected override void OnSizeChanged(EventArgs e)
{
    try {
        base.OnSizeChanged(e);
        // Refits columns without filling, while OnResize below updates the scrollbars and
        // repaints.
        ResizeColumnsToFitAutomatically(fndY.DoNotFill,true);
    }catch(Exception e1){dITI.wITl.VITc("",e1,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"");}
}

protected override void OnResize(EventArgs e)
{
    try {
        base.OnResize(e);
        UpdateScrollBars();
        InvalidateNowIfNeeded(true,"Resize");
    }catch(Exception e1){dITI.wITl.VITc("",e1,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"");}
}

protected override void OnMouseMove(MouseEventArgs e)
{
    try {
        base.OnMouseMove(e);
        // Example of the drag width: the mouse at X 50 with Sj76.X at 45 gives 5, which is raised
        // to the 10-pixel minimum. Switching AutoSizeColumnsMode to DoNotFill keeps later refits
        // from undoing the manual width.
        if (Ij7Y==bndn.ColumnResizeBorder)
        {
            System.Windows.Forms.Cursor.Current=Cursors.SizeWE;
            var newWidth = e.X-Sj76.X;
            if (newWidth<=10)
                newWidth=10;
            if (aj7d<0 || aj7d>=Lj7F.In6G())
                return;
            AutoSizeColumnsMode=fndY.DoNotFill;
            Lj7F[aj7d].Width=newWidth;
            SaveColumnWidths();
            rjOo?.Invoke();
            return;
        }
        int curRow, curCol; bndn hitType;
        // A single hit test decides the cursor, the hovered column, the hovered item Vj7j and the
        // tooltip target.
        ListViewHitTest(ViU.ii2.xiS(e.Location),out curRow,out curCol,out hitType);
        if (hitType==bndn.ColumnResizeBorder)
        {
            System.Windows.Forms.Cursor.Current=Cursors.SizeWE;
            return;
        }
        System.Windows.Forms.Cursor.Current=Cursors.Arrow;
        if (hitType==bndn.ColumnHeader)
            ColumnHover=Lj7F[curCol];
        else ColumnHover=null;
        if (hitType==bndn.Item && curRow>=0)
        {
            Vj7j=Ej7v[curRow];
            InvalidateNowIfNeeded(true,"Mouse over item");
        } else {
            Vj7j=null;
            InvalidateNowIfNeeded(true,"Mouse move");
        }
        // Tooltips need tooltips enabled and all three scrollbars present, because their position
        // depends on the scroll values.
        if (!ShowItemToolTips || ToolTip==null)
            return;
        if (Pj7T==null || Sj72==null || bj7U==null)
            return;
        if (hitType==bndn.Item)
        {
            Dj7r=curRow;
            dj7H=curCol;
            if (Dj7r<0 || dj7H<0)
                return;
            var t = Ej7v[Dj7r]?.GetItemText(dj7H);
            if (t==null)
                t = "";
            var scrollValue = 0;
            if (((Control)Sj72).Visible)
                scrollValue=Sj72.Value;
            else if (bj7U.Visible)
                scrollValue=bj7U.Value;
            // The tip is anchored at the cell's top-left corner. For example, with ItemHeight 20,
            // row 7, vertical scroll 5 and NjKB 24, Y is 140-100+24+1=65, and X is the column's
            // left edge minus the horizontal scroll plus 1.
            var r = new Rectangle(Lj7F.in6V(dj7H)-Pj7T.Value+1,ItemHeight*Dj7r-scrollValue*ItemHeight+NjKB+1,1,ItemHeight+1);
            if (r.X<0)
                r.X=0;
            ToolTip.OnMouseEnter(RectangleToScreen(r),
                BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_TopLeftOrBottomLeft,0,750,
                0, false, true, true, t.TruncateLongEnd(400), "");
        } else if (Dj7r!=-1 || dj7H!=-1) {
            // The -1 sentinels make this hide the tooltip only once after the pointer leaves an
            // item, not on every later move.
            ToolTip.OnMouseLeave("BFListView_OnMouseMove",false);
            Dj7r=-1;
            dj7H=-1;
        }
    }catch(Exception e1){dITI.wITl.VITc("",e1,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"cursor");}
}

/// <summary>
/// Clears hover and tooltip state so no item stays highlighted after the pointer leaves the
/// control.
/// </summary>
protected override void OnMouseLeave(EventArgs e)
{
    try {
        base.OnMouseLeave(e);
        if (ToolTip!=null)
            ToolTip.OnMouseLeave("",false);
        Dj7r=-1;
        dj7H=-1;
        Vj7j=null;
        InvalidateNowIfNeeded(true,"mouse leave");
    }catch(Exception e1){dITI.wITl.VITc("",e1,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,"");}
}
}
}
