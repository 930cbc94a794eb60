/*
 * Adds scrolling, item moving and selection, automatic column sizing and click-to-open behaviour
 * to a ListView subclass. The scroll methods read the vertical SCROLLINFO through GetScrollInfo,
 * turn the target into a relative pixel delta and send it with LVM_SCROLL, running that
 * read-and-scroll step twice. Column sizing measures header and subitem text, fits the widths to
 * the client width, applies them, and runs once more if vertical scroll bar visibility changed as
 * a result. The public and overriding methods catch their exceptions and log them through
 * dITI.wITl.VITc instead of throwing.
 */
using System.Runtime.InteropServices;
using ElvoRio.Forms.Messages;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeEnums;
using WindowsMessage = sIbB.CIbs.WindowsMessage;

namespace Gj7P;

public partial class ej7o<Pj7G> : ListView
{
	#region - Public methods -

	/// <summary>
	/// Scrolls by nMax - nPos, so with nMax 500 and nPos 100 the first pass sends a delta of 400.
	/// The second pass re-reads the position and sends whatever difference is left.
	/// </summary>
	public void ScrollToBottom()
	{
		try
		{
			for (int attemptIndex = 0; attemptIndex < 2; attemptIndex++)
			{
				SCROLLINFO si = new SCROLLINFO();
				// GetScrollInfo needs cbSize set to the structure size before the call.
				si.cbSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(si);
				si.fMask = (SCROLLINFOMask.SIF_RANGE | SCROLLINFOMask.SIF_POS);
				if (!GetScrollInfo(this.Handle, GetScrollInfoBar.SB_VERT, ref si))
					throw new Exception(BFStrings.Exception_OSRefusedValidParameters);

				int offset = si.nMax - si.nPos;
				HI46.iI4Y.SendMessage(false, this.Handle, WindowsMessage.LVM_SCROLL, 0, offset);
			}
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}
	/// <summary>
	/// A null item does nothing; otherwise this defers to the index overload with the item's Index.
	/// </summary>
	public void ScrollToItem(AnT0? item, ScrollToItemModeEnum mode)
	{
		try
		{ if (item == null) return; ScrollToItem(item.Index, mode); }
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}
	public void ScrollToItem(int itemIndex, ScrollToItemModeEnum mode)
	{
		try
		{
			// Returning on an empty list keeps the clamp below from producing Qjhc - 1 = -1.
			if (this.Qjhc == 0) return;

			// The index is clamped rather than rejected, so 12 with Qjhc 10 becomes 9.
			if (itemIndex < 0) itemIndex = 0;
			if (itemIndex >= this.Qjhc) itemIndex = this.Qjhc - 1;

			if (this.TopItem == null) return;

			int headerHeight = 0;
			// The header height is taken from the header window's rectangle so centring uses only
			// the rows area below it; if the header or its rectangle is unavailable it stays 0.
			IntPtr headerHandle = HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETHEADER, 0, 0);
			if (headerHandle != IntPtr.Zero && GetWindowRect(headerHandle, out Rectangle headerRect))
				headerHeight = headerRect.Height;

			for (int attemptIndex = 0; attemptIndex < 2; attemptIndex++)
			{
				SCROLLINFO si = new SCROLLINFO();
				si.cbSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(si);

				// Get the actual y offset so we can add and subtract to/from it in the loop
				si.fMask = (SCROLLINFOMask.SIF_POS);
				if (!GetScrollInfo(this.Handle, GetScrollInfoBar.SB_VERT, ref si))
					throw new Exception(BFStrings.Exception_OSRefusedValidParameters);
				Rectangle itemRect = GetItemRect(itemIndex);

				int offset;
				if (mode == ScrollToItemModeEnum.toCenter)
				{
					// Moves the item's centre to the centre of the area under the header: with Y
					// 400, header 20, client height 220 and item height 16 this gives 400 - 20 -
					// 100 + 8 = 288.
					offset = itemRect.Y - headerHeight - ((ClientSize.Height - headerHeight) / 2) + (itemRect.Height / 2);
					// Stops the scroll at position 0: with nPos 50 and offset -80, offset becomes
					// -80 - (-30) = -50.
					if (si.nPos + offset < 0)
						offset -= si.nPos + offset;
				}
				else throw new Exception(BFStrings.Exception_InvalidParameter + ": " + mode.ToString());

				// Item rectangles are relative to the client area, so the second pass recomputes
				// from the scrolled layout and sends only the remaining correction. Any mode other
				// than toCenter throws and ends up logged.
				HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_SCROLL, 0, offset);
			}
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}

