/*
 * Builds GDI+ fonts sized in pixels and optionally scaled for a monitor, applies them across a
 * control tree, and paints tool strips and menus with a themed renderer. Font building tries a
 * configured font name first, then system menu fonts and fixed fallback names; BuildFontWorker
 * rejects any font whose family was substituted, and GetFontSizePx clamps every size to 4–200 px
 * before scaling. SetControlDefaultFontScaledWithFontModeUITHREADONLY starts a pass that recurses
 * through SetControlDefaultFontScaled_ProcessControlUITHREADONLY and hands every tool strip to the
 * tool-strip routine. Fonts in a pass are shared through a dictionary keyed by BuildFontCacheKey,
 * which is either per pass or owned by a ThemedForm. The tool-strip routine installs
 * ToolStripThemeRenderer, rebuilds its four style fonts and fixes strip and item sizes. Static
 * state holds best-fit text sizes and loaded private font collections.
 */
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace WmB;

public static partial class zms
{
	/// <summary>
	/// Supplies the raw font file bytes to LoadCustomFont, which invokes it only when no collection
	/// is cached under the requested name; returning null makes that load fail.
	/// </summary>
	public delegate byte[] zEyU();

	/// <summary>
	/// Holder for private font collections, reached only through CustomFontsLock so that
	/// LoadCustomFont can do its lookup and insert inside one lock scope.
	/// </summary>
	internal class CustomFontCollections
	{
		/// <summary>
		/// Keyed by the name passed to LoadCustomFont; LoadCustomFont only adds entries and always
		/// builds fonts from the first family of a collection.
		/// </summary>
		internal ConcurrentDictionary<string, PrivateFontCollection> Fonts;

		public CustomFontCollections()
		{
			Fonts = new ConcurrentDictionary<string, PrivateFontCollection>();
		}
	}

	/// <summary>
	/// Drop-down strips (context menus and any ToolStripDropDown) get fully custom painting. Other
	/// strips use custom painting only where their connected area is empty and otherwise defer to
	/// the professional renderer. Every override logs and swallows exceptions so a painting failure
	/// never escapes into the WinForms paint loop. The four font properties are assigned from
	/// outside by the tool-strip setup routine.
	/// </summary>
	internal class ToolStripThemeRenderer : ToolStripProfessionalRenderer
	{
		/// <summary>
		/// Set each time a drop-down's image margin is painted and reused by menu item, image and
		/// check painting. It stays empty until the first margin is painted, and OnRenderItemImage
		/// falls back to the item's own image rectangle while its width is 0.
		/// </summary>
		private Rectangle imageMarginBounds;

		/// <summary>
		/// Monitor handed to every scaled size calculation in this renderer; the tool-strip setup
		/// refreshes it on each pass, so scaled sizes follow the strip to another monitor.
		/// </summary>
		private hIgO.fIgK monitorScale;

		/// <summary>
		/// Disposed and replaced as a set by the tool-strip setup; while null, GetItemFont falls
		/// back to the next font in its order and finally to the item's own font.
		/// </summary>
		internal Font BoldFont { get; set; }

		internal Font RegularFont { get; set; }

		internal Font ItalicFont { get; set; }

		internal Font UnderlineFont { get; set; }

		internal hIgO.fIgK MonitorScale
		{
			get
			{
				return monitorScale;
			}
			set
			{
				monitorScale = value;
			}
		}

		internal ToolStripThemeRenderer(hIgO.fIgK monitor)
			: base()
		{
			imageMarginBounds = Rectangle.Empty;
			MonitorScale = monitor;
			// Turns off the professional renderer's rounded corners; OnRenderToolStripBorder also
			// clears the flag again before drawing its plain border.
			RoundedEdges = false;
		}

		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			try
			{
				if (IsDropDownToolStrip(e.ToolStrip))
				{
					// The bounds are recorded before painting so later item callbacks on the same
					// drop-down can size check boxes and images to the margin width.
					imageMarginBounds = e.AffectedBounds;
					XIlm.RIly.DrawFilledRectangle(e.Graphics, kW4.DWL.mWA(true), e.AffectedBounds);
				}
				else
				{
					base.OnRenderImageMargin(e);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Shared background painter for buttons, labels and status labels. It reports the pressed
		/// and hovered state it used, so callers can add decorations consistent with the
		/// background. Because it clears the whole item Graphics, any earlier painting on that item
		/// is lost. On an exception both out values are set to false, which satisfies the C#
		/// definite-assignment rule and keeps callers from drawing hover extras.
		/// </summary>
		private void RenderItemBackgroundWORKER(Graphics g, ToolStripItem item, bool needsBorderOnPressedOrHovered, out bool isPressed, out bool isHovered)
		{
			try
			{
				isPressed = item.Pressed;
				isHovered = item.Selected;
				YET7.pETO checkableItem = item as YET7.pETO;
				// A checked item of type YET7.pETO counts as pressed, so a toggled button keeps
				// its pressed colour while it is not being clicked.
				if (checkableItem != null && checkableItem.Checked)
				{
					isPressed = true;
				}
				if (isPressed | isHovered)
				{
					g.Clear(kW4.DWL.BW0(item.Enabled, isPressed, isHovered));
				}
				else
				{
					g.Clear(kW4.DWL.mWA(true));
				}
				// The border rectangle starts at 0,0 and spans the item's size because item
				// painting happens in item-local coordinates.
				if (needsBorderOnPressedOrHovered && (isPressed | isHovered))
				{
					XIlm.RIly.DrawBorderInside(g, new Rectangle(0, 0, item.Bounds.Width, item.Bounds.Height), 1, kW4.DWL.tW9(item.Enabled), Color.Transparent);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				isPressed = false;
				isHovered = false;
			}
		}

		/// <summary>
		/// Buttons and drop-down buttons get the inner border when pressed or hovered; labels and
		/// status labels further down pass false and only get the background.
		/// </summary>
		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs a)
		{
			RenderItemBackgroundWORKER(a.Graphics, a.Item, needsBorderOnPressedOrHovered: true, out var _, out var _);
		}

		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs a)
		{
			RenderItemBackgroundWORKER(a.Graphics, a.Item, needsBorderOnPressedOrHovered: true, out var _, out var _);
		}

		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs a)
		{
			// After the shared background, vuE draws over the full item rectangle with a downward
			// arrow and returns ButtonRect. Only that sub-rectangle gets the extra border while
			// the item is pressed or hovered.
			RenderItemBackgroundWORKER(a.Graphics, a.Item, needsBorderOnPressedOrHovered: true, out var isPressed, out var isHovered);
			using Rendering.xIIa xIIa = Rendering.xIIa.nIIV(a.Graphics);
			bul.BFColourControlsTools.vuE(MonitorScale, xIIa, new Rectangle(0, 0, a.Item.Width, a.Item.Height), true, a.Item.Enabled, false, false, ArrowDirection.Down, out var ButtonRect);
			if (isPressed | isHovered)
			{
				xIIa.DrawBorderInside(ButtonRect, 1, kW4.DWL.tW9(true, true));
			}
		}

		protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
		{
			RenderItemBackgroundWORKER(e.Graphics, e.Item, needsBorderOnPressedOrHovered: false, out var _, out var _);
		}

		protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
		{
			RenderItemBackgroundWORKER(e.Graphics, e.Item, needsBorderOnPressedOrHovered: false, out var _, out var _);
		}

