/*
 * Implements a tab control that keeps an ordered list of pages and gives each page a FnUe button.
 * Buttons are laid out in a row along the top or, when GjbA is set, in a column on the left, with
 * a scrollbar (mjz8) when they do not fit. The list order is the display order. MoveSizeControls
 * recomputes every button's and page's bounds from it and is called after adds, removals, swaps,
 * moves, resizes, scrolling and theme changes. Selection is a flag on each page: SelectPage clears
 * every flag and hides every page, then marks, shows and notifies the chosen one. Metrics such as
 * SjbJ, Gjb5, Wjbi, hjbZ and zjbm are recomputed from BFMonitorScale on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mjbn
{
	public partial class LjbE : Control, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{

		// Tab control events
		public event xnUw HandlerTabSelected;
		/// <summary>
		/// Raised by a page button on right click with its page.
		/// </summary>
		public event xnUw HandlerTabRightClicked;
		/// <summary>
		/// Raised by a page button on middle click, and by the close control on left click.
		/// </summary>
		public event xnUw HandlerTabMiddleClicked;
		/// <summary>
		/// Raised by SelectPage with the newly selected page, and by SelectPageFirst with null when
		/// no page is enabled.
		/// </summary>
		public event enUp HandlerPageSelectedEvenIfDisabled;
		/// <summary>
		/// Raised when the add-button page's button is left-clicked.
		/// </summary>
		public event UTv.xTF.KEiY HandlerBeginPreLoadHintGathering;
		public delegate void xnUw(zngW page);
		public delegate void enUp(zngW page);

		// Tab page fields
		private readonly List<zngW> pages;
		/// <summary>
		/// The scrollbar. It is null when MUK.DUB.FUG.Value was true at construction and after
		/// Dispose, so every use checks for null.
		/// </summary>
		internal ej8I.Aj8l mjz8;
		/// <summary>
		/// Shared by all page buttons: a button sets itself here once a drag passes the threshold,
		/// and any button's mouse-up clears it.
		/// </summary>
		private FnUe draggedButton;

		// Vertical tab layout
		public bool Ejzo;

		// Private fields
		private Font tabFont;

		/// <summary>
		/// Backing for Wjbe, an unscaled minimum button width that the horizontal layout scales
		/// before applying.
		/// </summary>
		private int minimumTabWidth;
		private bool optionFlag;
		private hIgO.fIgK currentMonitorScale;
		private TIeT.AIeX timerChangeEvents;
		private bool useMonospacedFont;
		private bool dontUseNiceFont;
		private ElvoRio.BFPublicEnums.ControlScaleModeEnum controlScaleMode;
		private IntPtr fontHandle;

		/// <summary>
		/// Transparent means no override; BackColorIsOverridden tests exactly that, so setting
		/// Transparent counts as not overridden.
		/// </summary>
		protected Color zElc;
		protected Color hElY;


		// Default constructor.
		public LjbE()
		{
			FnLg.znLS.zY7Q();

			// Default properties
			pages = new List<zngW>();
			// Vertical layout is the default. The field is written directly, before the scrollbar
			// exists; the scrollbar then receives GjbA in its constructor.
			Ejzo = true;
			fontHandle = IntPtr.Zero;
			zElc = Color.Transparent;
			hElY = Color.Transparent;

			// Adjusting properties
			InitializeLayoutProperties();
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			DoubleBuffered = true;

			// Returning here leaves mjz8 null, and the layouts then run without a scrollbar.
			if (MUK.DUB.FUG.Value)
				return;

			mjz8 = new ej8I.Aj8l(this, GjbA);
			mjz8.BFControlScaleMode = ElvoRio.BFPublicEnums.ControlScaleModeEnum.Never;
			// Off-screen placeholder bounds until the first MoveSizeControls places the scrollbar.
			mjz8.Bounds = new Rectangle(-1000, -1000, 24, 200);
			// Every scroll re-lays out the buttons using the new Value.
			mjz8.Djx2(ScrollBar_Scroll);
			base.Controls.Add(mjz8);
		}
		private void InitializeLayoutProperties()
		{
			AutoSize = false;
			Margin = Padding.Empty;
			Padding = Padding.Empty;
		}



		// ----- Custom Functions -----


		// Returns the page at the index (can be null)
		public zngW hjbX(int index)
		{
			// Returns null for any index outside 0..Count-1 instead of throwing.
			if (index < 0)
				return null;
			if (index < pages.Count)
				return pages[index];
			return null;
		}

		// Adds a page and its button
		public zngW XjbT(zngW page, bool hasCloseButton = false)
		{
			// A page whose HandlerIsTabNeeded returns false is not added but is still returned, so
			// callers cannot tell from the result whether it was added.
			if (page.HandlerIsTabNeeded())
			{
				((Control)page).Anchor = AnchorStyles.Top | AnchorStyles.Left;
				((Control)page).Dock = DockStyle.None;
				((Control)page).Location = Point.Empty;
				// The page is appended, so it shows last. Its button must exist before
				// MoveSizeControls, which throws for a page whose nnFN is null.
				pages.Add(page);
				base.Controls.Add(page);
				var form = QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this);
				if (form != null)
					form.AddUnscaledControlToControlScalingCache(page);
				// Anchor, Dock and Location are reset above so that only MoveSizeControls decides
				// the page bounds.
				page.nnFN = new FnUe(zIfU.BFData.xIsT(), this, page, hasCloseButton);
				base.Controls.Add(page.nnFN);
				MoveSizeControls();
				return page;
			}

			// For a page that is not added, SettingADMShowLocked is called with the form's Lbh,
			// but only when the form is an LbS.CbU.
			if (djbf != null)
				ujbD.SettingADMShowLocked(true, ljbB.Lbh);
			return page;
		}

		// Executed when a tab is removed.
		public void RemovePage(zngW page)
		{
			try
			{
				if (page == null)
					return;

				// A selected page is left first, so that a remaining page can become current
				// before this one is taken out; if it is the only enabled page, it stays
				// selected and is then removed.
				if (page.FngA)
					foreach (var other in pages)
						if (other != page && other.nngN)
						{
							SelectPage(other); // Select first page if current page being removed
							break;
						}
				// The page and its button are removed from the list and from Controls, then both
				// are disposed.
				pages.Remove(page);
				base.Controls.Remove(page);
				base.Controls.Remove(page.nnFN);
				((Component)page).Dispose();
				((Component)page.nnFN)?.Dispose();

				MoveSizeControls();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public void RemoveAllPages()
		{
			try
			{
				// Each RemovePage call removes the first entry, so the loop shrinks the list until
				// it is empty.
				while (pages.Count > 0)
					RemovePage(pages[0]);
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		/// <summary>
		/// Remove then Add: a page not yet in the list is simply appended. The horizontal layout
		/// passes false to avoid re-entering MoveSizeControls.
		/// </summary>
		public void MovePageToEnd(zngW page, bool callMoveSizeControlsAfter = true)
		{
			try
			{
				if (page == null) return;
				pages.Remove(page);
				pages.Add(page);
				if (callMoveSizeControlsAfter)
					MoveSizeControls();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public void SwapPageLocations(zngW page1, zngW page2)
		{
			try
			{
				if (page1 == null) return;
				if (page2 == null) return;
				// Only list order changes here; the new positions appear once MoveSizeControls
				// runs.
				I5A.R50.C3D(pages, page1, page2);
				MoveSizeControls();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public int GetPageIndex(zngW page)
		{
			try
			{
				// Returns -1 for a page not in the list.
				return pages.IndexOf(page);
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
				return -1;
			}
		}

		// All pages
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public IEnumerable<zngW> qjbQ
		{
			// Yields lazily from the live list, so adding or removing pages while the caller
			// enumerates throws.
			get
			{
				foreach (var page in pages)
					yield return page;
			}
		}

		// Get first page of type T
		public T gjb6<T>() where T : zngW
		{
			// Same search as Ujbc, but a missing page throws instead of returning null.
			var page = Ujbc<T>();
			if (page == null)
				throw new Exception("Missing involved control 'tabControl.GetPage' of type " + typeof(T).ToString() + ".");
			return page;
		}
		public T Ujbc<T>() where T : zngW
		{
			// Returns the first page in display order that is T or derives from it.
			foreach (var p in pages)
				if (p is T)
					return p as T;
			return null;
		}

		// Runs the load methods and selects the page
		public void ejb2(zngW page)
		{
			// Layout runs first so buttons and pages have bounds before the load hooks and the
			// initial selection run.
			MoveSizeControls();
			RunAllTabPageOnLoadMethodsCalledOnce();
			SelectPage(page);
		}
		public void SelectPageFirst()
		{
			try
			{
				// Picks the first enabled page in display order, which may be the add-button page.
				foreach (var page in pages)
					if (page.nngN)
					{
						SelectPage(page);
						return;
					}
				HandlerPageSelectedEvenIfDisabled?.Invoke(null);
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public void SelectPage(zngW page)
		{
			try
			{
				// A null page throws, and the catch below logs it.
				if (page == null)
					throw new Exception("Error: page was null");

				if (page.FngA)
					return;

				if (!page.nngN)
					return;

				// The current page can veto leaving it through cnhj.
				if (gjb8 != null && !gjb8.cnhj())
					return;

				// Every page is cleared and hidden first. If the given page is not in the list,
				// every page therefore ends up hidden and none is selected.
				foreach (var p in pages)
				{
					p.FngA = false;
					((Control)p).Visible = false;
				}

				foreach (var p in pages)
				{
					if (p != page)
						continue;

					page.FngA = true;
					page.HandlerPageSelected();
					page.dngu();
					page.YngK = true;
					((Control)page).Visible = true;

					// If empty hint, remove it, else make it visible
					if (djbf != null)
						ljbB.Lbh.Visible = page.Tngi().ljbB.Lbh.Text.Trim().Length > 0;
					HandlerPageSelectedEvenIfDisabled?.Invoke(page);
					break;
				}
				// Repaints every button so the selected-page highlight moves.
				InvalidateMenuItems();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		private void RunAllTabPageOnLoadMethodsCalledOnce()
		{
			try
			{
				foreach (var page in pages)
					page.HandlerOnLoadCalledOnce();
				InvalidateMenuItems();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public void RunAllTabPageOnLoadMethods()
		{
			try
			{
				foreach (var page in pages)
					page.HandlerOnLoadCalledRepeatable();
				InvalidateMenuItems();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		/// <summary>
		/// Re-runs the selection hooks for the current page without changing which page is
		/// selected.
		/// </summary>
		public void RunCurrentPageSelectedMethod()
		{
			try
			{
				if (gjb8 != null)
				{
					gjb8.HandlerPageSelected();
					gjb8.dngu();
					gjb8.YngK = true;
				}
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		public void InvalidateMenuItems()
		{
			try
			{
				foreach (var page in pages)
					((Control)page.nnFN)?.Invalidate();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		private void ScrollBar_Scroll()
		{
			try
			{
				MoveSizeControls();
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}
		protected override void OnClientSizeChanged(EventArgs e)
		{
			try
			{
				base.OnClientSizeChanged(e);
				MoveSizeControls();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex);
			}
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			try
			{
				base.OnMouseWheel(e);

				// Only scroll when the mouse is over the page buttons
				if (GjbA ? e.X > Yjb1 : e.Y > hjbZ)
					return;

				// Example: one wheel notch (Delta 120) subtracts one mj86() step. Integer division
				// means a Delta of 60 subtracts nothing. MoveSizeControls then clamps Value into
				// range.
				if (mjz8 != null)
					mjz8.Value -= (decimal)(e.Delta / 120 * mjz8.mj86());
				MoveSizeControls();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex);
			}
		}
		public void TjbU()
		{
			// The add button exists only in the horizontal strip. A second call finds the existing
			// one and only re-lays out.
			if (GjbA)
				return;
			foreach (var page in pages)
				if (page.IsPageAddButton)
				{
					MoveSizeControls();
					return;
				}
			XjbT(new AddButtonPage(), false);
		}

		public bool IsPageAddButton(zngW page)
		{
			try
			{
				return page?.IsPageAddButton ?? false;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
				return false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The scrollbar and the cached font are disposed and cleared before base disposal.
				STD.DTu.DisposeNeedSetNull(mjz8);
				mjz8 = null;

				STD.DTu.DisposeNeedSetNull(tabFont);
				tabFont = null;

				base.Dispose(disposing);
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}

		public ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			try
			{
				// The font is rebuilt at the new scale on the next SjbO read. Pages are updated
				// before the relayout so the layout measures with fresh state.
				STD.DTu.DisposeNeedSetNull(tabFont);
				tabFont = null;
				foreach (var q in pages)
					q.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
				MoveSizeControls();
				return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
				return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
			}
		}

		// Convert to string
		public override string ToString()
		{
			return "CustomTabControl : " + o5T.t5X.e52(pages.Count, null);
		}
		protected override void OnPaintBackground(PaintEventArgs a)
		{
			base.OnPaintBackground(a);
		}
		protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
		{
			try
			{
				using (var graphics = Rendering.xIIa.PIIt(eNOGRAPHICS))
				{
					graphics.Clear(kW4.DWL.BW0(Enabled));
					// The outer border is SjbJ wide. The FnUe overlap repair redraws it over
					// scrolled buttons.
					graphics.DrawBorderInside(new Rectangle(0, 0, Width, Height),
						SjbJ,
						kW4.DWL.tW9(Enabled));

					// Vertical mode draws a separator at X=Yjb1, right of the button column, and
					// another left of the scrollbar when it is visible.
					if (GjbA)
					{
						// Design edges - vertical mode
						graphics.DrawFilledRectangle(kW4.DWL.tW9(Enabled), new Rectangle(Yjb1, 0, SjbJ, ClientSize.Height)); // right of the vertical tabs
						if (mjz8 != null && mjz8.Visible)
							graphics.DrawFilledRectangle(kW4.DWL.tW9(Enabled), new Rectangle(mjz8.Bounds.X - SjbJ, 0, SjbJ, ClientSize.Height)); // left of the scrollbar
					}
					else
					{
						// Design edges - normal mode
						graphics.DrawFilledRectangle(kW4.DWL.tW9(Enabled), new Rectangle(0, SjbJ + hjbZ, ClientSize.Width, SjbJ)); // below the tabs
						// Horizontal mode draws a separator below the button row at Y=SjbJ+hjbZ,
						// and another below the scrollbar when it is visible.
						if (mjz8 != null && mjz8.Visible)
							graphics.DrawFilledRectangle(kW4.DWL.tW9(Enabled), new Rectangle(0, mjz8.Bounds.Bottom, ClientSize.Width, SjbJ)); // below the scrollbar
					}
				}
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}

		// Moves size all controls
		private void MoveSizeControls()
		{
			try
			{
				try
				{
					// hKt and AK8 are paired on every button, and AK8 sits in the finally block so
					// it still runs when the layout throws.
					foreach (var p in pages)
						if (p.nnFN != null)
							QUARERA.WindowsFormsExtensions.hKt(p.nnFN);
					if (GjbA)
						MoveSizeControlsVertical();
					else
						MoveSizeControlsHorizontal();
				}
				finally
				{
					foreach (var p in pages)
						if (p.nnFN != null)
							QUARERA.WindowsFormsExtensions.AK8(p.nnFN);
				}
				// Invalidate(true) repaints the children too, so buttons redraw their edges at
				// their new positions.
				Invalidate(true);
			}
			catch (Exception e)
			{
				dITI.wITl.VITc("", e);
			}
		}

		private void MoveSizeControlsVertical()
		{
			// Cumulative height of children
			var total = 0;
			// Every button in vertical mode is hjbZ tall, so the total is the page count times
			// hjbZ.
			foreach (var _ in pages)
				total += hjbZ;

			// Scrollbar
			if (mjz8 != null)
			{
				// If not enough space, allow scrolling down
				mjz8.Visible = total > ClientSize.Height;
				// The scrollbar sits inside the right end of the button column. Example: 10 pages
				// at 32 give 320; with a client height of 200 and an extra scaled 2, the maximum
				// becomes 122.
				mjz8.Bounds = new Rectangle(Yjb1 - zjbm, SjbJ, zjbm, ClientSize.Height - SjbJ * 2);
				mjz8.Pj8Q = decimal.Zero;
				mjz8.dj8W = total - ClientSize.Height + zIfU.BFData.YIBH().IUE(BFMonitorScale, 2, true);
				if (mjz8.Value < mjz8.Pj8Q)
					mjz8.Value = mjz8.Pj8Q;
				if (mjz8.Value > mjz8.dj8W)
					mjz8.Value = mjz8.dj8W;
			}

			// Move and size accordingly
			var top = 0;
			foreach (var q in pages)
			{
				if (q.nnFN == null)
					throw new Exception("Missing control 'pageButton.Menu'");
				var scrollBarSpace = 0;
				// While the scrollbar shows, buttons narrow by its width plus SjbJ so they do not
				// sit under it.
				if (mjz8?.Visible ?? false)
					scrollBarSpace = (mjz8?.Width ?? 0) + SjbJ;
				((Control)q.nnFN).Bounds = new Rectangle(
						x: SjbJ,
						y: top + SjbJ - (int)(mjz8?.Value ?? decimal.Zero),
						width: Yjb1 - SjbJ - scrollBarSpace,
						height: hjbZ);
				// Every page gets the same bounds, filling the area right of the column; only the
				// selected page is visible.
				var left = Yjb1 + SjbJ;
				((Control)q).Bounds = new Rectangle(
						x: left,
						y: SjbJ,
						width: ClientSize.Width - left - SjbJ, // Fills area
						height: ClientSize.Height - SjbJ * 2); // Fills area
				top += hjbZ;
			}
		}

		private void MoveSizeControlsHorizontal()
		{
			// If the add button is not the last page, then move it there for final positioning
			var hasAddButton = false;
			// The add button is moved to the end of the list first so that it is placed last.
			foreach (var page in pages)
			{
				if (page.IsPageAddButton)
				{
					hasAddButton = true;
					MovePageToEnd(page, false);
					break;
				}
			}

			// Cumulative width of children
			var total = 0;
			// The total uses the button widths from the previous layout, because the widths are
			// recomputed further down.
			foreach (var q in pages)
				total += ((Control)q.nnFN)?.Width ?? 0;

			// Scrollbar
			if (mjz8 != null)
			{
				// If not enough space, allow scrolling
				mjz8.Visible = total >= ClientSize.Width;
				// The scrollbar runs under the button row, inset by SjbJ on each side.
				mjz8.Bounds = new Rectangle(x: SjbJ,
						y: hjbZ + SjbJ * 2,
						width: ClientSize.Width - SjbJ * 2,
						height: zjbm);
				mjz8.Pj8Q = decimal.Zero; // Min
				// Example: a total of 900, a client width of 600 and a scaled 2 give a maximum of
				// 302. With the add button and SjbJ 1 it becomes 300.
				if (hasAddButton)
					mjz8.dj8W = total - ClientSize.Width + zIfU.BFData.YIBH().IUE(BFMonitorScale, 2, true) - SjbJ * 2; // Max
				else
					mjz8.dj8W = total - ClientSize.Width + zIfU.BFData.YIBH().IUE(BFMonitorScale, 2, true); // Max
				// The maximum is floored at 1 so the range never becomes empty or inverted when
				// everything fits.
				if (mjz8.dj8W <= decimal.Zero)
					mjz8.dj8W = decimal.One;

				if (mjz8.Value < mjz8.Pj8Q)
					mjz8.Value = mjz8.Pj8Q;
				if (mjz8.Value > mjz8.dj8W)
					mjz8.Value = mjz8.dj8W;
			}

			// Move and size accordingly
			var left = 0;
			foreach (var q in pages)
			{
				if (q.nnFN == null)
					throw new Exception("Missing control 'pageButton.Menu'");

				// Calculate text width
				var size = GIle.oIlp.MeasureStringStatic(q.nnFN.GnUa(), SjbO, q.nnFN.AnUt(), true);
				// Example: text 60 wide plus enUq 32 gives 92, and the button is 94 after adding
				// SjbJ on both sides.
				size.Width += q.nnFN.enUq();

				// While scrolling, the add button is pinned to the right edge. BringToFront keeps
				// it above scrolled buttons, and it does not advance left.
				if (q.IsPageAddButton && mjz8 != null && mjz8.Visible)
				{ // The add button stays at the right edge while scrolling
					((Control)q.nnFN).Bounds = new Rectangle(x: Width - size.Width - SjbJ * 2,
							y: SjbJ,
							width: size.Width + SjbJ * 2,
							height: hjbZ);
					((Control)q.nnFN).BringToFront();
				}
				else
				{ // Place next to each other
					((Control)q.nnFN).Bounds = new Rectangle(x: SjbJ + left - (int)(mjz8?.Value ?? decimal.Zero),
							y: SjbJ,
							width: size.Width + SjbJ * 2,
							height: hjbZ);

					// Buttons narrower than the minimum width are widened
					int minimumWidth = zIfU.BFData.YIBH().IUE(BFMonitorScale, Wjbe, true);
					// The scaled Wjbe minimum applies to every button except the add button, and
					// it is applied before left advances.
					if (!q.IsPageAddButton && ((Control)q.nnFN).Width < minimumWidth)
						((Control)q.nnFN).Width = minimumWidth;
					left += ((Control)q.nnFN).Bounds.Width;
				}

				// Page below the buttons and the scrollbar
				var scrollBarSpace = 0;
				if (mjz8?.Visible ?? false)
					scrollBarSpace = (mjz8?.Height ?? 0) + SjbJ;
				// Pages start below the row and its separators, and also below the scrollbar plus
				// SjbJ when it is visible.
				var top = hjbZ + SjbJ * 2;
				((Control)q).Bounds = new Rectangle(x: SjbJ,
						y: top + scrollBarSpace,
						width: ClientSize.Width - SjbJ * 2,
						height: ClientSize.Height - top - SjbJ - scrollBarSpace);
			}
		}

		// Number of pages
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ojbr => pages.Count;

		/// <summary>
		/// Private, but read and written by the nested FnUe buttons.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private FnUe DraggedButton { get => draggedButton; set => draggedButton = value; }

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public hIgO.fIgK BFMonitorScale { get => currentMonitorScale; set => currentMonitorScale = value; }

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TIeT.AIeX BFTimerChangeEvents { get => timerChangeEvents; set => timerChangeEvents = value; }

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BFUseMonospacedFont { get => useMonospacedFont; set => useMonospacedFont = value; }

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BFDontUseNiceFont { get => dontUseNiceFont; set => dontUseNiceFont = value; }

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode { get => controlScaleMode; set => controlScaleMode = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IntPtr FontHandle { get => fontHandle; set => fontHandle = value; }

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Font SjbO
		{ // Font
			get
			{
				// Built lazily at the current BFMonitorScale; Dispose and theme changes drop it so
				// it is rebuilt.
				if (tabFont == null)
					tabFont = WmB.zms.BuildDefaultFont(BFMonitorScale);
				return tabFont;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int SjbJ => zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true); // Min 1
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int Gjb5 => zIfU.BFData.YIBH().IUE(BFMonitorScale, 16, true);
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int Wjbi => zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int hjbZ => zIfU.BFData.YIBH().IUE(BFMonitorScale, 32, true); // Size of children
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int zjbm => zIfU.BFData.YIBH().IUE(BFMonitorScale, 16, true); // Height of scrollbar

		// Read only
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int Yjb1
		{ // Width of the vertical page buttons
			get
			{
				int textWidth = 0, leftSpace = 0, rightSpace = 0;
				foreach (var page in pages)
				{
					// Example: widest text 80, Wjbi 8 and Gjb5 16 give 32+80+32 = 144. With no
					// pages the width is 0.
					var size = GIle.oIlp.MeasureStringStatic(page.nnFN?.GnUa() ?? "", SjbO, page.nnFN?.AnUt() ?? new TIIC.xIID(), true);
					if (size.Width > textWidth)
						textWidth = size.Width;
					leftSpace = page.nnFN?.enUq() ?? 0;
					rightSpace = page.nnFN?.rnUV() ?? 0;
				}
				return leftSpace + textWidth + rightSpace;
			}
		}
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Wjbe { get => minimumTabWidth; set => minimumTabWidth = value; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ojbV { get => optionFlag; set => optionFlag = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public zngW gjb8
		{ // Current tab page, if any
			// Returns the first page whose FngA is set, or null when none is.
			get
			{
				foreach (var c in pages)
					if (c.FngA)
						return c;
				return null;
			}
		}
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public zngW qjbo { get => gjb8 ?? throw new Exception("Missing control 'tabControl.SelectedPage'."); } // Current tab page, must not be null

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string VjbP => Text;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Font vjbz => base.Font;

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font rjzI { set => base.Font = value; }

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool yjzE => base.AutoSize;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding Vjzc => Margin;
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding mjzd { get => Margin; set => Margin = value; }

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding VjzT => Padding;

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding djzS { get => Padding; set => Padding = value; }

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BjzF => BackColor;

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color Vjzr => ForeColor;

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color FjzL
		{
			// The setter records the colour in zElc and repaints; BackColorOVERRIDE below records
			// it without repainting.
			get => BackColor;
			set
			{
				BackColor = value;
				zElc = value;
				Invalidate();
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BackColorOVERRIDE
		{
			get => BackColor;
			set
			{
				BackColor = value;
				zElc = value;
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BackColorIsOverridden => zElc != Color.Transparent;

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color Vjzu
		{ get => ForeColor; set { ForeColor = value; hElY = value; Invalidate(); } }

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ForeColorOVERRIDE
		{
			get => ForeColor;
			set
			{
				ForeColor = value;
				hElY = value;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ForeColorIsOverridden => hElY != Color.Transparent;

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image ljzC => BackgroundImage;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ImageLayout OjzA => BackgroundImageLayout;

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image ajzN { get => BackgroundImage; set => BackgroundImage = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ImageLayout TjzB { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }

		Size Jjni.mjn3.PreferredSize => base.PreferredSize;

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LbS.CbU djbf => QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this) as LbS.CbU;

		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LbS.CbU ljbB => djbf ?? throw new Exception("Missing control 'ClientForm'");

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public zIfU.BFData ujbD => zIfU.BFData.xIsT();

		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GjbA
		{
			get => Ejzo;
			// Updates the scrollbar orientation through KjxL but does not re-lay out; callers need
			// a later MoveSizeControls for buttons to move.
			set
			{
				Ejzo = value;
				if (mjz8 != null)
				{
					mjz8.KjxL = value;
					mjz8.Invalidate();
				}
			}
		}
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValtaRel.ThemedForm ojbR => QUARERA.WindowsFormsExtensions.qKo(this);
	}
}