	/// <summary>
	/// Returns the vertical scroll position; failure also returns 0, which cannot be told apart
	/// from the top.
	/// </summary>
	public int GetScrollOffset()
	{
		try
		{
			SCROLLINFO si = new SCROLLINFO();
			si.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(si);

			si.fMask = SCROLLINFOMask.SIF_POS;
			if (!GetScrollInfo(this.Handle, GetScrollInfoBar.SB_VERT, ref si))
				throw new Exception(BFStrings.Exception_OSRefusedValidParameters);

			return si.nPos;
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
		return 0;
	}
	/// <summary>
	/// Takes an absolute position, clamps it to nMin..nMax and converts it to a delta: target 300
	/// with nPos 120 sends 180.
	/// </summary>
	public void SetScrollOffset(int scrollOffsetY)
	{
		try
		{
			for (int attemptIndex = 0; attemptIndex < 2; attemptIndex++)
			{
				SCROLLINFO si = new SCROLLINFO();
				si.cbSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(si);
				si.fMask = (SCROLLINFOMask.SIF_RANGE | SCROLLINFOMask.SIF_POS);
				if (!GetScrollInfo(this.Handle, GetScrollInfoBar.SB_VERT, ref si))
					throw new Exception(BFStrings.Exception_OSRefusedValidParameters);

				if (scrollOffsetY < si.nMin) scrollOffsetY = si.nMin;
				if (scrollOffsetY > si.nMax) scrollOffsetY = si.nMax;

				int offset = scrollOffsetY - si.nPos;
				HI46.iI4Y.SendMessage(false, this.Handle, WindowsMessage.LVM_SCROLL, 0, offset);
			}
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}

	/// <summary>
	/// The item is checked against Qjhc, removed, optionally moved to another group, then inserted
	/// at indexNew.
	/// </summary>
	public void MoveItemToIndex(AnT0? item, int indexNew, ListViewGroup? group)
	{
		try
		{
			// Checked against the count while the item is still in the list, so the last valid
			// index is Qjhc - 1.
			if (indexNew < 0 || indexNew >= this.Qjhc) throw new Exception(BFStrings.Exception_InvalidParameter + ": " + indexNew);

			// Detaching rjhx before Remove/Insert keeps that comparer from re-sorting the list,
			// which would override the chosen index.
			if (this.ListViewItemSorter == rjhx) this.ListViewItemSorter = null;
			this.Items.Remove(item);
			if (group != null)
				item.Group = group;
			this.Items.Insert(indexNew, item);
			// rjhx is put back only when a group was given and no other sorter or Sorting order is
			// active.
			if (group != null && this.ListViewItemSorter == null && this.Sorting == SortOrder.None)
				this.ListViewItemSorter = rjhx;
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}

	/// <summary>
	/// Both wrappers allow one extra sizing pass.
	/// </summary>
	internal void ResizeColumnsToFitAutomaticallyDONOTUSE()
	{ ej7o<Pj7G>.ResizeColumnsToFitAutomaticallyDONOTUSE(this, false, true); }
	internal void ResizeColumnsToFitAutomaticallyDONOTUSE(bool forceVerticalScrollBarGap)
	{ ej7o<Pj7G>.ResizeColumnsToFitAutomaticallyDONOTUSE(this, forceVerticalScrollBarGap, true); }
	/// <summary>
	/// Computes a width for each column, fits their sum to the available width, applies the widths,
	/// then may recurse once with allowSecondSizing false.
	/// </summary>
	private static void ResizeColumnsToFitAutomaticallyDONOTUSE(ej7o<Pj7G> lv, bool forceVerticalScrollBarGap, bool allowSecondSizing)
	{
		try
		{
			if (lv.Columns.Count == 0) return;

			hIgO.fIgK? fontMonitor = lv.BFMonitorScale;
			// When BFMonitorScale is null a font scale monitor is looked up instead, for use in
			// the padding calculation.
			if (fontMonitor == null) fontMonitor = zIfU.BFData.YIBH().GetFontScaleMonitor(zIfU.BFData.xIsT(), lv, nameof(ResizeColumnsToFitAutomaticallyDONOTUSE));

			List<BFResizeObj> resizeObjList = new List<BFResizeObj>();
			foreach (var colHeader in lv.Columns.Cast<ColumnHeader>())
				if (colHeader != null)
					resizeObjList.Add(new BFResizeObj(colHeader.Text));

			// Scroll bar visibility is recorded before resizing so the end of the method can
			// detect that the new widths changed it.
			bool hadsv = lv.VerticalScrollBarVisible;
			bool hasImageScaledColumn = false;
			// If any item has an image, column 0 gets extra padding and content width.
			foreach (var item in lv.bjhE)
				if (item.HasImage) { hasImageScaledColumn = true; break; }

			int widthTotal;
			// With forceVerticalScrollBarGap and no scroll bar yet, the scroll bar width is
			// reserved now.
			if (forceVerticalScrollBarGap && !hadsv)
				widthTotal = lv.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
			else
				widthTotal = lv.ClientSize.Width;

			// A single column simply gets the whole available width.
			if (resizeObjList.Count == 1) // if only 1 column, set it to be as wide as listview control (approximate anyway), but shrink if vertical scrollbar needed later
			{
				resizeObjList[0].WidthMinimumPureBeforeScaling = widthTotal;
				resizeObjList[0].WidthInnerContentIgnoringPadding = widthTotal;
				resizeObjList[0].WidthCurrent = widthTotal;
			}
			else
			{
				for (int columnIndex = 0; columnIndex < resizeObjList.Count; columnIndex++)
				{
					// Padding starts at 32, plus 24 each for checkboxes and images in column 0,
					// and is passed through IUE with the font monitor to give the minimum width.
					int paddingOffset = 32;
					if (lv.CheckBoxes && columnIndex == 0)	{ paddingOffset += 24; }
					if (hasImageScaledColumn && columnIndex == 0)	{ paddingOffset += 24; }

					resizeObjList[columnIndex].WidthMinimumPureBeforeScaling = zIfU.BFData.YIBH().IUE(fontMonitor, paddingOffset, true);
					resizeObjList[columnIndex].WidthInnerContentIgnoringPadding = ej7o<Pj7G>.MeasureLabelTextAsWidth(lv, resizeObjList[columnIndex].TitleTextLabel);

					// Content width is the widest of the header text and each item's text in this
					// column; items with fewer subitems are skipped.
					foreach (var lvi in lv.bjhE)
						if (columnIndex < lvi.GetSubItemCount())
						{
							int textMeasure = MeasureLabelTextAsWidth(lv, lvi.DnTB(columnIndex).Text);
							if (textMeasure > resizeObjList[columnIndex].WidthInnerContentIgnoringPadding)
								resizeObjList[columnIndex].WidthInnerContentIgnoringPadding = textMeasure;
						}

					if (lv.CheckBoxes && columnIndex == 0) { resizeObjList[columnIndex].WidthInnerContentIgnoringPadding += 16; } // take into account checkbox pixels
					if (hasImageScaledColumn && columnIndex == 0) { resizeObjList[columnIndex].WidthInnerContentIgnoringPadding += 16; } // take into account image pixels

					// Starts from the content width and raises it to the minimum if smaller.
					resizeObjList[columnIndex].WidthCurrent = resizeObjList[columnIndex].WidthInnerContentIgnoringPadding; // initialize first go at the width to that taken by just the content
					if (resizeObjList[columnIndex].WidthCurrent < resizeObjList[columnIndex].WidthMinimumPureBeforeScaling)
						resizeObjList[columnIndex].WidthCurrent = resizeObjList[columnIndex].WidthMinimumPureBeforeScaling;

					dITI.wITl.VITc($"{columnIndex}: BoxWidth={resizeObjList[columnIndex].WidthMinimumPureBeforeScaling}, CalculatedContentWidth={resizeObjList[columnIndex].WidthInnerContentIgnoringPadding}, Available={widthTotal}", null,
						BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
				}
				{   // resize columns if proposed total width from auto-counting in previous step is more or less than widthTotal
					int widthUsedAfterScaling = GetColumnWidthTotal(resizeObjList);
					// If the content widths overflow, every column drops to its minimum and
					// resizable columns then grow by 2 px per round until the total reaches
					// widthTotal: three minimums of 60 with two resizable columns against 200 go
					// 180, 184, ..., 200.
					if (widthUsedAfterScaling > widthTotal) // shrink
					{
						foreach (var r in resizeObjList)
							r.WidthCurrent = r.WidthMinimumPureBeforeScaling;
						widthUsedAfterScaling = GetColumnWidthTotal(resizeObjList);
						while (widthUsedAfterScaling < widthTotal)
						{
							foreach (var r in resizeObjList)
								if (r.IsResizable())
									r.WidthCurrent += 2;
							widthUsedAfterScaling = GetColumnWidthTotal(resizeObjList);
						}
					}

					widthUsedAfterScaling = GetColumnWidthTotal(resizeObjList);
					// Leftover space goes to the rightmost column with non-zero content width, or
					// the last column if none: a total of 190 against 200 adds 10 to it.
					if (widthUsedAfterScaling < widthTotal) // widenColumn
					{
						int widthToAdd = widthTotal - widthUsedAfterScaling;
						if (widthToAdd != 0)
						{
							int resizableColIndex = resizeObjList.Count - 1;
							for (int colIndex = 0; colIndex < resizeObjList.Count; colIndex++)
								if (resizeObjList[colIndex].WidthInnerContentIgnoringPadding > 0) // favour rightmost non-blank column
									resizableColIndex = colIndex;
							dITI.wITl.VITc($"{resizableColIndex} from width of {resizeObjList[resizableColIndex].WidthCurrent} to {widthToAdd}, widthTotal of {widthTotal}", null,
								BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
							resizeObjList[resizableColIndex].WidthCurrent += widthToAdd;
						}
					}
					else
					{
						// Any overshoot, such as from the 2 px steps, is taken from the same
						// column, keeping at least 1 px.
						int widthToRemove = widthUsedAfterScaling - widthTotal;
						if (widthToRemove != 0)
						{
							int resizableColIndex = resizeObjList.Count - 1;
							for (int colIndex = 0; colIndex < resizeObjList.Count; colIndex++)
								if (resizeObjList[colIndex].WidthInnerContentIgnoringPadding > 0) // favour rightmost non-blank column
									resizableColIndex = colIndex;
							dITI.wITl.VITc($"{resizableColIndex} from width of {resizeObjList[resizableColIndex].WidthCurrent} to {widthToRemove}, widthTotal of {widthTotal}", null,
								BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
							resizeObjList[resizableColIndex].WidthCurrent -= widthToRemove;
							if (resizeObjList[resizableColIndex].WidthCurrent < 1)
								resizeObjList[resizableColIndex].WidthCurrent = 1;
						}
					}
				}
			}

			for (int columnIndex = 0; columnIndex < resizeObjList.Count; columnIndex++)
				lv.Columns[columnIndex].Width = resizeObjList[columnIndex].WidthCurrent;

			// Horrible hack to work around .NET ListView control issue:
			lv.Columns[lv.Columns.Count - 1].Width = lv.Columns[lv.Columns.Count - 1].Width - 1;
			// The net width is unchanged; only the two assignments take effect.
			lv.Columns[lv.Columns.Count - 1].Width = lv.Columns[lv.Columns.Count - 1].Width + 1;

			// The recursive call passes false, so at most two sizing passes run.
			if (allowSecondSizing && hadsv != lv.VerticalScrollBarVisible)
				ej7o<Pj7G>.ResizeColumnsToFitAutomaticallyDONOTUSE(lv, forceVerticalScrollBarGap, false);
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}
	/// <summary>
	/// Sums WidthCurrent over all entries.
	/// </summary>
	private static int GetColumnWidthTotal(List<BFResizeObj> resizeObjList)
	{
		int widthUsedAfterScaling = 0;
		foreach (var r in resizeObjList)
			widthUsedAfterScaling += r.WidthCurrent;
		return widthUsedAfterScaling;
	}
	/// <summary>
	/// Empty or null text measures 0; other text is measured in a single line with kjhX, scaled by
	/// 1.08 and truncated, so 100.0 becomes 108.
	/// </summary>
	private static int MeasureLabelTextAsWidth(ej7o<Pj7G> lv, string text)
	{
		if(text == null || text.Length == 0) return 0;
		TIIC.xIID paragraphLabel = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine, TIIC.xIID.cEmJ.None, false);
		int x = (int)((decimal)GIle.oIlp.MeasureStringStatic(text, lv.kjhX, paragraphLabel, false).Width * 1.08m);
		return x;
	}

	/// <summary>
	/// Sets the base GridLines property directly.
	/// </summary>
	public void ForceEnableGridLines(bool isEnabled)
	{
		try
		{ base.GridLines = isEnabled; }
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}

	/// <summary>
	/// After the base handling and a log entry with vjhV's window rectangle, the control is
	/// repainted and its theme reapplied before the hit test; if GetWindowRect fails the rest is
	/// skipped.
	/// </summary>
	protected override void OnMouseClick(MouseEventArgs e)
	{
		try
		{
			if (this.IsDisposed) return;
			base.OnMouseClick(e);

			if (!GetWindowRect(vjhV, out Rectangle windowRect))
				throw new Exception(BFStrings.Exception_OSRefusedValidParameters);
			dITI.wITl.VITc(BFStrings.Exception_OSRefusedValidParameters + $": {wiC.RiD.ToStringBF(windowRect)}, {BFMonitorScale?.ToStringBF() ?? BFStrings.BFMouseMoveInterceptor_CurrentFontBeingEnlargedBecauseWhiteSpaceExists}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
			this.Invalidate(true);
			ThemeOrLanguageOrDpiChangedUITHREADONLY(BFMonitorScale);
			// Hit-tests the current cursor position, converted to client coordinates, not the
			// event's location.
			BFPoint cursorPoint = QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true));
            AnT0? lvi = (AnT0?)GetItemAt(cursorPoint.X, cursorPoint.Y);
			if (lvi == null) return;
			// Only un2W subitems with a non-empty mn2M lead to SafeOpenUrlString.
			un2W? lvsi = lvi.GetSubItemAt(cursorPoint.X, cursorPoint.Y) as un2W;
			if (lvsi == null) return;
            if (lvsi.mn2M.Length != 0)
                uIt5.WIth.SafeOpenUrlString(zIfU.BFData.xIsT(), lvsi.mn2M, BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl);
        }
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}

	/// <summary>
	/// Returns false for an index outside 0..Qjhc-1, or on any exception.
	/// </summary>
	public bool ItemSelectByIndex(int index)
	{
		try
		{
			if (index < 0 || index >= this.Qjhc) return false;
			// Clears Checked and Selected on every item so only the target ends up checked and
			// selected.
			foreach (var i in bjhE)
			{
				i.Checked = false;
				i.Selected = false;
			}
			this.wjJd(index).Checked = true;
			this.wjJd(index).Selected = true;
			return true;
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
		return false;
	}

	/// <summary>
	/// Only runs the base handler; the disposed check does nothing more after it.
	/// </summary>
	protected override void OnEnabledChanged(EventArgs e)
	{
		try
		{
			base.OnEnabledChanged(e);
			if (this.IsDisposed)
				return;
		}
		catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); }
	}
	#endregion
}