		/// <summary>
		/// Drop-downs are cleared with one colour and return at once. A strip with an empty
		/// connected area gets its BackColor forced to the themed colour and its affected bounds
		/// filled. A strip with a non-empty connected area goes to the base renderer.
		/// </summary>
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			try
			{
				if (IsDropDownToolStrip(e.ToolStrip))
				{
					e.Graphics.Clear(kW4.DWL.BW0(true));
					return;
				}
				if (IsConnectedAreaEmpty(e.ToolStrip, null, e.ConnectedArea))
				{
					// Comparing first avoids reassigning BackColor on every paint when it already
					// holds the themed colour.
					if (e.ToolStrip.BackColor != kW4.DWL.mWA(true))
					{
						e.ToolStrip.BackColor = kW4.DWL.mWA(true);
					}
					XIlm.RIly.DrawFilledRectangle(e.Graphics, kW4.DWL.mWA(true), e.AffectedBounds);
				}
				else
				{
					base.OnRenderToolStripBackground(e);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Drop-downs get a one-pixel border inside their client rectangle, and strips with a
		/// connected area use the base border. Every other strip gets only a single line along its
		/// bottom edge, unless it is a jEXm.rEXy whose sEXp flag is set, in which case no border is
		/// drawn.
		/// </summary>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			try
			{
				if (IsDropDownToolStrip(e.ToolStrip))
				{
					using (Rendering.xIIa xIIa = Rendering.xIIa.nIIV(e.Graphics))
					{
						xIIa.DrawBorderInside(e.ToolStrip.ClientRectangle, 1, kW4.DWL.tW9(true), Color.Transparent);
					}
					return;
				}
				if (!IsConnectedAreaEmpty(e.ToolStrip, null, e.ConnectedArea))
				{
					base.OnRenderToolStripBorder(e);
					return;
				}
				if (RoundedEdges)
				{
					RoundedEdges = false;
				}
				jEXm.rEXy borderlessToolStrip = e.ToolStrip as jEXm.rEXy;
				if (borderlessToolStrip != null && borderlessToolStrip.sEXp)
				{
					return;
				}
				using (Pen pen = juY.xuc.nuX(true, false, false))
				{
					// Bottom - 1 keeps the line on the last visible pixel row; Bottom itself lies
					// just outside the client rectangle.
					e.Graphics.DrawLine(pen, 0, e.ToolStrip.ClientRectangle.Bottom - 1, e.ToolStrip.ClientRectangle.Width, e.ToolStrip.ClientRectangle.Bottom - 1);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Replaces the base arrow entirely: the arrow is drawn by vuE across the whole item
		/// rectangle in the requested direction. Nothing is drawn when the event has no item.
		/// </summary>
		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs eNOGRAPHICS)
		{
			try
			{
				using Rendering.xIIa xIIa = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics);
				if (eNOGRAPHICS.Item != null)
				{
					bul.BFColourControlsTools.vuE(MonitorScale, xIIa, new Rectangle(0, 0, eNOGRAPHICS.Item.Width, eNOGRAPHICS.Item.Height), true, eNOGRAPHICS.Item.Enabled, false, false, eNOGRAPHICS.Direction, out var _);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			try
			{
				// Inset two pixels on the left and one on the right; for a 120 px wide item the
				// rectangle covers x = 2 to 118, width 117.
				Rectangle rectangle = new Rectangle(2, 0, e.Item.Bounds.Width - 3, e.Item.Bounds.Height);
				// A selected, enabled item gets a highlight fill and border and returns at once. A
				// disabled item under the mouse falls through, as if it were not selected.
				if (e.Item.Selected && e.Item.Enabled)
				{
					XIlm.RIly.DrawFilledRectangle(e.Graphics, kW4.DWL.BW0(true, true), rectangle);
					XIlm.RIly.DrawBorderInside(e.Graphics, rectangle, 1, kW4.DWL.tW9(true));
					return;
				}
				MEvS.kEvU menuItem = e.Item as MEvS.kEvU;
				// Only kEvU items with an overridden back colour are painted here; other
				// unselected items keep the drop-down background. After the custom fill, the
				// recorded image margin is refilled with the margin colour so the margin keeps its
				// look.
				if (menuItem != null && menuItem.BackColorIsOverridden)
				{
					XIlm.RIly.DrawFilledRectangle(e.Graphics, menuItem.EEvb, rectangle);
					XIlm.RIly.DrawFilledRectangle(e.Graphics, kW4.DWL.mWA(true), imageMarginBounds);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
		{
			try
			{
				// Drop-down item backgrounds are cleared to a flat colour; other strips keep the
				// base behaviour.
				if (IsDropDownToolStrip(e.ToolStrip))
				{
					e.Graphics.Clear(kW4.DWL.BW0(true));
				}
				else
				{
					base.OnRenderItemBackground(e);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Only Sjnp.zjnw items get custom image drawing; all others and any image that
		/// DrawItemImage declines go to the base renderer. The target size starts at a scaled 16
		/// px. It is capped at the image rectangle height on non-drop-downs, then capped again at
		/// that height minus a scaled 2 px. For example, if IUE maps 16 to 24 and 2 to 3 and the
		/// rectangle is 22 px high, the size becomes 22 and then 19.
		/// </summary>
		protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs eNOGRAPHICS)
		{
			try
			{
				Sjnp.zjnw zjnw = eNOGRAPHICS.Item as Sjnp.zjnw;
				if (zjnw == null)
				{
					base.OnRenderItemImage(eNOGRAPHICS);
					return;
				}
				using Rendering.xIIa xIIa = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics);
				int num = zIfU.BFData.YIBH().IUE(MonitorScale, 16, true);
				Rectangle imageRectangle;
				// In a drop-down the image is centred in the full margin column rather than in the
				// item's image rectangle, so images line up with check marks drawn in the same
				// column.
				if (IsDropDownToolStrip(eNOGRAPHICS.ToolStrip) && imageMarginBounds.Width > 0)
				{
					imageRectangle = new Rectangle(0, 0, imageMarginBounds.Width, eNOGRAPHICS.Item.Height);
				}
				else
				{
					imageRectangle = eNOGRAPHICS.ImageRectangle;
					if (num > imageRectangle.Height)
					{
						num = imageRectangle.Height;
					}
				}
				if (num > imageRectangle.Height - zIfU.BFData.YIBH().IUE(MonitorScale, 2, true))
				{
					num = imageRectangle.Height - zIfU.BFData.YIBH().IUE(MonitorScale, 2, true);
				}
				if (!DrawItemImage(xIIa, imageRectangle, zjnw.ImagesGetImageForScaling(num, out var _), num))
				{
					base.OnRenderItemImage(eNOGRAPHICS);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Centres a size × size square inside bounds using integer division: bounds 0,0,30,22 with
		/// size 16 give x = 7 and y = 3. It returns false without drawing when image.wIjp() is
		/// true, which callers treat as "let the base renderer draw". In the Debug theme mode an
		/// extra call is made on the drawn rectangle.
		/// </summary>
		private bool DrawItemImage(Rendering.xIIa graphics, Rectangle bounds, mIj5.gIjh image, int size)
		{
			if (image.wIjp())
			{
				return false;
			}
			Rectangle rectangle = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
			graphics.SetupGraphics(XIlm.RIly.LEms.ImagesBlend);
			graphics.xIl8(image, rectangle);
			if (kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
			{
				SWG.DWo.jWb(graphics, rectangle);
			}
			return true;
		}

		/// <summary>
		/// Only checked kEvU items on drop-downs are drawn here; other strips use the base check.
		/// Unchecked or other items get nothing. The highlight box covers the margin column with
		/// the same two-pixel left and one-pixel right inset as menu item backgrounds. An item with
		/// its own image stops after the highlight, leaving the image to OnRenderItemImage.
		/// </summary>
		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs eNOGRAPHICS)
		{
			try
			{
				using Rendering.xIIa xIIa = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics);
				if (!IsDropDownToolStrip(eNOGRAPHICS.ToolStrip))
				{
					base.OnRenderItemCheck(eNOGRAPHICS);
					return;
				}
				MEvS.kEvU menuItem = eNOGRAPHICS.Item as MEvS.kEvU;
				if (menuItem == null || !menuItem.Checked)
				{
					return;
				}
				Rectangle rectangle = new Rectangle(2, 0, imageMarginBounds.Width - 3, eNOGRAPHICS.Item.Height);
				xIIa.DrawFilledRectangle(kW4.DWL.BW0(true, true), rectangle);
				xIIa.DrawBorderInside(rectangle, 1, kW4.DWL.tW9(true, true));
				if (menuItem.HasImage)
				{
					return;
				}
				// Shrinks the box by 15 % of its width on every side before drawing the check
				// image. With a width of 26, num = (int)3.9 = 3, so the box moves 3 px right and
				// down and loses 6 px of width and height.
				int num = (int)((decimal)rectangle.Width * 0.15m);
				rectangle.X += num;
				rectangle.Y += num;
				rectangle.Width -= num * 2;
				rectangle.Height -= num * 2;
				// The image is requested at the shrunken height but drawn as a square of the
				// shrunken width, centred by DrawItemImage.
				DrawItemImage(xIIa, rectangle, EIkN.lIkR.PEVq.UEVV().oImV(rectangle.Height, out var _, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL), rectangle.Width);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			try
			{
				// Drop-down separators become a 2 px horizontal band at the vertical middle: for a
				// 7 px high item, num = 7 / 2 - 1 = 2, so the band covers rows 2 and 3, starting
				// at the strip's left padding.
				if (e.ToolStrip != null && IsDropDownToolStrip(e.ToolStrip))
				{
					int num = e.Item.Height / 2 - 1;
					Rectangle bounds = e.Item.Bounds;
					XIlm.RIly.DrawFilledRectangle(e.Graphics, kW4.DWL.mWA(true), new Rectangle(e.ToolStrip.Padding.Left, num, bounds.Width, 2));
				}
				else if (IsConnectedAreaEmpty(e.ToolStrip, e.Item, Rectangle.Empty))
				{
					// Horizontal-strip separators are cleared and get a vertical line through the
					// centre column, from y = 1 to two pixels above the bottom.
					e.Graphics.Clear(kW4.DWL.mWA(true));
					using Pen pen = juY.xuc.nuX(true, false, false);
					e.Graphics.DrawLine(pen, e.Item.Width / 2, 1, e.Item.Width / 2, e.Item.Height - 2);
				}
				else
				{
					base.OnRenderSeparator(e);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs eNOGRAPHICS)
		{
			try
			{
				// Empty or whitespace-only text draws nothing, not even an empty layout pass.
				if (string.IsNullOrWhiteSpace(eNOGRAPHICS.Text))
				{
					return;
				}
				using Rendering.xIIa xIIa = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics);
				Color color;
				Rectangle rectangle;
				TIIC.xIID xIID;
				if (IsDropDownToolStrip(eNOGRAPHICS.ToolStrip))
				{
					// Colour precedence in drop-downs: a disabled item always uses the disabled
					// colour, otherwise an overridden fore colour on a kEvU item beats the default
					// colour.
					color = kW4.DWL.FWD(true);
					MEvS.kEvU menuItem = eNOGRAPHICS.Item as MEvS.kEvU;
					if (menuItem != null && menuItem.ForeColorIsOverridden)
					{
						color = menuItem.YErl;
					}
					if (!eNOGRAPHICS.Item.Enabled)
					{
						color = kW4.DWL.FWD(false);
					}
					// The text box runs from the event's text X across the item's content width
					// and uses the item's full height, centred vertically, on a single line ending
					// in an ellipsis when clipped.
					rectangle = new Rectangle(eNOGRAPHICS.TextRectangle.X, 0, eNOGRAPHICS.Item.ContentRectangle.Width, eNOGRAPHICS.Item.Height);
					xIID = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Centre, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.Hide);
				}
				else
				{
					// Content rectangle inset 2 px on each side. With an image, the box is pushed
					// right by the gap between content and text starts: content X 2 and text X 22
					// give p = 20, so X becomes 24 and the width shrinks by 20.
					rectangle = new Rectangle(eNOGRAPHICS.Item.ContentRectangle.X + 2, eNOGRAPHICS.Item.ContentRectangle.Y, eNOGRAPHICS.Item.ContentRectangle.Width - 4, eNOGRAPHICS.Item.ContentRectangle.Height);
					if (eNOGRAPHICS.Item.Image != null)
					{
						int p = eNOGRAPHICS.TextRectangle.X - eNOGRAPHICS.Item.ContentRectangle.X;
						rectangle.X += p;
						rectangle.Width -= p;
					}
					color = kW4.DWL.FWD(true);
					if (!eNOGRAPHICS.Item.Enabled)
					{
						color = kW4.DWL.FWD(false);
					}
					xIID = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.Hide);
					// The near/near defaults are replaced by the item's own TextAlign before
					// drawing.
					xIID.rII0(eNOGRAPHICS.Item.TextAlign);
				}
				xIIa.DrawString(eNOGRAPHICS.Text, GetItemFont(eNOGRAPHICS.Item), color, default(Color?), rectangle, xIID);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Font order: underline for kEvU items with qEvM set, then bold for those with REv5 set,
		/// then the regular renderer font, then the item's own font. Each renderer font is used
		/// only when it is not null.
		/// </summary>
		private Font GetItemFont(ToolStripItem item)
		{
			MEvS.kEvU menuItem = item as MEvS.kEvU;
			if (menuItem != null)
			{
				if (menuItem.qEvM && UnderlineFont != null)
				{
					return UnderlineFont;
				}
				if (menuItem.REv5 && BoldFont != null)
				{
					return BoldFont;
				}
			}
			if (RegularFont != null)
			{
				return RegularFont;
			}
			return item.Font;
		}

		/// <summary>
		/// With an item on a drop-down it always reports false. Otherwise a rectangle with zero
		/// width or zero height, including Rectangle.Empty, counts as empty.
		/// </summary>
		private bool IsConnectedAreaEmpty(ToolStrip toolStrip, ToolStripItem item, Rectangle connectedArea)
		{
			if (item != null && IsDropDownToolStrip(toolStrip))
			{
				return false;
			}
			return connectedArea.Width * connectedArea.Height == 0;
		}
	}

	/// <summary>
	/// Pixel constants matching the literal default size (12), lower bound (4) and upper bound
	/// (200) used by the font methods below; those methods use the literals directly.
	/// </summary>
	public const decimal nm3 = 12m;

	public const decimal ami = 4m;

	public const decimal FmM = 200m;

	/// <summary>
	/// Checked at the start of each scaling pass in
	/// SetControlDefaultFontScaledWithFontModeUITHREADONLY; when its value is true the pass returns
	/// before touching any control.
	/// </summary>
	internal static readonly YIyE.jIyj FontScalingDisabledSetting = new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(~1619615880 ^ -1613215837 ^ BnLs.inLf.pn4Q.anLi), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_5_Seconds, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);

	/// <summary>
	/// When its value is non-empty, BuildDefaultFont and BuildDefaultFontSpecificSizeDONOTUSE try
	/// that font name before any fallback. The value is loaded on demand whenever YIZt is false.
	/// </summary>
	internal static readonly DIml.FIyz DefaultFontNameSetting = new DIml.FIyz(BFSettingModeEnum.Registry_LoadSaveCached, null, "", InH5.AnHh.KnQX(1481407671 ^ 1980453831 ^ BnLs.inLf.pn4Q.bn42), "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_5_Seconds);

	/// <summary>
	/// Read by vmK; any stored value above 4 replaces the computed default size regardless of the
	/// requested percentage.
	/// </summary>
	internal static readonly AIyS.lIyU DefaultFontSizeSetting = new AIyS.lIyU(BFSettingModeEnum.Registry_LoadSaveCached, null, "", InH5.AnHh.KnQX(-230338834 ^ -1126687570 ^ BnLs.inLf.pn4Q.Qn4F), 0m, 0m, 0m, 200m, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.Cache_5_Seconds);

	/// <summary>
	/// Maps a key built from style, bounds, padding, maximum size and text to the last pixel size
	/// CalculateBestFontSizeTHROWS settled on. Only positive cached sizes are reused.
	/// </summary>
	private static readonly ConcurrentDictionary<string, decimal> BestFontSizeCache = new ConcurrentDictionary<string, decimal>();

	/// <summary>
	/// Wraps the single CustomFontCollections instance; LoadCustomFont performs its lookup, load
	/// and insert inside one Lock(...) using-scope and reaches the collections through hEe6().
	/// </summary>
	private static readonly hIMT.TIMd<CustomFontCollections> CustomFontsLock = new hIMT.TIMd<CustomFontCollections>(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1926461354 ^ BnLs.inLf.pn4Q.TnWW), null, false);

	/// <summary>
	/// Convenience overload that discards the chosen font name.
	/// </summary>
	[BFCallableMethod]
	public static Font BuildDefaultFont(hIgO.fIgK monitor, bool scaleFontSize = true, FontStyle fontStyle = FontStyle.Regular, BuildDefaultFontSizePercentEnum fontSizePercent = BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal fontSizeOverridePx = 0m)
	{
		string fontNameOut = "";
		return BuildDefaultFont(monitor, scaleFontSize, out fontNameOut, fontStyle, fontSizePercent, fontSizeOverridePx);
	}

	/// <summary>
	/// Tries fonts in a fixed order and returns the first that builds with the requested family.
	/// The order is: the configured name; the system menu font name at the override size; the menu
	/// font name at its own size adjusted by vmK; two fixed names; a third fixed name half a pixel
	/// smaller; and the system default font name. If everything throws, it returns
	/// SystemFonts.DefaultFont.
	/// </summary>
	[BFCallableMethod]
	public static Font BuildDefaultFont(hIgO.fIgK monitor, bool scaleFontSize, out string fontNameOut, FontStyle fontStyle = FontStyle.Regular, BuildDefaultFontSizePercentEnum fontSizePercent = BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal fontSizeOverridePx = 0m)
	{
		try
		{
			decimal num = fontSizeOverridePx;
			// An override of 4 px or less counts as "no override". The size then comes from vmK,
			// e.g. a 12 px base with a percent value of 110 gives 13.2 px when no stored size
			// applies.
			if (num <= 4m)
			{
				num = vmK(12m, fontSizePercent);
			}
			if (!DefaultFontNameSetting.YIZt)
			{
				DefaultFontNameSetting.LoadSetting();
			}
			// The configured-name path calls the Font constructor directly instead of
			// BuildFontWorker, so a substituted family is not detected here; only an exception
			// moves on to the fallbacks.
			if (DefaultFontNameSetting.PnDx().Length > 0)
			{
				try
				{
					fontNameOut = DefaultFontNameSetting.PnDx();
					return new Font(fontNameOut, GetFontSizePx(monitor, scaleFontSize, num), fontStyle, GraphicsUnit.Pixel);
				}
				catch (Exception exIGNORED)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1404379471 ^ BnLs.inLf.pn4Q.sn4E) + DefaultFontNameSetting.PnDx(), exIGNORED, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				}
			}
			Font font;
			try
			{
				// Only an explicit override above 4 px is tried at exactly that size with the menu
				// font name. If it fails, the next step uses the menu font's own size instead.
				if (fontSizeOverridePx > 4m)
				{
					using Font systemMenuFont = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.MenuFont);
					font = BuildFontWorker(monitor, systemMenuFont.Name, scaleFontSize, fontSizeOverridePx, fontStyle, out fontNameOut);
					if (font != null)
					{
						return font;
					}
				}
				using (Font menuFont = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.MenuFont))
				{
					decimal num2 = menuFont.GetFontSizePixelsAsDecimal();
					// A menu font size below 4 px, including the 0 that GetFontSizePixelsAsDecimal
					// returns for unsupported units, is replaced by 12 px before percent scaling.
					if (num2 < 4m)
					{
						num2 = 12m;
					}
					font = BuildFontWorker(monitor, menuFont.Name, scaleFontSize, vmK(num2, fontSizePercent), fontStyle, out fontNameOut);
					if (font != null)
					{
						return font;
					}
				}
			}
			catch (Exception exIGNORED)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(-706711971 ^ -882762298 ^ BnLs.inLf.pn4Q.xnW0), exIGNORED, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(693565282 ^ 1244922940 ^ BnLs.inLf.pn4Q.LnLm), scaleFontSize, num, fontStyle, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(-848854757 ^ -802306642 ^ BnLs.inLf.pn4Q.Ln4p), scaleFontSize, num, fontStyle, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			// This third fixed fallback name is tried half a pixel smaller than the others.
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(-307839273 ^ -1226550912 ^ BnLs.inLf.pn4Q.Yn4z), scaleFontSize, num - 0.5m, fontStyle, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			using Font defaultFont = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.DefaultFont);
			// Final in-range fallback: the system default font's family at the computed size;
			// unlike BuildFontWorker it does not check for substitution.
			fontNameOut = defaultFont.Name;
			return new Font(fontNameOut, GetFontSizePx(monitor, scaleFontSize, num), fontStyle, GraphicsUnit.Pixel);
		}
		catch (Exception exIGNORED)
		{
			dITI.wITl.VITc("", exIGNORED, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			fontNameOut = SystemFonts.DefaultFont.Name;
			return SystemFonts.DefaultFont;
		}
	}

	/// <summary>
	/// Same fallback order as BuildDefaultFont, but every attempt uses the caller's exact pixel
	/// size with no percent or stored-size adjustment. It has no separate override step, and its
	/// three fixed fallback names differ from BuildDefaultFont's. CalculateBestFontSizeTHROWS uses
	/// it with scaling off, so the size is only clamped to 4–200 px.
	/// </summary>
	[BFCallableMethod]
	public static Font BuildDefaultFontSpecificSizeDONOTUSE(hIgO.fIgK monitor, bool scaleFontSize, FontStyle fontStyle, decimal fontSizePx, out string fontNameOut)
	{
		try
		{
			if (!DefaultFontNameSetting.YIZt)
			{
				DefaultFontNameSetting.LoadSetting();
			}
			if (DefaultFontNameSetting.PnDx().Length > 0)
			{
				try
				{
					fontNameOut = DefaultFontNameSetting.PnDx();
					return new Font(fontNameOut, GetFontSizePx(monitor, scaleFontSize, fontSizePx), fontStyle, GraphicsUnit.Pixel);
				}
				catch (Exception exIGNORED)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(50030686 ^ 531702357 ^ BnLs.inLf.pn4Q.Ln4p) + DefaultFontNameSetting.PnDx(), exIGNORED, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				}
			}
			using (Font font = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.MenuFont))
			{
				Font font2 = BuildFontWorker(monitor, font.Name, scaleFontSize, fontSizePx, fontStyle, out fontNameOut);
				if (font2 != null)
				{
					return font2;
				}
			}
			Font font3 = BuildFontWorker(monitor, InH5.AnHh.KnQX(545061979 ^ 547748261 ^ BnLs.inLf.pn4Q.FnWl), scaleFontSize, fontSizePx, fontStyle, out fontNameOut);
			if (font3 != null)
			{
				return font3;
			}
			font3 = BuildFontWorker(monitor, InH5.AnHh.KnQX(-230338834 ^ -1598049103 ^ BnLs.inLf.pn4Q.Wn4R), scaleFontSize, fontSizePx, fontStyle, out fontNameOut);
			if (font3 != null)
			{
				return font3;
			}
			font3 = BuildFontWorker(monitor, InH5.AnHh.KnQX(590266369 ^ 266773970 ^ BnLs.inLf.pn4Q.knWf), scaleFontSize, fontSizePx, fontStyle, out fontNameOut);
			if (font3 != null)
			{
				return font3;
			}
			using Font font4 = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.DefaultFont);
			fontNameOut = font4.Name;
			return new Font(fontNameOut, GetFontSizePx(monitor, scaleFontSize, fontSizePx), fontStyle, GraphicsUnit.Pixel);
		}
		catch (Exception exIGNORED)
		{
			dITI.wITl.VITc("", exIGNORED, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			fontNameOut = SystemFonts.DefaultFont.Name;
			return SystemFonts.DefaultFont;
		}
	}

	/// <summary>
	/// When the UI language name starts with one of three prefixes, the system menu font name is
	/// tried first. Then come two fixed names and finally a regular-style copy of the system
	/// default font. All attempts use vmK with a 13 px base. The last fallback keeps the default
	/// font's own size, so it is neither percent-adjusted nor monitor-scaled.
	/// </summary>
	[BFCallableMethod]
	public static Font BuildDefaultFontMonospaced(hIgO.fIgK monitor, bool scaleFontSize, out string fontNameOut, BuildDefaultFontSizePercentEnum fontSizePercent = BuildDefaultFontSizePercentEnum.Size_100_Percent)
	{
		try
		{
			Font font;
			string languageMui = AIdU.zId2.GetLanguageMui();
			if (qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -420864053 ^ BnLs.inLf.pn4Q.Tn48)) || qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(-185926398 ^ -1682894167 ^ BnLs.inLf.pn4Q.sn4E)) || qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(-298144049 << 2 ^ -940241557 ^ BnLs.inLf.pn4Q.xn4y)))
			{
				using Font font2 = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.MenuFont);
				font = BuildFontWorker(monitor, font2.Name, scaleFontSize, vmK(13m, fontSizePercent), FontStyle.Regular, out fontNameOut);
				if (font != null)
				{
					return font;
				}
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(888436872 << 4 ^ 1627478436 ^ BnLs.inLf.pn4Q.bn42), scaleFontSize, vmK(13m, fontSizePercent), FontStyle.Regular, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(-1093591618 ^ -1746325124 ^ BnLs.inLf.pn4Q.Tn48), scaleFontSize, vmK(13m, fontSizePercent), FontStyle.Regular, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			using Font font3 = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.DefaultFont);
			fontNameOut = font3.Name;
			// new Font(font3, FontStyle.Regular) creates an independent font, so disposing font3
			// at the end of the using scope does not affect the returned one.
			return new Font(font3, FontStyle.Regular);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		fontNameOut = SystemFonts.DefaultFont.Name;
		return new Font(SystemFonts.DefaultFont, FontStyle.Regular);
	}

