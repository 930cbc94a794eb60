/*
 * Handles mouse, wheel, focus and keyboard input for a list-style control with column headers,
 * column dividers and rows. OnMouseDown hit-tests each press and, by region, records a header
 * press, starts a column resize, or changes row selection around the anchor rj7E. OnMouseUp and
 * OnMouseDoubleClick share the timer Ij7g: the first left release starts it, and a second release
 * while it runs stops it and calls DoubleClickEvent. MouseSingleClickTimerTick sorts by the header
 * column under the stored click cj7W. Keyboard shortcuts need wj7L, which OnKeyDown sets and
 * OnKeyUp clears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using dITI;

namespace ojB9
{
    public partial class TjB0<KjBA> : Control, aInO.wInK, TIn5.fInh, Jjni.mjn3, VjnZ.YjnM, Ujnm.tjny, Ljn1.Yjnk
    {
		/// <summary>
		/// The four font properties only wrap backing fields. The designer never serializes them,
		/// and their setters are private, so only this class assigns them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font MjBi
		{
			get
			{
				return cj70;
			}
			private set
			{
				cj70 = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font sjBy
		{
			get
			{
				return Tj7A;
			}
			private set
			{
				Tj7A = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font XjB1
		{
			get
			{
				return Bj79;
			}
			private set
			{
				Bj79 = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font njBe
		{
			get
			{
				return aj7R;
			}
			private set
			{
				aj7R = value;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);
				// Yields the row index num, the column index num2 and the region under the point;
				// each branch below keys off that region.
				ListViewHitTest(e.Location, out var num, out var num2, out var iFRregion);
				// A header press records the pressed column and returns early, so the ColumnPress
				// reset below does not undo it.
				if (iFRregion == bndn.JP4h)
				{
					if (e.Button == MouseButtons.Left)
					{
						Cursor.Current = Cursors.Arrow;
						Ij7Y = bndn.jndx;
						ColumnPress = Lj7F[num2];
					}
					return;
				}
				ColumnPress = null;
				if (iFRregion == bndn.FngC)
				{
					if (e.Button == MouseButtons.Left)
					{
						Cursor.Current = Cursors.VSplit;
						Ij7Y = bndn.FngC;
						// Saves the column's x offset with the press Y, and the column index in
						// aj7d, as the start state of a divider drag.
						Sj76 = new Point(GetColumnOffset(num2), e.Y);
						aj7d = num2;
					}
				}
				else if (iFRregion == bndn.YnMF)
				{
					Cursor.Current = Cursors.Arrow;
					Ij7Y = bndn.YnMF;
					if (e.Button == MouseButtons.Right)
					{
						// Right-clicking an unselected row makes it the only selection and the new
						// anchor; right-clicking a selected row keeps a multi-row selection
						// intact.
						if (!(Ej7v[num]?.IsSelected ?? false))
						{
							Ej7v.wnXY();
							rj7E = num;
							Qj7c = 0;
							Ej7v.ynXU(num).IsSelected = true;
							InvalidateNowIfNeeded(animateImmediately: true, "");
						}
					}
					else if (e.Button == MouseButtons.Left)
					{
						// Ctrl toggles only this row and moves the anchor to it, leaving other
						// rows as they are.
						if ((ModifierKeys & Keys.Control) == Keys.Control)
						{
							rj7E = num;
							Qj7c = 0;
							Ej7v.ynXU(num).IsSelected = !Ej7v.ynXU(num).IsSelected;
							InvalidateNowIfNeeded(animateImmediately: true, "");
						}
						else if (Ej7v.ynXU(num).IsSelected && (ModifierKeys & Keys.Shift) != Keys.Shift)
						{
							// A plain click on an already selected row defers the change:
							// OnMouseUp reduces the selection to this row only if the release
							// lands on the same row.
							nj7n = num;
						}
						else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
						{
							Ej7v.wnXY();
							// If the anchor is out of range, such as -1 after a click on empty
							// space, Shift-click selects nothing. With anchor 5 and a click on row
							// 2, rows 2 through 5 are selected and the anchor stays 5.
							if (rj7E >= 0 && rj7E < Ej7v.EnXQ())
							{
								if (rj7E == num)
								{
									Ej7v.ynXU(num).IsSelected = true;
								}
								else if (rj7E < num)
								{
									for (int i = rj7E; i <= num; i++)
									{
										Ej7v.ynXU(i).IsSelected = true;
									}
								}
								else
								{
									for (int i = num; i <= rj7E; i++)
									{
										Ej7v.ynXU(i).IsSelected = true;
									}
								}
							}
							InvalidateNowIfNeeded(animateImmediately: true, "");
						}
						else
						{
							Ej7v.wnXY();
							rj7E = num;
							Qj7c = 0;
							Ej7v.ynXU(num).IsSelected = true;
							InvalidateNowIfNeeded(animateImmediately: true, "");
						}
					}
				}
				else if (iFRregion == bndn.jndx && e.Button == MouseButtons.Left)
				{
					// A left click outside headers, dividers and rows clears the anchor, so a
					// later Shift-click has no range.
					Ej7v.wnXY();
					rj7E = -1;
					Qj7c = 0;
					InvalidateNowIfNeeded(animateImmediately: true, "");
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDoubleClick(e);
				Cursor.Current = Cursors.Arrow;
				Ij7Y = bndn.jndx;
				ColumnPress = null;
				if (e.Button == MouseButtons.Left)
				{
					cj7W = e;
					Vj7u = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
					// Oj7D keeps the row under this click; DoubleClickEvent acts on a row only if
					// the row is the same. Stopping Ij7g here keeps the pending single-click sort
					// from running.
					ListViewHitTest(e.Location, out Oj7D, out var _, out var _);
					if (Ij7g?.IsRunning ?? false)
					{
						Ij7g?.Stop();
					}
					DoubleClickEvent();
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				base.OnMouseUp(e);
				Cursor.Current = Cursors.Arrow;
				Ij7Y = bndn.jndx;
				ColumnPress = null;
				if (e.Button == MouseButtons.Left)
				{
					cj7W = e;
					Vj7u = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
					// A running timer means this is the second release within the window, so it
					// counts as a double click; otherwise the timer starts and the row is stored
					// for comparison.
					if (Ij7g?.IsRunning ?? false)
					{
						Ij7g?.Stop();
						DoubleClickEvent();
					}
					else
					{
						ListViewHitTest(e.Location, out Oj7D, out var _, out var _);
						Ij7g?.Start(forceStart: true);
					}
				}
				// -1 means no selection change was deferred at mouse down.
				if (nj7n == -1)
				{
					return;
				}
				ListViewHitTest(e.Location, out var num, out var _, out var iFRregion);
				if (iFRregion == bndn.YnMF && e.Button == MouseButtons.Left)
				{
					if (num == nj7n)
					{
						Ej7v.wnXY();
						rj7E = num;
						Qj7c = 0;
						Ej7v.ynXU(num).IsSelected = true;
						InvalidateNowIfNeeded(animateImmediately: true, "");
					}
				}
				// Reset on every release, whether or not the release landed on the deferred row.
				nj7n = -1;
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			try
			{
				base.OnMouseWheel(e);
				if (Pj7T != null && Sj72 != null && bj7U != null)
				{
					int mouseWheelScrollLines = SystemInformation.MouseWheelScrollLines;
					// Windows reports -1 when the wheel is set to scroll a page at a time, so FjK5
					// lines are used instead.
					if (SystemInformation.MouseWheelScrollLines == -1)
					{
						mouseWheelScrollLines = FjK5;
					}
					if (e.Delta > 0)
					{
						// Scrolling up turns auto-scroll off.
						IsAutoScroll = false;
					}
					if (Sj72.Visible)
					{
						// With 3 lines, a Delta of 120 lowers Value by 3 and a Delta of -240
						// raises it by 6. Integer division turns a Delta below 120, such as 60,
						// into no movement. Sj72 wins when both scroll bars are visible.
						Sj72.Value -= e.Delta / 120 * mouseWheelScrollLines;
						if (Sj72.EjoB)
						{
							Sj72.EjoB = false;
							TjOz?.Invoke();
						}
					}
					else if (bj7U.Visible)
					{
						bj7U.Value -= e.Delta / 120 * mouseWheelScrollLines;
					}
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		private void MouseSingleClickTimerTick()
		{
			try
			{
				Ij7g?.Stop();
				int num = -1;
				bndn iFRregion = bndn.jndx;
				if (cj7W != null)
				{
					ListViewHitTest(cj7W.Location, out var s, out num, out iFRregion);
					if (iFRregion == bndn.JP4h)
					{
						SetColumnSortIndexUITHREADONLY(num, Vj7u);
					}
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		private void DoubleClickEvent()
		{
			try
			{
				if (cj7W == null)
				{
					return;
				}
				// Hit-tests the current cursor position, not the stored click location.
				ListViewHitTest(PointToClient(Cursor.Position), out var num, out var num2, out var iFRregion);
				if (iFRregion == bndn.FngC)
				{
					// Double-clicking a divider switches AutoSizeColumnsMode to bndx before sizing
					// that one column, then raises ejOx.
					AutoSizeColumnsMode = fndY.bndx;
					AutoSizeColumn(num2, out var _);
					ejOx?.Invoke();
				}
				else if (iFRregion == bndn.YnMF)
				{
					if (Oj7D == num && num != -1)
					{
						EjOG?.Invoke();
					}
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			try
			{
				base.OnGotFocus(e);
				// Repaints on focus changes, since the control's look can depend on focus.
				InvalidateNowIfNeeded(animateImmediately: true, "");
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			try
			{
				base.OnLostFocus(e);
				InvalidateNowIfNeeded(animateImmediately: true, "");
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				wj7L = true;
				base.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			try
			{
				// A key release with no matching press in this control, such as a key held while
				// focus arrived, goes straight to the base handler.
				if (!wj7L)
				{
					base.OnKeyUp(e);
					return;
				}
				wj7L = false;
				// Ctrl+Shift+C is tested before Ctrl+C, because Ctrl+C also matches it; it copies
				// without the first column's text.
				if (e.KeyCode == Keys.C && e.Control && e.Shift)
				{
					CopySelectedRowsToClipboardUITHREADONLY(includeFirstColumnText: false);
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.C && e.Control)
				{
					CopySelectedRowsToClipboardUITHREADONLY(includeFirstColumnText: true);
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.Insert && e.Control)
				{
					CopySelectedRowsToClipboardUITHREADONLY(includeFirstColumnText: true);
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.Return)
				{
					// Return raises the same EjOG callback as a double click on a row.
					EjOG?.Invoke();
					e.Handled = true;
					return;
				}
				base.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}
    }
}
