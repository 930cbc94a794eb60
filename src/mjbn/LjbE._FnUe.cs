/*
 * Implements the clickable button shown for each tab page and the small close control that can sit
 * on it. A FnUe holds its owning tab control (JnSO) and its page (VnS7). It turns clicks into
 * calls to SelectPage or into the tab control's public events. Dragging uses the local
 * mouseDownLocation and the tab control's shared DraggedButton, which this class sets and clears;
 * moving over another button calls SwapPageLocations. OnPaint creates the bnS3 close control the
 * first time it is needed, positions it, then paints the background, image, optional badge, text
 * and edge lines in that order. A bnS3 left click raises the same event as a middle click on the
 * page button, so both reach one handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mjbn
{
	public partial class LjbE
	{
		// Custom class for handling the page buttons
		public class FnUe : mjEy.vjEZ
		{
			/// <summary>
			/// Handed to each bnS3 this button creates, and used by GnUa to look up the localised
			/// page name.
			/// </summary>
			private readonly zIfU.BFData application;
			/// <summary>
			/// Owning tab control; supplies the events, the drag state, the layout metrics (Wjbi,
			/// Gjb5, SjbJ) and the font used for painting.
			/// </summary>
			internal readonly LjbE JnSO;
			public readonly zngW VnS7; // Reference to the page
			/// <summary>
			/// Fixed at construction; when true, OnPaint creates closeButton on first paint and
			/// keeps its bounds in step with the button size.
			/// </summary>
			private readonly bool hasCloseButton;
			/// <summary>
			/// Point.Empty means no press is being tracked. OnMouseDown sets it, OnMouseUp clears
			/// it, and OnMouseMove measures horizontal distance from it to decide when a drag
			/// starts. A press exactly at 0,0 cannot be told apart from no press.
			/// </summary>
			private Point mouseDownLocation;
			/// <summary>
			/// Null until the first paint with hasCloseButton set, and null again after a theme,
			/// language or DPI change or after disposal, so the next paint builds a fresh one.
			/// </summary>
			private bnS3 closeButton;

			/// <summary>
			/// Created by the tab control's XjbT for each added page, with the application object,
			/// the tab control itself, the page and the close-button choice.
			/// </summary>
			public FnUe(zIfU.BFData app, LjbE tabControl, zngW page, bool closeable)
			{
				FnLg.znLS.zY7Q();

				// Default properties
				mouseDownLocation = Point.Empty;
				// Bounds are assigned by the owning tab control's MoveSizeControls, which sizes
				// buttons from its own metrics at BFMonitorScale.
				BFControlScaleMode = ElvoRio.BFPublicEnums.ControlScaleModeEnum.Never;
				application = app;
				JnSO = tabControl;
				VnS7 = page;
				hasCloseButton = closeable;

				ClearPadding();
				// Fully user-painted and double-buffered, and repainted on every resize, so
				// OnPaint must draw the whole surface each time.
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			}

			// Handling events
			protected override void OnMouseClick(MouseEventArgs e)
			{
				// Each handler in this class catches every exception and hands it to
				// dITI.wITl.VITc with an empty message, so a failing handler never propagates into
				// the message loop.
				try
				{
					if (e.Button == MouseButtons.Left) // Left button
					{
						// The add-button page is never selected. Clicking it only raises
						// HandlerBeginPreLoadHintGathering for whoever creates the new page.
						if (VnS7.IsPageAddButton)
						{
							JnSO.HandlerBeginPreLoadHintGathering?.Invoke();
						}
						else
						{
							// SelectPage can return without changing anything: when the page is
							// already selected, when it is disabled, or when the current page's
							// cnhj returns false. HandlerTabSelected is raised afterwards in every
							// case.
							JnSO.SelectPage(VnS7);
							JnSO.HandlerTabSelected?.Invoke(VnS7);
						}
					}
					if (e.Button == MouseButtons.Right) // Right button
						JnSO.HandlerTabRightClicked?.Invoke(VnS7);
					// A middle click raises HandlerTabMiddleClicked. The close control raises the
					// same event, so both gestures share one handler.
					if (e.Button == MouseButtons.Middle) // Middle button
						JnSO.HandlerTabMiddleClicked?.Invoke(VnS7);
					// The base call comes after the custom handling, so standard MouseClick
					// subscribers see the selection already changed.
					base.OnMouseClick(e);
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseDown(MouseEventArgs e)
			{
				try
				{
					base.OnMouseDown(e);
					// Records where the press started; OnMouseMove needs this origin before it can
					// start a drag.
					mouseDownLocation = e.Location;
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseUp(MouseEventArgs e)
			{
				try
				{
					base.OnMouseUp(e);
					// Clearing the shared DraggedButton ends any drag on the whole tab control.
					// This removes the dragging border and stops OnMouseMove from swapping pages.
					JnSO.DraggedButton = null;
					mouseDownLocation = Point.Empty;
					Invalidate();
				}
				catch (Exception e1)
				{
					dITI.wITl.VITc("", e1);
				}
			}
			protected override void OnMouseEnter(EventArgs e)
			{
				try
				{
					base.OnMouseEnter(e);
					Invalidate();
					ElvoRio.BFPublicEnums.BFToolTipSideEnum side;

					// Vertical layout (GjbA) puts the tooltip to the right of the button; the
					// horizontal strip puts it below.
					if (JnSO.GjbA)
						side = ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_RightMiddle;
					else
						side = ElvoRio.BFPublicEnums.BFToolTipSideEnum.Outside_BottomMiddle;
					// The tooltip text comes from the page's WnhE, which is an empty string unless
					// a page type overrides it.
					QUARERA.WindowsFormsExtensions.qKo(this).lwl().OnMouseEnter(this, ElvoRio.BFPublicEnums.BFToolTipMonitorModeEnum.Bounds, side, 3, IIeC.ToolTipWindow.DIeR.mSb(), IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, VnS7.WnhE());
				}
				catch (Exception e1)
				{
					dITI.wITl.VITc("", e1);
				}
			}
			protected override void OnMouseMove(MouseEventArgs e)
			{
				try
				{
					base.OnMouseMove(e);
					// A drag is active when the tab control has any DraggedButton. Mouse messages
					// keep arriving at the button where the press began, so the target is found
					// from the cursor position rather than from e.Location.
					if (JnSO.DraggedButton != null) // If dragging
					{
						var cursorPosition = WFT.nFX.vFH(false);
						var handleUnderCursor = HIo5.gIoh.jIGc(cursorPosition);
						// Scans the tab control's children for the one whose window handle matches
						// the handle under the cursor.
						foreach (Control control in JnSO.Controls) // If mouse hovering another page button, swap them
						{
							if (control.Handle != handleUnderCursor)
								continue;
							var otherButton = control as FnUe;
							// Pages, the scrollbar and this button itself are skipped; only
							// another page button can be a swap target.
							if (otherButton == null || control == this)
								continue;
							// The target's bounds must be in the same coordinate space as
							// cursorPosition, because the two are subtracted on the next line.
							if (!HIo5.gIoh.IIot(control.Handle, out Rectangle otherBounds))
								continue;

							// The swap uses half-width hysteresis. Example: the target is at X=200
							// with width 100. When dragging rightward (this page comes earlier),
							// the swap happens only once the cursor passes X=250. When dragging
							// leftward, it happens once the cursor is before X=250. This stops the
							// two buttons from swapping back and forth.
							var offset = cursorPosition.X - otherBounds.X;
							if (JnSO.GetPageIndex(VnS7) < JnSO.GetPageIndex(otherButton.VnS7))
							{
								if (offset > otherBounds.Width / 2)
								{
									JnSO.SwapPageLocations(VnS7, otherButton.VnS7);
									// At most one swap per move event, because SwapPageLocations
									// has already re-laid out every button.
									break;
								}
							}
							else if (offset < otherBounds.Width / 2)
							{
								JnSO.SwapPageLocations(VnS7, otherButton.VnS7);
								break;
							}
						}
					}
					else if (mouseDownLocation != Point.Empty) // If mouse down on member
					{
						// A drag starts only after horizontal travel beyond a threshold derived
						// from 5 at BFMonitorScale. Vertical movement never starts a drag, even in
						// vertical layout.
						if (Math.Abs(e.Location.X - mouseDownLocation.X) > zIfU.BFData.YIBH().IUE(BFMonitorScale, 5, true)) // If in dragging distance
							JnSO.DraggedButton = this; // Start drag and drop
					}
					// Repaints on every move so hover and drag visuals follow the cursor.
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseLeave(EventArgs e)
			{
				try
				{
					base.OnMouseLeave(e);
					Invalidate();
					QUARERA.WindowsFormsExtensions.qKo(this).lwl().OnMouseLeave("76", false);
				}
				catch (Exception e1)
				{
					dITI.wITl.VITc("", e1);
				}
			}

			public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
			{
				try
				{
					// Disposes the close control so the next OnPaint rebuilds it with the new
					// scale and theme. The base result is returned even when this step throws.
					STD.DTu.DisposeNeedSetNull(closeButton);
					closeButton = null;
					return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
				}
				catch (Exception e)
				{
					dITI.wITl.VITc("", e);
					return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
				}
			}
			protected override void Dispose(bool disposing)
			{
				try
				{
					// The close control is disposed before the base disposal, which also tears
					// down child controls.
					STD.DTu.DisposeNeedSetNull(closeButton);
					closeButton = null;
					base.Dispose(disposing);
				}
				catch (Exception e)
				{
					dITI.wITl.VITc("", e);
				}
			}

			// Convert to string
			public override string ToString()
			{
				// Uses the same name resolution as painting and layout measurement.
				return "Page Button : " + GnUa(); // Page name
			}
			protected override void OnPaintBackground(PaintEventArgs a)
			{
				base.OnPaintBackground(a);
			}
			/// <summary>
			/// Order matters, since later drawing covers earlier drawing. The sequence is:
			/// close-control layout, background clear, image, badge, text, edge lines, dragging
			/// border, and finally repair of the tab control edges the button overlaps.
			/// </summary>
			protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
			{
				try
				{
					// Close button
					if (hasCloseButton)
					{
						// The close control is added as a child of this button, so its coordinates
						// are local to the button.
						if (closeButton == null)
						{
							closeButton = new bnS3(application, this);
							base.Controls.Add(closeButton);
						}
						// Example: with a scaled margin of 6 and a Height of 32, size is 20 and
						// the close control sits at (Width-26, 6) as a 20 by 20 square,
						// right-aligned and vertically centred.
						var margin = zIfU.BFData.YIBH().IUE(BFMonitorScale, 6, true);
						var size = Height - margin * 2;
						var closeBounds = new Rectangle(Width - margin - size, margin, size, size);
						// Bounds are reassigned only when they differ, so repeated paints do not
						// trigger needless moves of the child.
						if (((Control)closeButton).Bounds != closeBounds)
							((Control)closeButton).Bounds = closeBounds;
					}

					using (var graphics = Rendering.xIIa.PIIt(eNOGRAPHICS))
					{
						// Hover highlighting; the selected page is always highlighted
						var highlighted = QUARERA.WindowsFormsExtensions.aKP(this);
						// The selected page counts as highlighted even without the mouse over it.
						// The same flag also picks the text colour below.
						if (VnS7.FngA)
							highlighted = true;
						var backColor = kW4.DWL.BW0(Enabled, highlighted, QUARERA.WindowsFormsExtensions.iKG(this));
						graphics.Clear(backColor);

						// Image
						var imageBounds = new Rectangle(JnSO.Wjbi, Height / 2 - JnSO.Gjb5 / 2, JnSO.Gjb5, JnSO.Gjb5);
						// The image is square with side Gjb5, placed Wjbi from the left and
						// vertically centred: with Height 32 and Gjb5 16 it starts at Y=8. A page
						// without MnhI draws a new mIj5.gIjh instead, and the using block disposes
						// whichever was drawn.
						using (var image = VnS7.MnhI?.KImx(JnSO.Gjb5, JnSO.Gjb5, out _, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL) ?? new mIj5.gIjh())
							graphics.xIl8(image, imageBounds);

						// Badge on the image when the page's feature is not available
						if (VnS7.HandlerFeatureInUseCheck() == default(AEn9.nEnA.GnF5) && !tImF.GImg.iIm5.PnDx())
						{
							// The badge fills the lower-right 45% of the image. With a 16-pixel
							// image, the offset is (int)8.8 = 8, giving an 8 by 8 badge at image
							// position +8,+8.
							var badgeOffset = (int)((decimal)imageBounds.Width * 0.55m);
							var badgeBounds = new Rectangle(imageBounds.X + badgeOffset, imageBounds.Y + badgeOffset, imageBounds.Width - badgeOffset, imageBounds.Height - badgeOffset);
							var badgeBorder = zIfU.BFData.YIBH().IUE(BFMonitorScale, 2, true);
							graphics.SetupGraphics(XIlm.RIly.LEms.LinesBlend, null);
							// A larger circle in the background colour is drawn first, extended by
							// badgeBorder on each side, to cut a ring out of the image. The
							// coloured badge circle is drawn on top of it.
							graphics.DrawFilledCircle(backColor, new Rectangle(badgeBounds.X - badgeBorder, badgeBounds.Y - badgeBorder, badgeBounds.Width + badgeBorder * 2, badgeBounds.Height + badgeBorder * 2), false);
							graphics.DrawFilledCircle(iuB.tus.Cux().cuZ, badgeBounds, true);
						}

						// Text
						var textBounds = new Rectangle(enUq(), 0, Width - rnUV(), Height);
						// Text starts after enUq() (Wjbi+Gjb5+Wjbi) and is Width-rnUV() wide
						// (4*Wjbi). With Wjbi 8 and Gjb5 16, both are 32, so the text runs from
						// X=32 to the right edge. The part from the close control's Left onward is
						// then removed: Width 120 with Left 94 takes off 26.
						if (closeButton != null)
							textBounds.Width -= Width - ((Control)closeButton).Left;
						// AnUt switches to end ellipsis once a close control exists, so long names
						// are cut before the close control.
						graphics.DrawString(GnUa(), JnSO.SjbO, kW4.DWL.FWD(Enabled, highlighted, QUARERA.WindowsFormsExtensions.iKG(this)), null, textBounds, AnUt());

						if (JnSO.GjbA)
						{
							// Top and bottom lines when hovered - vertical mode
							if (Enabled && (highlighted || QUARERA.WindowsFormsExtensions.iKG(this)))
							{
								// In vertical mode, the top and bottom separator lines appear only
								// while the button is enabled and highlighted, or while iKG holds.
								graphics.DrawFilledRectangle(kW4.DWL.tW9(true, QUARERA.WindowsFormsExtensions.aKP(this), false), new Rectangle(0, 0, Width, JnSO.SjbJ));
								graphics.DrawFilledRectangle(kW4.DWL.tW9(true, QUARERA.WindowsFormsExtensions.aKP(this), false), new Rectangle(0, Height - JnSO.SjbJ, Width, JnSO.SjbJ));
							}
						}
						else
						{
							// Extra left line of the add button while the scrollbar is shown
							if (VnS7.IsPageAddButton && JnSO.mjz8 != null && JnSO.mjz8.Visible)
								graphics.DrawFilledRectangle(kW4.DWL.tW9(true), new Rectangle(0, 0, JnSO.SjbJ, Height));
							// In the horizontal strip, every button draws its own right separator,
							// which divides it from the next button.
							graphics.DrawFilledRectangle(kW4.DWL.tW9(true), new Rectangle(Width - JnSO.SjbJ, 0, JnSO.SjbJ, Height)); // Right line - always needed
						}

						// Dragging border
						if (JnSO.DraggedButton == this)
							graphics.DrawBorderInside(new Rectangle(0, 0, Width, Height),
								JnSO.SjbJ,
								kW4.DWL.DWf(true));

						// Redraw the tab control edges that the button overlaps
						var bounds = Bounds;
						// A scrolled button can extend past the tab control's border, and painting
						// the button covers that border. The border strip is redrawn in
						// button-local coordinates. Example, horizontal: with SjbJ 1 and
						// bounds.Left -30, the strip is at local X = 1-(-30)-1 = 30, which is the
						// tab control's column 0.
						if (JnSO.GjbA)
						{
							if (bounds.Top < JnSO.SjbJ)
							{
								graphics.SetupGraphics(XIlm.RIly.LEms.ImagesOverwrite, null);
								graphics.DrawFilledRectangle(kW4.DWL.tW9(JnSO.Enabled), new Rectangle(0, JnSO.SjbJ - bounds.Top - JnSO.SjbJ, Width, JnSO.SjbJ), 0, false);
							}
							bounds = Bounds;
							if (bounds.Bottom > JnSO.Height - JnSO.SjbJ)
							{
								graphics.SetupGraphics(XIlm.RIly.LEms.ImagesOverwrite, null);
								graphics.DrawFilledRectangle(kW4.DWL.tW9(JnSO.Enabled), new Rectangle(0, JnSO.Height - JnSO.SjbJ - bounds.Y, Width, JnSO.SjbJ), 0, false);
							}
						}
						else
						{
							if (bounds.Left < JnSO.SjbJ)
							{
								graphics.SetupGraphics(XIlm.RIly.LEms.ImagesOverwrite, null);
								graphics.DrawFilledRectangle(kW4.DWL.tW9(JnSO.Enabled), new Rectangle(JnSO.SjbJ - bounds.Left - JnSO.SjbJ, 0, JnSO.SjbJ, Height), 0, false);
							}
							bounds = Bounds;
							// Right edge, same idea: with a tab control Width of 400, SjbJ 1 and
							// bounds.X 350, the strip is at local X = 400-1-350 = 49, which is the
							// tab control's column 399.
							if (bounds.Right > JnSO.Width - JnSO.SjbJ)
							{
								graphics.SetupGraphics(XIlm.RIly.LEms.ImagesOverwrite, null);
								graphics.DrawFilledRectangle(kW4.DWL.tW9(JnSO.Enabled), new Rectangle(JnSO.Width - JnSO.SjbJ - bounds.X, 0, JnSO.SjbJ, Height), 0, false);
							}
						}
					}
				}
				catch (Exception e)
				{
					dITI.wITl.VITc("", e);
				}
			}
			/// <summary>
			/// A positive A9B result for the page's PageTextLangKey selects the localised string;
			/// otherwise the page's Control.Text is used. Layout measures this string, so changing
			/// it changes the button width in the horizontal strip and the column width in vertical
			/// mode.
			/// </summary>
			internal string GnUa() // Gets the name of the page
			{
				if (G9H.L9r.A9B(VnS7.PageTextLangKey) > 0)
					return application.bIs1().GetString(VnS7.PageTextLangKey);
				return ((Control)VnS7).Text;
			}
			/// <summary>
			/// Left inset of the text: margin, image, margin. MoveSizeControlsHorizontal also adds
			/// it to the measured text width.
			/// </summary>
			internal int enUq()
			{
				return JnSO.Wjbi + JnSO.Gjb5 + JnSO.Wjbi;
			}
			/// <summary>
			/// Space reserved to the right of the text. Yjb1 adds it to the widest text when sizing
			/// the vertical column.
			/// </summary>
			internal int rnUV()
			{
				return JnSO.Wjbi * 4;
			}
			/// <summary>
			/// Text is near-aligned horizontally, centred vertically, and single line. Ellipsis is
			/// used only once closeButton exists, and that control is created on first paint, so
			/// measurement before that uses the plain single-line format.
			/// </summary>
			internal TIIC.xIID AnUt()
			{
				var trimming = TIIC.xIID.wEm7.SingleLine;
				if (closeButton != null)
					trimming = TIIC.xIID.wEm7.SingleLineWithEllipsisEnd;
				return new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Centre, trimming, TIIC.xIID.cEmJ.None);
			}
			private void ClearPadding()
			{
				Bjnc = Padding.Empty;
				SjnT = Padding.Empty;
			}

			/// <summary>
			/// The properties below are hidden from the designer, property browsing and data
			/// binding, and pass through to members of mjEy.vjEZ. Some read one member and write
			/// another, for example InSn reads cjnj but writes Bjnc.
			/// </summary>
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			public Font OnUo => VjEG;

			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Font vnUP { set => SjEb = value; }

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DefaultValue(false)]
			[Bindable(false)]
			[Browsable(false)]
			public bool KnUz => ejnl;

			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[ReadOnly(true)]
			public Padding OnSI => cjnj;

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			public Padding InSn { get => cjnj; set => Bjnc = value; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Padding snSY => Fjn6;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Padding pnSX { get => Fjn6; set => SjnT = value; }

			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[ReadOnly(true)]
			public Color nnS2 => sjnU;

			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Bindable(false)]
			public Color AnSS => Ajng;

			/// <summary>
			/// Writes the base override and ljnh, then invalidates. BackColorOVERRIDE below writes
			/// the same two values without repainting.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Color bnSv
			{
				get => sjnU;
				set
				{
					base.BackColorOVERRIDE = value;
					ljnh = value;
					Invalidate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public new Color BackColorOVERRIDE { get => sjnU; set { base.BackColorOVERRIDE = value; ljnh = value; } }

			/// <summary>
			/// The foreground counterpart: writes base.ForeColorOVERRIDE and Rjn5, then repaints.
			/// ForeColorOVERRIDE below does the same writes without repainting.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Color anS4
			{
				get => Ajng;
				set
				{
					base.ForeColorOVERRIDE = value;
					Rjn5 = value;
					Invalidate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public new Color ForeColorOVERRIDE
			{ get => Ajng; set { base.ForeColorOVERRIDE = value; Rjn5 = value; } }

			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Image nnSC => fjnW;

			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public ImageLayout snSA => NjnD;

			[ReadOnly(true)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Image hnSN { get => fjnW; set => gjnA = value; }

			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			public ImageLayout lnSB { get => NjnD; set => ujnN = value; }
		}

		// Custom page button 'X' for closing the tab page
		public class bnS3 : mjEy.vjEZ
		{
			private readonly zIfU.BFData application;
			/// <summary>
			/// The page button that owns this control. Its enabled state gates clicks, and its page
			/// and tab control are the target of the close event.
			/// </summary>
			private readonly FnUe pageButton;

			public bnS3(zIfU.BFData app, FnUe button)
			{
				FnLg.znLS.zY7Q();

				// Default properties
				BFControlScaleMode = ElvoRio.BFPublicEnums.ControlScaleModeEnum.Never;
				application = app;
				pageButton = button;

				ClearPadding();
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
				// Combined with SupportsTransparentBackColor, the transparent back colour lets the
				// page button's background show through wherever OnPaint draws no highlight.
				BackColorOVERRIDE = Color.Transparent;
			}

			// Handling events
			protected override void OnMouseClick(MouseEventArgs e)
			{
				try
				{
					// A disabled page button ignores the close click, but the base click handling
					// still runs.
					if (e.Button == MouseButtons.Left)
						if (((Control)pageButton).Enabled)
							pageButton.JnSO.HandlerTabMiddleClicked?.Invoke(pageButton.VnS7); // Same as the middle click, which closes the tab
					base.OnMouseClick(e);
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseDown(MouseEventArgs e)
			{
				try
				{
					base.OnMouseDown(e);
					// The mouse handlers in this class only repaint, so OnPaint reflects the
					// current mouse state.
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseUp(MouseEventArgs e)
			{
				try
				{
					base.OnMouseUp(e);
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseEnter(EventArgs e)
			{
				try
				{
					base.OnMouseEnter(e);
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseMove(MouseEventArgs e)
			{
				try
				{
					base.OnMouseMove(e);
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			protected override void OnMouseLeave(EventArgs e)
			{
				try
				{
					base.OnMouseLeave(e);
					Invalidate();
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception);
				}
			}
			public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
			{
				var result = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
				return result;
			}

			// Convert to string
			public override string ToString()
			{
				return "Close Page Button for page '" + pageButton.GnUa();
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
						// Highlight and border
						QUARERA.WindowsFormsExtensions.aKP(this);
						// When gjEx holds, a highlight fill and a border one scaled pixel wide are
						// drawn before the image.
						if (gjEx)
						{
							graphics.DrawFilledRectangle(kW4.DWL.aWN(true), new Rectangle(0, 0, Width, Height));
							graphics.DrawBorderInside(new Rectangle(0, 0, Width, Height), zIfU.BFData.YIBH().IUE(BFMonitorScale, 1, true), kW4.DWL.tW9(true));
						}

						// Draw image
						var margin = zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true);
						// Example: in a 20 by 20 control with a scaled margin of 4, the image is
						// 12 by 12 at (4,4).
						var imageBounds = new Rectangle(margin, margin, Width - margin * 2, Height - margin * 2);
						using (var image = EIkN.lIkR.pEtV.OEtt().KImx(imageBounds.Width, imageBounds.Height, out _, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL))
							graphics.xIl8(image, imageBounds);
					}
				}
				catch (Exception e)
				{
					dITI.wITl.VITc("", e);
				}
			}
			private void ClearPadding()
			{
				Bjnc = Padding.Empty;
				SjnT = Padding.Empty;
			}

			[ReadOnly(true)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Font OnSZ => VjEG;

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Font vnSm { set => SjEb = value; }

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DefaultValue(false)]
			[Bindable(false)]
			[Browsable(false)]
			public bool lnS1 => ejnl;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			public Padding vnSp => cjnj;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[Bindable(false)]
			public Padding AnSq { get => cjnj; set => Bjnc = value; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Padding TnSt => Fjn6;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			public Padding mnSo { get => Fjn6; set => SjnT = value; }

			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Color NnSP => sjnU;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[ReadOnly(true)]
			[Bindable(false)]
			public Color gnSz => Ajng;

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Color engj
			{
				get => sjnU;
				set
				{
					base.BackColorOVERRIDE = value;
					ljnh = value;
					Invalidate();
				}
			}

			// Hide standard color property
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Bindable(false)]
			public new Color BackColorOVERRIDE { get => sjnU; set { base.BackColorOVERRIDE = value; ljnh = value; } }

			[Bindable(false)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public Color Dng6
			{
				get => Ajng;
				set
				{
					base.ForeColorOVERRIDE = value;
					Rjn5 = value;
					Invalidate();
				}
			}

			// Hide standard color property
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[ReadOnly(true)]
			[Bindable(false)]
			public new Color ForeColorOVERRIDE
			{ get => Ajng; set { base.ForeColorOVERRIDE = value; Rjn5 = value; } }

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public Image Cng2 => fjnW;
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public ImageLayout BngS => NjnD;

			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Image vngv { get => fjnW; set => gjnA = value; }

			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			public ImageLayout NngQ { get => NjnD; set => ujnN = value; }
		}
	}
}