	/// <summary>
	/// Monospaced variant at an exact pixel size: same language check and fallback order as
	/// BuildDefaultFontMonospaced, but the caller's size replaces the 13 px vmK value.
	/// </summary>
	[BFCallableMethod]
	public static Font BuildDefaultFontMonospacedSpecificSizeDONOTUSE(hIgO.fIgK monitor, bool scaleFontSize, decimal fontSizePx, out string fontNameOut)
	{
		try
		{
			Font font;
			string languageMui = AIdU.zId2.GetLanguageMui();
			if (qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(-1387356864 ^ -1341860261 ^ BnLs.inLf.pn4Q.Ln4p)) || qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(1901625209 >> 3 ^ 195697692 ^ BnLs.inLf.pn4Q.LnL5)) || qMW.QM4.StartsWithOrdinalIgnoreCase(languageMui, InH5.AnHh.KnQX(679816319 << 6 ^ 1559571913 ^ BnLs.inLf.pn4Q.Wn4G)))
			{
				using Font font2 = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.MenuFont);
				font = BuildFontWorker(monitor, font2.Name, scaleFontSize, fontSizePx, FontStyle.Regular, out fontNameOut);
				if (font != null)
				{
					return font;
				}
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(-1425942415 ^ -692065680 ^ BnLs.inLf.pn4Q.Wn4G), scaleFontSize, fontSizePx, FontStyle.Regular, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			font = BuildFontWorker(monitor, InH5.AnHh.KnQX(-276942087 ^ -1079423682 ^ BnLs.inLf.pn4Q.UnWX), scaleFontSize, fontSizePx, FontStyle.Regular, out fontNameOut);
			if (font != null)
			{
				return font;
			}
			using Font font3 = zmp.FontHelper.GetSystemFontNEEDSDISPOSE(SystemFonts.DefaultFont);
			fontNameOut = font3.Name;
			return new Font(font3, FontStyle.Regular);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		fontNameOut = SystemFonts.DefaultFont.Name;
		return new Font(SystemFonts.DefaultFont, FontStyle.Regular);
	}

