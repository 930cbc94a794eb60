/*
 * Handles keyboard navigation, selection and native hit testing for a scrolling item list, and
 * exposes hidden pass-through settings properties. PreProcessMessage takes the current position as
 * the anchor rj7E plus the offset Qj7c and moves it by the pressed key. It clamps the result to
 * the item count from Ej7v.EnXQ(), scrolls both scroll bars Sj72 and bj7U, and then rewrites item
 * selection through Ej7v. WndProc reports the client area over items to hit testing. The colour
 * properties copy into Aj78 and fj7x, where Color.Transparent means the colour is not overridden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace ojB9 {
	public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk {
		#region Data Storage
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Int32 gjKP {
			get {
				return Aj7w;
			}
			// A negative value is stored as 0. Setting the current value returns early, so
			// Ej7v.dnXT(true) runs only on a real change.
			set {
				if (value == Aj7w)
					return;
				if (value < 0) {
					Aj7w = 0;
				} else {
					Aj7w = value;
				}

				Ej7v.dnXT(true);
			}
		}
		#endregion
		
		#region PreProcessMessage

		/// <summary>
		/// Consumes only key-down messages. Returning true without calling the base marks the key
		/// as handled, which the arrow keys rely on to stop default focus movement.
		/// </summary>
		public override Boolean PreProcessMessage(ref Message msg) {
			const Int32 wmKeyDown = 0x0100;
			try {
				if (msg.Msg != wmKeyDown)
					return base.PreProcessMessage(ref msg);

				// With no items there is nothing to select. Returning here also keeps the
				// count-minus-one clamps below from producing -1.
				if (Ej7v.EnXQ() == 0)
					return base.PreProcessMessage(ref msg);

				Keys keyData = (Keys) (Int32) msg.WParam;
				// The position is the anchor plus the shift offset. For example, anchor 5 with
				// offset 3 gives 8, and with 6 items it is clamped to 5.
				Int32 selectedItemIndex = rj7E + Qj7c;
				Int32 previousItemIndex = selectedItemIndex;

				if (selectedItemIndex < 0)
					selectedItemIndex = 0;
				if (selectedItemIndex > Ej7v.EnXQ() - 1)
					selectedItemIndex = Ej7v.EnXQ() - 1;

				// Ctrl+A marks every item selected but still lets the base process the key.
				if (keyData == Keys.A && uiF.Kig.QiL(ModifierKeys, Keys.Control)) {
					foreach (var item in Ej7v.knXv)
						item.IsSelected = true;

					InvalidateNowIfNeeded(true, "select all");
					return base.PreProcessMessage(ref msg);
				}

				if (keyData == Keys.Escape) {
					Ej7v.wnXY();
					InvalidateNowIfNeeded(true, "selection cleared");
					return base.PreProcessMessage(ref msg);
				}

				// Navigation below needs both scroll bars and Pj7T to be present.
				if (Pj7T == null || Sj72 == null || bj7U == null)
					return base.PreProcessMessage(ref msg);

				Boolean passToBase = true;
				Boolean keepInView = false;
				Boolean isPageKey = false;
				// Reads the first visible row from whichever scroll bar is active, so paging and
				// keep-in-view math use the shown position.
				Int32 firstVisibleIndex = UseAdvancedVerticalScrollBar ? bj7U.Value : Sj72.Value;

				switch (keyData) {
					case Keys.Down:
						selectedItemIndex++;
						passToBase = false;
						IsAutoScroll = false;
						keepInView = true;
						break;
					case Keys.Up:
						selectedItemIndex--;
						passToBase = false;
						IsAutoScroll = false;
						keepInView = true;
						break;
					case Keys.Next:
						// When djB8 is set, Page Down moves the selection by one page (FjK5).
						// Otherwise it jumps to one page past the top row, so top row 10 with a
						// page of 20 gives 30.
						selectedItemIndex = djB8 ? selectedItemIndex + FjK5 : firstVisibleIndex + FjK5;
						IsAutoScroll = false;
						isPageKey = true;
						break;
					case Keys.Prior:
						selectedItemIndex = djB8 ? selectedItemIndex - FjK5 : firstVisibleIndex - FjK5;
						IsAutoScroll = false;
						isPageKey = true;
						break;
					case Keys.Home:
						selectedItemIndex = 0;
						IsAutoScroll = false;
						break;
					case Keys.End:
						selectedItemIndex = Ej7v.EnXQ() - 1;
						IsAutoScroll = false;
						break;
					case Keys.Space:
						// Space flips the item at the clamped position and leaves the anchor and
						// offset unchanged.
						Ej7v.ynXU(selectedItemIndex).IsSelected = !Ej7v.ynXU(selectedItemIndex).IsSelected;
						InvalidateNowIfNeeded(true, "selection toggled");
						return base.PreProcessMessage(ref msg);
					default:
						return base.PreProcessMessage(ref msg);
				}

				// Clamping runs after the move. With 50 items, Down from 49 gives 50, which
				// becomes 49 again, so the selection does not move.
				if (selectedItemIndex > Ej7v.EnXQ() - 1)
					selectedItemIndex = Ej7v.EnXQ() - 1;
				if (selectedItemIndex < 0)
					selectedItemIndex = 0;

				// Home, End and the page keys scroll the target to the top row. The arrow keys
				// scroll only as far as needed to keep the target visible.
				if (!keepInView) {
					Sj72.Value = selectedItemIndex;
					bj7U.Value = selectedItemIndex;
				} else {
					if (selectedItemIndex < firstVisibleIndex) {
						Sj72.Value = selectedItemIndex;
						bj7U.Value = selectedItemIndex;
					}

					// Moving past the last visible row scrolls down just enough. With top row 10,
					// page 20 and target 30, both bars get 11.
					if (selectedItemIndex > firstVisibleIndex + FjK5 - 1) {
						Sj72.Value = selectedItemIndex - FjK5 + 1;
						bj7U.Value = selectedItemIndex - FjK5 + 1;
					}
				}

				IsAutoScroll = false;

				// In non-djB8 mode, page keys only scroll and do not change selection. The same is
				// true when the clamp left the position where it was.
				if (previousItemIndex != selectedItemIndex && (!isPageKey || djB8)) {
					// Shift keeps the anchor fixed and stores the move in the offset, then
					// rebuilds the whole range. Anchor 4, offset 0, then Down gives offset 1 and
					// selects items 4 to 5.
					if (uiF.Kig.QiL(ModifierKeys, Keys.Shift)) {
						Qj7c += selectedItemIndex - previousItemIndex;
						Ej7v.wnXY();

						Int32 rangeStart = Math.Min(rj7E, selectedItemIndex);
						Int32 rangeEnd = Math.Max(rj7E, selectedItemIndex);
						for (Int32 index = rangeStart; index <= rangeEnd; index++)
							Ej7v.ynXU(index).IsSelected = true;

						InvalidateNowIfNeeded(true, "range selected");
						return passToBase ? base.PreProcessMessage(ref msg) : true;
					}

					// A plain move makes the new item the anchor and resets the offset, so a later
					// Shift range starts from here.
					rj7E = selectedItemIndex;
					Qj7c = 0;
					Ej7v.wnXY();
					Ej7v.ynXU(selectedItemIndex).IsSelected = true;
					InvalidateNowIfNeeded(true, "item selected");
					return passToBase ? base.PreProcessMessage(ref msg) : true;
				}

				// Page keys that did not change selection still need a redraw for the scrolled
				// view.
				if (isPageKey)
					InvalidateNowIfNeeded(true, "page scrolled");

				return passToBase ? base.PreProcessMessage(ref msg) : true;
			} catch (Exception exception) {
				// A failure is logged and the key is reported as handled, so it is not processed a
				// second time by the base.
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "PreProcessMessage failed", "key handling", 198);
				return true;
			}
		}

		protected override void WndProc(ref Message m) {
			const Int32 wmNcHitTest = 0x0084;
			try {
				// When this helper returns true, the message is not passed to the base.
				if (FT9.xTA.sTN(m, true, false, true)) {
					return;
				}

				// For WM_NCHITTEST the screen cursor position is converted to client coordinates.
				// Returning 1 (HTCLIENT) over an item keeps that point treated as client area.
				if (m.Msg == wmNcHitTest) {
					ListViewHitTest(QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true)), out _, out _, out bndn hitLocation);
					if (hitLocation == bndn.OnItem) {
						m.Result = (IntPtr) 1;
						return;
					}
				}

				base.WndProc(ref m);
			} catch (Exception e) {
				// After logging, the message still gets default processing so the window keeps
				// responding.
				dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "WndProc failed", "hit test", 224);
				base.WndProc(ref m);
			}
		}
		#endregion

		#region Settings
		/// <summary>
		/// Plain hidden backing-field properties follow. They neither validate nor redraw.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public hIgO.fIgK BFMonitorScale {
			get {
				return pj7p;
			}
			set {
				pj7p = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TIeT.AIeX BFTimerChangeEvents {
			get {
				return Sj7e;
			}
			set {
				Sj7e = value;
			}
		}

		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		public bool BFUseMonospacedFont {
			get {
				return dj7a;
			}
			set {
				dj7a = value;
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool BFDontUseNiceFont {
			get {
				return Jj7q;
			}
			set {
				Jj7q = value;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlScaleModeEnum BFControlScaleMode {
			get {
				return Wj7V;
			}
			set {
				Wj7V = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public IntPtr FontHandle {
			get {
				return Vj7t;
			}
			set {
				Vj7t = value;
			}
		}
		#endregion

		#region Settings: Ignore These

		/// <summary>
		/// Turns off auto sizing and zeroes margin and padding, so the control's size is exactly
		/// its bounds.
		/// </summary>
		private void ljBB() {
			AutoSize = false;
			Margin = Padding.Empty;
			Padding = Padding.Empty;
		}

		/// <summary>
		/// Read-only mirrors of inherited Control properties follow, with write-only or read-write
		/// twins that forward to them.
		/// </summary>
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Font njKz {
			get {
				return Font;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font ojOI {
			set {
				Font = value;
			}
		}
		
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool wjOE {
			get {
				return AutoSize;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding jjOc {
			get {
				return Margin;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public Padding RjOd {
			get {
				return Margin;
			}
			set {
				Margin = value;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public Padding zjOT {
			get {
				return Padding;
			}
		}
		
		[ReadOnly(true)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Padding PjOS {
			get {
				return Padding;
			}
			set {
				Padding = value;
			}
		}
		
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color kjOF {
			get {
				return BackColor;
			}
		}
		
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color qjOr {
			get {
				return ForeColor;
			}
		}
		
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color ajOL {
			get {
				return BackColor;
			}
			set {
				// Also records the colour in Aj78, so BackColorIsOverridden turns true, and
				// repaints.
				BackColor = value;
				Aj78 = value;
				InvalidateNowIfNeeded(true, "back color changed");
			}
		}
		
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BackColorOVERRIDE {
			get {
				return BackColor;
			}
			set {
				// Same as ajOL but without the repaint, for callers that redraw later themselves.
				BackColor = value;
				Aj78 = value;
			}
		}
		
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		public bool BackColorIsOverridden {
			get {
				// Transparent is the "not overridden" marker, so setting a transparent colour
				// counts as clearing the override.
				var result = Aj78 != Color.Transparent;
				return result;
			}
		}
		
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color kjOu {
			get {
				return ForeColor;
			}
			set {
				// Records the colour in fj7x for ForeColorIsOverridden and repaints.
				ForeColor = value;
				fj7x = value;
				InvalidateNowIfNeeded(true, "fore color changed");
			}
		}

		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ForeColorOVERRIDE {
			get {
				return ForeColor;
			}
			set {
				// Same as kjOu but without the repaint.
				ForeColor = value;
				fj7x = value;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public bool ForeColorIsOverridden {
			get {
				// A transparent foreground likewise reads as not overridden.
				var result = fj7x != Color.Transparent;
				return result;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public Image BjOC {
			get {
				return BackgroundImage;
			}
		}
		
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ImageLayout ujOA {
			get {
				return BackgroundImageLayout;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		public Image pjON {
			get {
				return BackgroundImage;
			}
			// Writes straight to BackgroundImage without the explicit repaint the colour setters
			// request.
			set {
				BackgroundImage = value;
			}
		}
		#endregion
	}
}