	/// <summary>
	/// Builds one candidate font and returns null instead of throwing, clearing fontNameOut on
	/// failure. When a family is not installed, GDI+ substitutes another family, so a Name that
	/// differs from the request (ignoring case) is treated as failure. The substitute font is
	/// disposed before the throw so it does not leak.
	/// </summary>
	[BFCallableMethod]
	private static Font BuildFontWorker(hIgO.fIgK monitor, string fontName, bool scaleFontSize, decimal fontSizePX, FontStyle fontStyle, out string fontNameOut)
	{
		try
		{
			if (fontName == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-1093591618 ^ -1998610792 ^ BnLs.inLf.pn4Q.znWL));
			}
			fontNameOut = fontName;
			Font font = new Font(fontName, GetFontSizePx(monitor, scaleFontSize, fontSizePX), fontStyle, GraphicsUnit.Pixel);
			if (qMW.QM4.EqualsOrdinalIgnoreCase(font.Name, fontName))
			{
				return font;
			}
			string text = font.Name;
			font.Dispose();
			throw new Exception(InH5.AnHh.KnQX(-53543183 ^ -706812690 ^ BnLs.inLf.pn4Q.jn4w) + qMW.QM4.aZS(fontName) + InH5.AnHh.KnQX(~914771354 ^ -99954703 ^ BnLs.inLf.pn4Q.VnWg) + qMW.QM4.aZS(text));
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1979187347 ^ BnLs.inLf.pn4Q.Sn4H) + fontName, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			fontNameOut = "";
		}
		return null;
	}

	/// <summary>
	/// Returns the stored size when it is above 4 px; otherwise it returns recommended × (percent
	/// enum value / 100). For example, a 12 px base with an enum value of 110 gives 13.2, and a
	/// stored size of 4 or less is ignored.
	/// </summary>
	public static decimal vmK(decimal fontSizeRecommendedUnscaledPx = 12m, BuildDefaultFontSizePercentEnum fontSizePercent = BuildDefaultFontSizePercentEnum.Size_100_Percent)
	{
		if (!DefaultFontSizeSetting.YIZt)
		{
			DefaultFontSizeSetting.LoadSetting();
		}
		decimal num = DefaultFontSizeSetting.PnDx();
		if (num > 4m)
		{
			return num;
		}
		return fontSizeRecommendedUnscaledPx * ((decimal)(int)fontSizePercent / 100m);
	}

	/// <summary>
	/// Clamps the size to 4–200 px before any scaling (2.5 becomes 4, 250 becomes 200), then either
	/// returns it as a float or passes the clamped value through BU6 for the monitor. Because of
	/// the clamp, sizes below 4 px never reach a font.
	/// </summary>
	internal static float GetFontSizePx(hIgO.fIgK monitor, bool scaleFontSize, decimal fontSizePx)
	{
		if (fontSizePx < 4m)
		{
			fontSizePx = 4m;
		}
		if (fontSizePx > 200m)
		{
			fontSizePx = 200m;
		}
		if (scaleFontSize)
		{
			return (float)zIfU.BFData.YIBH().BU6(monitor, fontSizePx, false);
		}
		return (float)fontSizePx;
	}

	/// <summary>
	/// Replaces the sub-item's font with a copy in the new style; the given style replaces the old
	/// flags rather than adding to them. The previous font is not disposed here, and on failure the
	/// sub-item keeps its font.
	/// </summary>
	public static void AdjustFontStyleUITHREADONLY(ListViewItem.ListViewSubItem control, FontStyle fontStyle)
	{
		try
		{
			if (control == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-680101930 << 1 ^ -1650486578 ^ BnLs.inLf.pn4Q.VnWg));
			}
			control.Font = AdjustFontStyleUITHREADONLY_DONOTUSE(control.Font, fontStyle);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	/// <summary>
	/// Control version: the restyled copy is applied through SetControlFontUITHREADONLY; a null
	/// control is logged rather than thrown to the caller.
	/// </summary>
	public static void AdjustFontStyleUITHREADONLY(Control control, FontStyle fontStyle)
	{
		try
		{
			if (control == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-1136824777 ^ -954469756 ^ BnLs.inLf.pn4Q.WnLy));
			}
			QUARERA.WindowsFormsExtensions.SetControlFontUITHREADONLY(control, AdjustFontStyleUITHREADONLY_DONOTUSE(control.Font, fontStyle), true);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	/// <summary>
	/// Returns a copy with the same family and size in the new style. On any failure it returns the
	/// original font, including null, so callers cannot tell whether the style changed.
	/// </summary>
	[Obsolete("It is strongly recommended that you use the AdjustFontStyle method instead of this.", false)]
	public static Font AdjustFontStyleUITHREADONLY_DONOTUSE(Font font, FontStyle fontStyle)
	{
		try
		{
			if (font == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-645596526 ^ -788029717 ^ BnLs.inLf.pn4Q.NnL8));
			}
			return new Font(font, fontStyle);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		return font;
	}

	/// <summary>
	/// Keeps family, style, GDI charset and vertical flag and sets the size in pixels as given,
	/// with no clamping and no monitor scaling. A size of zero or below makes the Font constructor
	/// throw, which is logged, and the original font is returned.
	/// </summary>
	[Obsolete("It is strongly recommended that you use the BuildDefaultFont method instead of this.", false)]
	public static Font AdjustFontSizePxUITHREADONLY_DONOTUSE(Font font, decimal fontSizePX)
	{
		try
		{
			if (font == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-1093591618 ^ -1713625912 ^ BnLs.inLf.pn4Q.bnLO));
			}
			return new Font(font.FontFamily, (float)fontSizePX, font.Style, GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		return font;
	}

	/// <summary>
	/// Finds the largest single-line font that fits inside bounds minus padding on every side. Each
	/// attempt builds an unscaled font, measures the text, and steps down 0.4 px until both
	/// measured dimensions are strictly smaller than the padded box. Null text or any other failure
	/// is logged and rethrown wrapped. Empty text skips measuring and returns the unscaled default
	/// font.
	/// </summary>
	public static Font CalculateBestFontSizeTHROWS(GIle.oIlp g, FontStyle fontStyle, Size bounds, int padding, decimal fontSizeMaxPx, string text)
	{
		try
		{
			if (text.Length == 0)
			{
				return BuildDefaultFont(null, scaleFontSize: false);
			}
			// A maximum of zero or less means "no limit" in practice: 9999 px is above anything
			// the later caps allow.
			if (fontSizeMaxPx <= 0m)
			{
				fontSizeMaxPx = 9999m;
			}
			string cacheKey = fontStyle.ToString() + InH5.AnHh.KnQX(2039977383 ^ 1353521439 ^ BnLs.inLf.pn4Q.Tn48) + YMn.vME.ToStringBF(bounds) + InH5.AnHh.KnQX(-93504250 ^ -900639752 ^ BnLs.inLf.pn4Q.Un4d) + o5T.t5X.e52(padding, null) + InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1734663826 ^ BnLs.inLf.pn4Q.jn4w) + wOB.SOs.dOK(fontSizeMaxPx, null) + InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 663241275 ^ BnLs.inLf.pn4Q.qnWE) + text;
			string fontNameOut;
			// A cached positive size skips measuring entirely and builds a font at that size.
			if (BestFontSizeCache.TryGetValue(cacheKey, out decimal cachedFontSizePx) && cachedFontSizePx > 0m)
			{
				return BuildDefaultFontSpecificSizeDONOTUSE(null, scaleFontSize: false, fontStyle, cachedFontSizePx, out fontNameOut);
			}
			// Starting size from Wg8 over width and height, then capped at the height, floored at
			// 0.1 and capped at the maximum. For bounds 200 × 30 with a maximum of 20, the start
			// can be no more than 20.
			decimal fontSizePx = YgZ.qgM.Wg8(new decimal[] { bounds.Width, bounds.Height });
			if (fontSizePx > (decimal)bounds.Height)
			{
				fontSizePx = bounds.Height;
			}
			if (fontSizePx < 0.1m)
			{
				fontSizePx = 0.1m;
			}
			if (fontSizePx > fontSizeMaxPx)
			{
				fontSizePx = fontSizeMaxPx;
			}
			Font font = null;
			g.SetupGraphics(XIlm.RIly.LEms.TextBlendClearType);
			while (true)
			{
				font = BuildDefaultFontSpecificSizeDONOTUSE(null, scaleFontSize: false, fontStyle, fontSizePx, out fontNameOut);
				SizeF sizeF = (SizeF)g.pIIl(text, font, new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine));
				// Every font built here passes through GetFontSizePx and so is at least 4 px.
				// Attempts at 3.6 px or 0.5 px measure a 4 px font, so text that does not fit at 4
				// px keeps shrinking the number without changing the font.
				if (sizeF.Width < bounds.Width - padding * 2 && sizeF.Height < bounds.Height - padding * 2)
				{
					break;
				}
				// When the size falls below 0.1 the loop stops without disposing, and the last
				// font built is returned.
				fontSizePx -= 0.4m;
				if (fontSizePx < 0.1m)
				{
					break;
				}
				font.Dispose();
				font = null;
			}
			if (font == null)
			{
				font = BuildDefaultFontSpecificSizeDONOTUSE(null, scaleFontSize: false, fontStyle, fontSizePx, out fontNameOut);
			}
			// Overwrites any existing entry so the latest result wins for identical inputs.
			BestFontSizeCache.AddOrUpdate(cacheKey, fontSizePx, (string key, decimal oldValue) => fontSizePx);
			return font;
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			throw new Exception(InH5.AnHh.KnQX(-1231780666 ^ -843590087 ^ BnLs.inLf.pn4Q.rnWv), ex);
		}
	}

	/// <summary>
	/// Decimal Math.Round uses banker's rounding: 12.5 px becomes 12 and 13.5 px becomes 14.
	/// </summary>
	public static int ym7(this Font font)
	{
		return (int)Math.Round(GetFontSizePixelsAsDecimal(font), 0);
	}

	/// <summary>
	/// Pixel fonts return their size directly. Point fonts are converted at 96 DPI, e.g. 9 pt × 96
	/// / 72 = 12 px. Any other unit or a null font is logged and returns 0, which BuildDefaultFont
	/// then treats as "below 4 px".
	/// </summary>
	public static decimal GetFontSizePixelsAsDecimal(this Font font)
	{
		try
		{
			if (font == null)
			{
				throw new Exception(InH5.AnHh.KnQX(59060572 ^ 1998385852 ^ BnLs.inLf.pn4Q.tnLM));
			}
			if (font.Unit == GraphicsUnit.Pixel)
			{
				return (decimal)font.Size;
			}
			if (font.Unit == GraphicsUnit.Point)
			{
				return (decimal)font.SizeInPoints * 96m / 72.0m;
			}
			throw new Exception(InH5.AnHh.KnQX(-230338834 ^ -615165351 ^ BnLs.inLf.pn4Q.jn4w) + font.Unit.ToString());
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		return 0m;
	}

	/// <summary>
	/// Compares the family GDI+ actually chose with the name originally requested, ignoring case. A
	/// mismatch means a substitute family was used; any exception yields false.
	/// </summary>
	public static bool CheckOriginalFontName(this Font font)
	{
		try
		{
			return qMW.QM4.EqualsOrdinalIgnoreCase(font.Name, font.OriginalFontName);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		return false;
	}

	/// <summary>
	/// Returns a new font from the first family of the collection cached under name. On first use
	/// it loads the bytes through the delegate into CoTaskMem memory, adds them to a new
	/// PrivateFontCollection and caches that collection. The size and unit are passed through
	/// unscaled. Every failure, including an empty collection or null bytes, is logged and returns
	/// null.
	/// </summary>
	[BFCallableMethod]
	public static Font LoadCustomFont(string name, float fontSize, FontStyle fontStyle, GraphicsUnit graphicsUnit, zEyU methodLoadFontData)
	{
		try
		{
			using (var fontsLock = CustomFontsLock.Lock(InH5.AnHh.KnQX(213156674 ^ 1418909773 ^ BnLs.inLf.pn4Q.Xn4b)))
			{
				if (fontsLock.hEe6().Fonts.TryGetValue(name, out PrivateFontCollection fontCollection) && fontCollection != null)
				{
					if (fontCollection.Families.Length == 0)
					{
						throw new Exception(InH5.AnHh.KnQX(-603801112 ^ -1696778929 ^ BnLs.inLf.pn4Q.Yn4U));
					}
					return new Font(fontCollection.Families[0], fontSize, fontStyle, graphicsUnit);
				}
				// The delegate is invoked inside the lock scope, so its work delays other
				// LoadCustomFont callers that use the same lock.
				byte[] fontData = methodLoadFontData();
				if (fontData == null)
				{
					throw new Exception(InH5.AnHh.KnQX(-1136824777 ^ -918064379 ^ BnLs.inLf.pn4Q.cn4i));
				}
				IntPtr fontMemory = Marshal.AllocCoTaskMem(fontData.Length);
				try
				{
					// If the copy, AddMemoryFont or TryAdd throws, the pointer is still non-zero,
					// so the finally block frees the memory.
					Marshal.Copy(fontData, 0, fontMemory, fontData.Length);
					PrivateFontCollection newFontCollection = new PrivateFontCollection();
					newFontCollection.AddMemoryFont(fontMemory, fontData.Length);
					if (!fontsLock.hEe6().Fonts.TryAdd(name, newFontCollection))
					{
						throw new Exception(InH5.AnHh.KnQX(1219370206 >> 2 ^ 1762186852 ^ BnLs.inLf.pn4Q.rnWv));
					}
					// The cached collection keeps using this memory, so it stays allocated.
					fontMemory = IntPtr.Zero;
				}
				finally
				{
					Marshal.FreeCoTaskMem(fontMemory);
				}
				// Reads the collection back from the dictionary rather than using the local, so
				// the returned font always comes from what is stored under name.
				if (fontsLock.hEe6().Fonts.TryGetValue(name, out fontCollection) && fontCollection != null)
				{
					if (fontCollection.Families.Length == 0)
					{
						throw new Exception(InH5.AnHh.KnQX(-1844291292 ^ -1154845710 ^ BnLs.inLf.pn4Q.Tn48));
					}
					return new Font(fontCollection.Families[0], fontSize, fontStyle, graphicsUnit);
				}
			}
			throw new Exception(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 703961870 ^ BnLs.inLf.pn4Q.Un4d));
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc(InH5.AnHh.KnQX(1219370206 >> 2 ^ 156216770 ^ BnLs.inLf.pn4Q.qnWE) + name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		return null;
	}

	/// <summary>
	/// Shortcut for the normal font mode.
	/// </summary>
	public static void lmJ(hIgO.fIgK monitorScale, Control control, bool callOnBfControlScaledAfter, string reason)
	{
		SetControlDefaultFontScaledWithFontModeUITHREADONLY(monitorScale, control, LEyF.Normal, callOnBfControlScaledAfter, reason);
	}

	/// <summary>
	/// Runs one font pass over a control and its descendants and optionally notifies every visited
	/// scalable control afterwards. Any exception, including one thrown deep in the recursion, is
	/// logged here and ends the rest of the pass.
	/// </summary>
	internal static void SetControlDefaultFontScaledWithFontModeUITHREADONLY(hIgO.fIgK monitorScale, Control control, LEyF mode, bool callOnBfControlScaledAfter, string reason)
	{
		try
		{
			// With no monitor given, a child control uses the primary monitor and a top-level
			// control uses the monitor under its bounds, falling back to primary. The
			// control.Parent access happens before the null-control check, so a null control fails
			// here as an exception that is caught below.
			if (monitorScale == null && zIfU.BFData.TIsX != null)
			{
				if (control.Parent != null)
				{
					monitorScale = zIfU.BFData.TIsX.NIsy().GetMonitorForPrimary(BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);
				}
				else
				{
					monitorScale = zIfU.BFData.TIsX.NIsy().GetMonitor(control.Bounds, false, BFMonitorNoMatchModeEnum.Primary, BFGetMonitorsSplitsModeEnum.NoSplits);
				}
			}
			if (monitorScale == null)
			{
				throw new Exception(InH5.AnHh.KnQX(1129887134 ^ 230956796 ^ BnLs.inLf.pn4Q.Qn4F));
			}
			if (control == null)
			{
				throw new Exception(InH5.AnHh.KnQX(-1031070423 ^ -444193093 ^ BnLs.inLf.pn4Q.bnLO));
			}
			if (FontScalingDisabledSetting.PnDx())
			{
				return;
			}
			pI31.fI3k stopwatch = new pI31.fI3k(true, "");
			dITI.wITl.VITc(InH5.AnHh.KnQX(27544828 ^ 832210376 ^ BnLs.inLf.pn4Q.Un4d) + Wma.tme.XmG(monitorScale) + InH5.AnHh.KnQX(~1619615880 ^ -1199939731 ^ BnLs.inLf.pn4Q.bnLO) + Wma.tme.Ckr(control, BFLogLevelEnum.L1_Important), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			Dictionary<string, Font> fontsCache;
			// A ThemedForm lends its own dictionary so fonts built in earlier passes are reused;
			// any other root gets a dictionary that lives only for this pass. Fonts in either
			// dictionary are shared by many controls and must not be disposed by any one of them.
			ValtaRel.ThemedForm fontsCacheOwner = control as ValtaRel.ThemedForm;
			if (fontsCacheOwner != null)
			{
				fontsCache = fontsCacheOwner.Upi;
			}
			else
			{
				fontsCache = new Dictionary<string, Font>();
			}
			List<Control> controlsAlreadySet = new List<Control>();
			List<ToolStrip> toolStripsAlreadySet = new List<ToolStrip>();
			SetControlDefaultFontScaled_ProcessControlUITHREADONLY(monitorScale, control, fontsCache, controlsAlreadySet, toolStripsAlreadySet, mode);
			// Notifications run only after the whole tree has its fonts, so each control sees its
			// final font and its descendants' fonts. They run in visiting order and include
			// controls whose fonts were skipped.
			if (callOnBfControlScaledAfter)
			{
				foreach (Control controlSet in controlsAlreadySet)
				{
					Jjni.mjn3 scalableControl = controlSet as Jjni.mjn3;
					if (scalableControl != null)
					{
						scalableControl.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
					}
				}
			}
			controlsAlreadySet.Clear();
			toolStripsAlreadySet.Clear();
			dITI.wITl.VITc(InH5.AnHh.KnQX(-189008690 ^ -2129514101 ^ BnLs.inLf.pn4Q.RnLJ) + stopwatch.WIid() + InH5.AnHh.KnQX(590266369 ^ 1280816517 ^ BnLs.inLf.pn4Q.anLK) + Wma.tme.Ckr(control, BFLogLevelEnum.L1_Important), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	/// <summary>
	/// Depth-first visit of one control. It decides whether the control gets a new font, which font
	/// kind and size it gets, and whether to descend into its children. It also handles host,
	/// tool-strip and context-menu links, and it uses controlsAlreadySet so a control reached twice
	/// (e.g. a shared ContextMenuStrip) is processed once.
	/// </summary>
	private static void SetControlDefaultFontScaled_ProcessControlUITHREADONLY(hIgO.fIgK monitorScale, Control control, Dictionary<string, Font> fontsCacheCANBENULL, List<Control> controlsAlreadySet, List<ToolStrip> toolStripsAlreadySet, LEyF mode)
	{
		if (control == null)
		{
			dITI.wITl.VITc(InH5.AnHh.KnQX(1585541603 ^ 1582924335 ^ BnLs.inLf.pn4Q.FnWl) + Wma.tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			return;
		}
		if (controlsAlreadySet.Contains(control))
		{
			dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -684681690 ^ BnLs.inLf.pn4Q.cnWU) + Wma.tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			return;
		}
		// Recorded before the PictureBox and VIn3 early returns, so those controls are still
		// counted as visited and still receive the later notification if they are scalable.
		controlsAlreadySet.Add(control);
		if (control is PictureBox)
		{
			return;
		}
		if (control is oIni.VIn3)
		{
			return;
		}
		bool processChildren = true;
		BFFontModeEnum fontMode = BFFontModeEnum.Normal;
		BuildDefaultFontSizePercentEnum fontSizePercent = BuildDefaultFontSizePercentEnum.Size_100_Percent;
		bool useOwnFont = false;
		// Text boxes and numeric up-downs get their own font at the 110 percent setting and keep
		// their children untouched; numeric up-downs use the monospace font.
		if (control is TextBox)
		{
			processChildren = false;
			useOwnFont = true;
			fontSizePercent = BuildDefaultFontSizePercentEnum.Size_110_Percent;
		}
		else if (control is NumericUpDown)
		{
			processChildren = false;
			useOwnFont = true;
			fontSizePercent = BuildDefaultFontSizePercentEnum.Size_110_Percent;
			fontMode = BFFontModeEnum.Monospace;
		}
		// In KeepExistingFont mode no fonts change, but the monitor scale, host, tool-strip and
		// child handling below still run.
		bool allowFontSet = mode != LEyF.KeepExistingFont;
		Jjni.mjn3 scalableControl = control as Jjni.mjn3;
		if (scalableControl != null)
		{
			scalableControl.BFMonitorScale = monitorScale;
			// BFDontUseNiceFont wins over everything: no font for this control and no descent into
			// its children.
			if (scalableControl.BFDontUseNiceFont)
			{
				allowFontSet = false;
				processChildren = false;
			}
			if (scalableControl.BFUseMonospacedFont)
			{
				useOwnFont = true;
				fontMode = BFFontModeEnum.Monospace;
			}
		}
		if (allowFontSet)
		{
			// Own-font controls always get a cached default font in their current style. A control
			// sharing its parent's exact font object gets that same object passed back. All others
			// get the default font in their current style.
			if (useOwnFont)
			{
				QUARERA.WindowsFormsExtensions.SetControlFontUITHREADONLY(control, SetControlDefaultFontScaled_GetFont(monitorScale, fontsCacheCANBENULL, fontSizePercent, control.Font.Style, fontMode, InH5.AnHh.KnQX(~-1914128872 ^ 110063979 ^ BnLs.inLf.pn4Q.tnLM)), true);
				dITI.wITl.VITc(InH5.AnHh.KnQX(-706711971 ^ -1679961443 ^ BnLs.inLf.pn4Q.TnWW) + Wma.tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			}
			else if (control.Parent != null && control.Parent.Font == control.Font)
			{
				QUARERA.WindowsFormsExtensions.SetControlFontUITHREADONLY(control, control.Font, true);
				dITI.wITl.VITc(InH5.AnHh.KnQX(-70070245 ^ -28165726 ^ BnLs.inLf.pn4Q.LnL5) + Wma.tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			}
			else
			{
				QUARERA.WindowsFormsExtensions.SetControlFontUITHREADONLY(control, SetControlDefaultFontScaled_GetFont(monitorScale, fontsCacheCANBENULL, fontSizePercent, control.Font.Style, fontMode, InH5.AnHh.KnQX(590266369 ^ 1945650440 ^ BnLs.inLf.pn4Q.UnWX)), true);
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1231605120 ^ -340699722 ^ BnLs.inLf.pn4Q.Vn44) + Wma.tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			}
		}
		if (allowFontSet)
		{
			TIn5.fInh fInh = control as TIn5.fInh;
			if (fInh != null)
			{
				// The default font is built only to learn the chosen family name and is disposed
				// at the end of the using scope.
				using (BuildDefaultFont(null, scaleFontSize: false, out string fontNameOut))
				{
					fInh.SetupFontsUITHREADONLY(monitorScale, true, fontNameOut, 0m, true);
				}
			}
		}
		XjHZ.TjHM hostControl = control as XjHZ.TjHM;
		if (hostControl != null)
		{
			// A host control's fjH1 is processed even when children are skipped, and the visited
			// list prevents a second visit if it is also a child.
			SetControlDefaultFontScaled_ProcessControlUITHREADONLY(monitorScale, hostControl.fjH1, fontsCacheCANBENULL, controlsAlreadySet, toolStripsAlreadySet, mode);
		}
		if (control is ujYt.djYV)
		{
			processChildren = false;
		}
		if (control is Hj9d.Nj96)
		{
			processChildren = false;
		}
		ToolStrip toolStrip = control as ToolStrip;
		if (toolStrip != null)
		{
			// Items and drop-downs are processed only in Normal mode; renderer installation and
			// strip sizing still happen in the other modes.
			SetControlDefaultFontScaled_ProcessControl_ToolStripUITHREADONLY(monitorScale, toolStrip, mode == LEyF.Normal, fontsCacheCANBENULL, toolStripsAlreadySet, allowFontSet, InH5.AnHh.KnQX(-335452966 ^ -1819289596 ^ BnLs.inLf.pn4Q.UnLk));
		}
		if (processChildren)
		{
			foreach (Control childControl in control.Controls)
			{
				if (childControl != null)
				{
					SetControlDefaultFontScaled_ProcessControlUITHREADONLY(monitorScale, childControl, fontsCacheCANBENULL, controlsAlreadySet, toolStripsAlreadySet, mode);
				}
			}
			if (control.ContextMenuStrip != null)
			{
				SetControlDefaultFontScaled_ProcessControlUITHREADONLY(monitorScale, control.ContextMenuStrip, fontsCacheCANBENULL, controlsAlreadySet, toolStripsAlreadySet, mode);
			}
		}
	}

	/// <summary>
	/// True for any ContextMenuStrip or ToolStripDropDown and false for null, so callers can pass
	/// strips straight from event arguments.
	/// </summary>
	[BFCallableMethod]
	private static bool IsDropDownToolStrip(ToolStrip toolStrip)
	{
		if (toolStrip == null)
		{
			return false;
		}
		if (toolStrip is ContextMenuStrip)
		{
			return true;
		}
		return toolStrip is ToolStripDropDown;
	}

	/// <summary>
	/// Prepares one tool strip and, recursively, the drop-downs of its items. Undocked strips get a
	/// font, a text-based width and a height computed after their items. Docked top or bottom
	/// strips get a fixed scaled height. The strip's renderer, monitor scale, image size and item
	/// settings are refreshed, and toolStripsAlreadySet keeps a drop-down reached twice from being
	/// processed again.
	/// </summary>
	private static void SetControlDefaultFontScaled_ProcessControl_ToolStripUITHREADONLY(hIgO.fIgK monitorScale, ToolStrip toolStrip, bool processItems, Dictionary<string, Font> fontsCacheCANBENULL, List<ToolStrip> toolStripsAlreadySet, bool allowFontSet, string reason)
	{
		if (toolStrip == null)
		{
			return;
		}
		if (toolStripsAlreadySet.Contains(toolStrip))
		{
			return;
		}
		// An undocked strip is sized by hand: AutoSize is turned off, and the width is the widest
		// available menu item text (at least 100 px) plus a scaled 75 px. For example, with a
		// widest text of 140 px and a scale that leaves 75 unchanged, the width is 215. This font
		// is applied even when allowFontSet is false.
		if (toolStrip.Dock == DockStyle.None)
		{
			toolStrip.AutoSize = false;
			Jjni.mjn3 scalableToolStrip = toolStrip as Jjni.mjn3;
			if (scalableToolStrip != null)
			{
				scalableToolStrip.BFMonitorScale = monitorScale;
			}
			Font font = SetControlDefaultFontScaled_GetFont(monitorScale, fontsCacheCANBENULL, BuildDefaultFontSizePercentEnum.Size_100_Percent, FontStyle.Regular, BFFontModeEnum.Normal, InH5.AnHh.KnQX(-706711971 ^ -52839993 ^ BnLs.inLf.pn4Q.Tn48));
			QUARERA.WindowsFormsExtensions.SetControlFontUITHREADONLY(toolStrip, font, true);
			int maxTextWidth = 100;
			TIIC.xIID format = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLine);
			foreach (ToolStripItem item in toolStrip.Items)
			{
				if (item.Available)
				{
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if (menuItem != null)
					{
						Size textSize = GIle.oIlp.MeasureStringStatic(menuItem.Text, font, format, true);
						if (textSize.Width > maxTextWidth)
						{
							maxTextWidth = textSize.Width;
						}
					}
				}
			}
			toolStrip.Width = maxTextWidth + zIfU.BFData.YIBH().IUE(monitorScale, 75, true);
		}
		using (new eI3Z.vI3M(toolStrip, false))
		{
			toolStripsAlreadySet.Add(toolStrip);
			dITI.wITl.VITc(InH5.AnHh.KnQX(1647785640 << 5 ^ 1908300492 ^ BnLs.inLf.pn4Q.InWD) + Wma.tme.Ckr(toolStrip, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			ToolStripThemeRenderer renderer = toolStrip.Renderer as ToolStripThemeRenderer;
			if (renderer == null)
			{
				renderer = new ToolStripThemeRenderer(monitorScale);
				toolStrip.Renderer = renderer;
				dITI.wITl.VITc(InH5.AnHh.KnQX(-767846020 >> 6 ^ -1348572598 ^ BnLs.inLf.pn4Q.UnWX) + Wma.tme.Ckr(toolStrip, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
			}
			renderer.MonitorScale = monitorScale;
			// The old renderer fonts are disposed before new monitor-scaled ones replace them, so
			// repeated passes do not pile up fonts.
			STD.DTu.DisposeNeedSetNull(renderer.BoldFont);
			STD.DTu.DisposeNeedSetNull(renderer.RegularFont);
			STD.DTu.DisposeNeedSetNull(renderer.ItalicFont);
			STD.DTu.DisposeNeedSetNull(renderer.UnderlineFont);
			renderer.BoldFont = BuildDefaultFont(monitorScale, scaleFontSize: true, FontStyle.Bold);
			renderer.RegularFont = BuildDefaultFont(monitorScale, scaleFontSize: true, FontStyle.Regular);
			renderer.ItalicFont = BuildDefaultFont(monitorScale, scaleFontSize: true, FontStyle.Italic);
			renderer.UnderlineFont = BuildDefaultFont(monitorScale, scaleFontSize: true, FontStyle.Underline);
			// Item images are scaled from a 16 × 16 base for the monitor.
			toolStrip.ImageScalingSize = zIfU.BFData.YIBH().EUT(monitorScale, new Size(16, 16), true);
			if (toolStrip.Dock == DockStyle.Top || toolStrip.Dock == DockStyle.Bottom)
			{
				if (toolStrip.AutoSize)
				{
					toolStrip.AutoSize = false;
				}
				int height;
				// Docked top or bottom strips get a fixed scaled height: 22 for status strips and
				// 27 for others. The height is assigned only when it differs.
				if (toolStrip is StatusStrip)
				{
					height = zIfU.BFData.YIBH().IUE(monitorScale, 22, true);
				}
				else
				{
					height = zIfU.BFData.YIBH().IUE(monitorScale, 27, true);
				}
				if (toolStrip.Height != height)
				{
					toolStrip.Height = height;
				}
			}
			if (processItems)
			{
				foreach (ToolStripItem item in toolStrip.Items)
				{
					if (item == null)
					{
						continue;
					}
					if (toolStrip.Dock == DockStyle.Top || toolStrip.Dock == DockStyle.Bottom)
					{
						item.AutoSize = true;
						// On docked strips, items of type WELw.MEL1 and separators only get
						// AutoSize turned on and skip the rest of item handling, including fonts
						// and recursion.
						if (item is WELw.MEL1 || item is ToolStripSeparator)
						{
							continue;
						}
					}
					item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
					if (toolStrip.Dock == DockStyle.Top || toolStrip.Dock == DockStyle.Bottom)
					{
						item.Height = toolStrip.Height;
					}
					ToolStripComboBox comboBox = item as ToolStripComboBox;
					if (comboBox != null)
					{
						comboBox.FlatStyle = FlatStyle.System;
						comboBox.AutoSize = false;
						// The first pass stores the unscaled combo width in Tag, so later passes
						// scale from that value instead of compounding. For example, a stored 120
						// at a scale that doubles gives 240 on every pass, and stored widths under
						// 100 are raised to 100.
						if (comboBox.Tag == null)
						{
							comboBox.Tag = comboBox.ComboBox.Width;
						}
						int comboBoxWidth = G9H.L9r.A9B(comboBox.Tag);
						if (comboBoxWidth < 100)
						{
							comboBoxWidth = 100;
						}
						comboBox.ComboBox.Width = zIfU.BFData.YIBH().IUE(monitorScale, comboBoxWidth, true);
					}
					ToolStripSplitButton splitButton = item as ToolStripSplitButton;
					if (splitButton != null)
					{
						splitButton.DropDownButtonWidth = zIfU.BFData.YIBH().IUE(monitorScale, 16, true);
					}
					if (allowFontSet)
					{
						// Combo boxes always get the default font unless the strip is a yjvV. An
						// item sharing the strip's font is reassigned its own font on
						// non-drop-down strips only. Any other item gets the default font.
						if (item is ToolStripComboBox && !(toolStrip is mjvt.yjvV))
						{
							item.Font = SetControlDefaultFontScaled_GetFont(monitorScale, fontsCacheCANBENULL, BuildDefaultFontSizePercentEnum.Size_100_Percent, FontStyle.Regular, BFFontModeEnum.Normal, InH5.AnHh.KnQX(-1954357114 ^ -30726385 ^ BnLs.inLf.pn4Q.RnLJ));
							dITI.wITl.VITc(InH5.AnHh.KnQX(679816319 << 6 ^ 1668642972 ^ BnLs.inLf.pn4Q.hnWd) + Wma.tme.okH(item, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
						}
						else if (item.Font == toolStrip.Font)
						{
							if (!IsDropDownToolStrip(toolStrip))
							{
								item.Font = item.Font;
							}
							dITI.wITl.VITc(InH5.AnHh.KnQX(~-2047566632 ^ 829807772 ^ BnLs.inLf.pn4Q.Bn4X) + Wma.tme.okH(item, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
						}
						else
						{
							item.Font = SetControlDefaultFontScaled_GetFont(monitorScale, fontsCacheCANBENULL, BuildDefaultFontSizePercentEnum.Size_100_Percent, FontStyle.Regular, BFFontModeEnum.Normal, InH5.AnHh.KnQX(-298144049 << 2 ^ -2071941132 ^ BnLs.inLf.pn4Q.SnW4));
							dITI.wITl.VITc(InH5.AnHh.KnQX(724685064 << 1 ^ 1455117394 ^ BnLs.inLf.pn4Q.FnWl) + Wma.tme.okH(item, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
						}
					}
					Jjni.mjn3 scalableItem = item as Jjni.mjn3;
					if (scalableItem != null)
					{
						scalableItem.BFMonitorScale = monitorScale;
						// Scalable items are notified right away, before their drop-down is
						// processed.
						scalableItem.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
					}
					ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
					if (dropDownItem != null)
					{
						// Each nested drop-down appends a suffix to the reason, so logs show how
						// deep the recursion went.
						SetControlDefaultFontScaled_ProcessControl_ToolStripUITHREADONLY(monitorScale, dropDownItem.DropDown, processItems, fontsCacheCANBENULL, toolStripsAlreadySet, allowFontSet, reason + InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -990740945 ^ BnLs.inLf.pn4Q.cn4i));
					}
				}
			}
		}
		// Undocked strips get their height after items are processed: the sum of available item
		// heights plus a scaled 6 px. For example, items of 24, 24 and 8 px at unchanged scale
		// give 62 px.
		if (toolStrip.Dock == DockStyle.None)
		{
			int itemsHeight = 0;
			foreach (ToolStripItem item in toolStrip.Items)
			{
				if (item.Available)
				{
					itemsHeight += item.Height;
				}
			}
			toolStrip.Height = itemsHeight + zIfU.BFData.YIBH().IUE(monitorScale, 6, true);
		}
	}

	/// <summary>
	/// Returns a font for the default size at the given percentage, reusing the shared dictionary
	/// when possible. A cached font that has been disposed is logged, removed and rebuilt.
	/// Monospace requests ignore the style and always build at the 100 percent setting, although
	/// the cache key still uses the percent-adjusted size.
	/// </summary>
	[BFCallableMethod]
	private static Font SetControlDefaultFontScaled_GetFont(hIgO.fIgK monitorScale, Dictionary<string, Font> fontsCacheCANBENULL, BuildDefaultFontSizePercentEnum fontSizePercent, FontStyle fontStyle, BFFontModeEnum fontMode, string reason)
	{
		decimal fontSizePx = vmK(12m, fontSizePercent);
		string cacheKey = BuildFontCacheKey(monitorScale, fontSizePx, fontStyle, fontMode);
		if (fontsCacheCANBENULL != null && fontsCacheCANBENULL.ContainsKey(cacheKey))
		{
			Font cachedFont = fontsCacheCANBENULL[cacheKey];
			if (!Ih8.lht.IsDisposedBF(cachedFont))
			{
				return cachedFont;
			}
			dITI.wITl.VITc(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 2068341305 ^ BnLs.inLf.pn4Q.Tn48) + cacheKey, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
			fontsCacheCANBENULL.Remove(cacheKey);
		}
		Font font;
		string fontNameOut;
		if (fontMode == BFFontModeEnum.Monospace)
		{
			font = BuildDefaultFontMonospaced(monitorScale, true, out fontNameOut, BuildDefaultFontSizePercentEnum.Size_100_Percent);
		}
		else
		{
			// The vmK result is passed as the override size, so BuildDefaultFont uses it directly
			// whenever it is above 4 px.
			font = BuildDefaultFont(monitorScale, true, out fontNameOut, fontStyle, fontSizePercent, fontSizePx);
		}
		if (font == null)
		{
			throw new Exception(InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -408900968 ^ BnLs.inLf.pn4Q.LnLm));
		}
		dITI.wITl.VITc(InH5.AnHh.KnQX(-683474306 ^ -682039690 ^ BnLs.inLf.pn4Q.VnWS) + reason + InH5.AnHh.KnQX(1481407671 ^ 51155848 ^ BnLs.inLf.pn4Q.Yn4z) + fontNameOut + InH5.AnHh.KnQX(556414773 ^ 536185778 ^ BnLs.inLf.pn4Q.Sn4H) + fontMode.ToString() + InH5.AnHh.KnQX(-1031070423 ^ -638629934 ^ BnLs.inLf.pn4Q.qnWE) + wOB.SOs.eOO(fontSizePx, 5, "", false, true, null) + InH5.AnHh.KnQX(-767846020 >> 6 ^ -918056867 ^ BnLs.inLf.pn4Q.znWL) + fontStyle.ToString() + InH5.AnHh.KnQX(681608544 >> 1 ^ 2064274219 ^ BnLs.inLf.pn4Q.sn4E) + cacheKey + InH5.AnHh.KnQX(746894496 ^ 1645872174 ^ BnLs.inLf.pn4Q.Qn4F), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		if (fontsCacheCANBENULL != null)
		{
			BO1.QOk.E7l(fontsCacheCANBENULL, cacheKey, font);
		}
		return font;
	}

	/// <summary>
	/// Key parts are monitor value (when a monitor is given), size, style and mode. The same size
	/// on different monitors therefore gets separate entries, while a null monitor leaves that part
	/// out.
	/// </summary>
	[BFCallableMethod]
	private static string BuildFontCacheKey(hIgO.fIgK monitorScale, decimal fontSizePx, FontStyle fontStyle, BFFontModeEnum fontMode)
	{
		if (monitorScale == null)
		{
			return wOB.SOs.dOK(fontSizePx, null) + InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1267274442 ^ BnLs.inLf.pn4Q.anLi) + fontStyle.ToString() + InH5.AnHh.KnQX(-1373617747 ^ -161558087 ^ BnLs.inLf.pn4Q.An4B) + fontMode.ToString();
		}
		return wOB.SOs.dOK(monitorScale.BIgo(), null) + InH5.AnHh.KnQX(263086578 ^ 1430340144 ^ BnLs.inLf.pn4Q.enWF) + wOB.SOs.dOK(fontSizePx, null) + InH5.AnHh.KnQX(-1635128217 ^ -237765158 ^ BnLs.inLf.pn4Q.sn4E) + fontStyle.ToString() + InH5.AnHh.KnQX(-1136824777 ^ -2141751197 ^ BnLs.inLf.pn4Q.SnW4) + fontMode.ToString();
	}
}
