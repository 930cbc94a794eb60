/*
 * Draws a WinForms button entirely in its own code and lets other controls reuse that drawing. The
 * static DrawButton receives the control plus five interfaces for font, images and colour
 * overrides, and paints in this order: background and border, focus border, optional drop-down
 * arrow, image, then text shrunk to fit. OnPaint supplies this instance for all five interfaces.
 * The back and fore override colours are kept separately from the base colours, and
 * Color.Transparent means "not overridden". Image storage and scaling are delegated to a fjEc
 * instance. Window messages go through a filter and then to an EjEK handler built in the
 * constructor around base.WndProc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AjEO;
using BFClientTools.BFPublicEnums;
using BnLs;
using bul;
using dITI;
using FnLg;
using FT9;
using G9H;
using GIle;
using hIgO;
using InH5;
using Jjni;
using juY;
using kW4;
using Ljn1;
using mIj5;
using QUARERA;
using OInB;
using QIES;
using SjEY;
using Sjnp;
using SWG;
using TIeT;
using TIIC;
using tImq;
using Ujnm;
using VjnZ;
using Rendering;
using WmB;
using xCc;
using XIlm;
using zIfU;

namespace ujYt
{
	public class djYV : Button, mjn3, tjny, YjnM, Yjnk, LCn, DIns, zjnw
	{
		/// <summary>
		/// Message handler that WndProc passes messages to. It is created last in the constructor
		/// and is given base.WndProc for default processing.
		/// </summary>
		protected readonly EjEK Wjdn;
		private fIgK monitorScaleValue;
		private AIeX timerChangeEvents;
		private bool useMonospacedFont;
		private bool dontUseNiceFont;
		private ControlScaleModeEnum controlScaleMode;
		private nint fontHandle;
		/// <summary>
		/// Back and fore override colours. Color.Transparent (the constructor default) means "use
		/// the theme colour", so assigning Transparent through a setter turns the override off
		/// again.
		/// </summary>
		protected Color pjd2;
		protected Color yjdU;
		private int marginToIgnoreMouseEventsSize;
		private Font fontDefaultUnsized;
		private string lastMeasuredText;
		private int lastMeasuredMaxWidth;
		private bool lastMeasuredIsTextTruncated;
		private int lastMeasuredExtraWidth;
		/// <summary>
		/// Owns the button's real images. DrawButton gets its image from here through
		/// ImagesGetImageForScaling, not from base.Image.
		/// </summary>
		private readonly fjEc images;
		private BFSvgColourModeEnum svgColourModeOverride;

		/// <summary>
		/// Base Button properties are shadowed with read-only pass-through getters. They are hidden
		/// from the designer, data binding and serialization, so the values set in the constructor
		/// are not saved into designer code.
		/// </summary>
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Bj6n
		{
			get
			{
				return base.AutoEllipsis;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContentAlignment ej6Y
		{
			get
			{
				return base.ImageAlign;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public ContentAlignment yj6X
		{
			get
			{
				return base.ImageAlign;
			}
			set
			{
				base.ImageAlign = value;
			}
		}

		[Bindable(false)]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ContentAlignment bj62
		{
			get
			{
				return base.TextAlign;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DefaultValue(TextImageRelation.ImageBeforeText)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TextImageRelation aj6S
		{
			get
			{
				return base.TextImageRelation;
			}
		}

		[DefaultValue(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public bool Aj6F
		{
			get
			{
				return base.UseCompatibleTextRendering;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		public bool Cj6r
		{
			get
			{
				return base.UseVisualStyleBackColor;
			}
		}

		/// <summary>
		/// The error flag on Obsolete makes any compiled use of this property a compile error, not
		/// just a warning.
		/// </summary>
		[Browsable(false)]
		[Obsolete("This property is blocked.", true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public FlatButtonAppearance nj6Q
		{
			get
			{
				return base.FlatAppearance;
			}
		}

		[DefaultValue(FlatStyle.Standard)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public FlatStyle Ej64
		{
			get
			{
				return base.FlatStyle;
			}
		}

		/// <summary>
		/// When xTA.sTN returns false, the message goes to the EjEK handler. When it returns true,
		/// the method returns without passing the message anywhere.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (!xTA.sTN(m, true, false, true))
			{
				Wjdn.WndProcHandler(ref m);
				return;
			}
		}

		/// <summary>
		/// Builds a regular-style default font at 100 percent size from BFMonitorScale and applies
		/// it to this control. It then reports NotFromBaseCall.
		/// </summary>
		public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
		{
			WindowsFormsExtensions.SetControlFontUITHREADONLY(this, zms.BuildDefaultFont(BFMonitorScale, true, FontStyle.Regular, BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal.Zero), true);
			return OverrideReturnValue.NotFromBaseCall;
		}

		/// <summary>
		/// Invalidates so the new text is repainted by OnPaint. Any exception is logged through
		/// wITl.VITc instead of being thrown out of the event.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			try
			{
				base.OnTextChanged(e);
				base.Invalidate();
				return;
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1436410827 ^ -784219712 ^ inLf.pn4Q.WnLy), AnHh.KnQX(-185926398 ^ -2120899420 ^ inLf.pn4Q.cn4i), 87);
				return;
			}
		}

		/// <summary>
		/// Left empty on purpose: DrawButton fills the whole client area in OnPaint. With
		/// AllPaintingInWmPaint set, skipping a separate background pass stops the erase-then-draw
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs a)
		{
		}

		protected override void OnDpiChangedAfterParent(EventArgs a)
		{
			base.OnDpiChangedAfterParent(a);
		}

		/// <summary>
		/// Wraps the paint arguments in a buffered xIIa graphics object, which is disposed when
		/// painting ends. This instance serves as control, font, image and both colour-override
		/// sources. The drop-down and pressed-override flags are all false because a plain button
		/// has no menu.
		/// </summary>
		protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
		{
			try
			{
				using (xIIa graphicsBuffered = xIIa.PIIt(eNOGRAPHICS, null))
				{
					DrawButton(BFMonitorScale, this, this, this, this, this, graphicsBuffered, base.ShowKeyboardCues, base.ShowFocusCues, false, false, false);
				}
			}
			catch (Exception ex)
			{
				wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1231605120 ^ -1845909783 ^ inLf.pn4Q.wn4j), AnHh.KnQX(1178697754 ^ 969639248 ^ inLf.pn4Q.UnLk), 29);
			}
		}

		/// <summary>
		/// Shared painter: every step reads state through the parameters, so any control that
		/// implements the interfaces can be drawn this way. Exceptions are caught and logged, so a
		/// drawing failure leaves a partly drawn button instead of throwing.
		/// </summary>
		public static void DrawButton(fIgK monitorScale, Control control, DIns bfControlFont, zjnw bfControlImages, YjnM bfControlBackColorOverride, Yjnk bfControlForeColorOverride, oIlp g, bool showKeyboardCues, bool showFocusCues, bool hasDropDownMenu, bool isDropDownMenuVisible, bool isPressedOverride)
		{
			Rectangle rectangle = default(Rectangle);
			Rectangle rectangle2 = default(Rectangle);
			try
			{
				bool designMode = WindowsFormsExtensions.iKG(control);
				bool flag;
				// Pressed state: forced true while a drop-down menu is visible, otherwise taken
				// from aKP for the control. isPressedOverride is OR-ed in afterwards.
				if (isDropDownMenuVisible)
				{
					flag = true;
				}
				else
				{
					flag = WindowsFormsExtensions.aKP(control);
				}
				bool flag2 = flag | isPressedOverride;
				// The text is passed through L9r.t9D and written back before anything is measured,
				// so the length checks and the font fitting below all use that result.
				control.Text = L9r.t9D(control.Text);
				// Theme background for the current enabled, pressed and design-mode state. An
				// explicit back colour override replaces it, and the same colour is passed to
				// DrawString as the text background.
				Color color = DWL.BW0(control.Enabled, flag2, designMode, BFColourControlsThemeEnum.AutomaticDetection);
				if (bfControlBackColorOverride.BackColorIsOverridden)
				{
					color = bfControlBackColorOverride.BackColorOVERRIDE;
				}
				Color borderForeColor;
				// Fills the background and draws the border over the whole client rectangle, using
				// the theme border colour for the same state.
				BFColourControlsTools.Nun(monitorScale, g, control, control.ClientRectangle, color, DWL.tW9(control.Enabled, flag2, designMode, BFColourControlsThemeEnum.AutomaticDetection), out borderForeColor, false, true);
				// The focus border is drawn only when focus cues are shown and the control
				// actually has focus.
				if (showFocusCues && control.Focused)
				{
					int num = BFData.YIBH().IUE(monitorScale, 2, true);
					Rectangle clientRectangle = control.ClientRectangle;
					// Inset by a scaled 2 pixels on each side. For example, if the scaled inset is
					// 3 on a 100x30 client area, the border rectangle is (3, 3, 94, 24). A
					// positive corner radius gives a rounded border, otherwise a square one.
					Rectangle bounds2 = new Rectangle(clientRectangle.X + num, clientRectangle.Y + num, clientRectangle.Width - num * 2, clientRectangle.Height - num * 2);
					int cornerRadius = BFColourControlsTools.vuI(monitorScale);
					if (cornerRadius <= 0)
					{
						g.DrawBorderInside(bounds2, 1, DWL.cW5(), null, 0, xuc.wu2(), true, RIly.IEmK.All);
					}
					else
					{
						g.DrawBorderInsideRounded(bounds2, 1, DWL.cW5(), cornerRadius, true);
					}
				}
				// Reset to empty so the arrow width is 0 in the layout maths below when there is
				// no drop-down.
				rectangle = Rectangle.Empty;
				if (hasDropDownMenu)
				{
					bool itemHasImages;
					// The arrow drawing is told there is other content whenever there is text;
					// only a text-less button depends on whether an image exists.
					if (control.Text.Length > 0)
					{
						itemHasImages = true;
					}
					else
					{
						itemHasImages = bfControlImages.HasImage;
					}
					// vuE draws the down arrow and returns the area it uses. One pixel is taken
					// off that width before it is subtracted from the image and text space.
					BFColourControlsTools.vuE(monitorScale, g, control.ClientRectangle, itemHasImages, control.Enabled, designMode, flag2, ArrowDirection.Down, out rectangle);
					rectangle.Width -= 1;
				}
				int right = 0;
				Size size;
				// Size is returned through the out parameter and may differ from the image's own
				// Width and Height, which are still used as the source rectangle.
				gIjh image = bfControlImages.ImagesGetImageForScaling(control, out size);
				// Image placement only happens when SIjV reports the image as usable. Otherwise
				// right stays 0 and the text starts at the left padding.
				if (image.SIjV())
				{
					if (control.Text.Length == 0)
					{
						// Without text, the image is centred in the width left after the arrow.
						// For example, width 100, image 16x16, arrow 20 and height 30 give x =
						// (100 - 16 - 20) / 2 = 32 and y = (30 - 16) / 2 = 7.
						int num = (control.ClientRectangle.Width - size.Width - rectangle.Width) / 2;
						rectangle2 = new Rectangle(num, (control.ClientRectangle.Height - size.Height) / 2, size.Width, size.Height);
					}
					else
					{
						// With text, the image sits at a scaled 5-pixel left margin and is centred
						// vertically, and the text follows it.
						int num2 = BFData.YIBH().IUE(monitorScale, 5, true);
						rectangle2 = new Rectangle(num2, (control.ClientRectangle.Height - size.Height) / 2, size.Width, size.Height);
					}
					// The image's right edge, which pushes the text bounds to the right.
					right = rectangle2.Right;
					if (control.Enabled)
					{
						g.xIl8(image, rectangle2, new Rectangle(0, 0, image.Width, image.Height), null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
					}
					else
					{
						// A disabled button draws its image through a greyscale colour adjustment
						// built with the value 25, instead of with no adjustment.
						g.xIl8(image, rectangle2, new Rectangle(0, 0, image.Width, image.Height), RIEU.tIEg(BFImageColourModeEnum.Greyscale, 25m, false), ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
					}
					// In the Debug theme mode the image rectangle is also drawn, which makes
					// placement visible.
					if (DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Debug)
					{
						DWo.jWb(g, rectangle2);
					}
				}
				// With no text, the truncation flag is cleared before returning, so an earlier
				// truncated measurement cannot leave a stale true behind.
				if (control.Text.Length == 0)
				{
					bfControlFont.LastMeasuredForFontSizing_IsTextTruncated = false;
					return;
				}
				// Centred both ways, single line, with the mnemonic prefix hidden and
				// right-to-left layout following the current language.
				xIID textFormat = new xIID(xIID.NEmO.Centre, xIID.NEmO.Centre, xIID.wEm7.SingleLine, xIID.cEmJ.Hide, BFData.IsCurrentLanguageRTL(null));
				if (showKeyboardCues)
				{
					// The prefix underline is shown only when keyboard cues are requested.
					textFormat.pII5(xIID.cEmJ.Show);
				}
				int num3 = BFData.YIBH().IUE(monitorScale, 2, true);
				int num4 = BFData.YIBH().IUE(monitorScale, 2, true);
				// The text area is the client area minus a scaled 2-pixel pad on each side, the
				// image's right edge and the arrow width. For example, width 100, pad 2, image
				// right 21 (5 + 16) and no arrow give x = 23 and width = 100 - 4 - 21 = 75.
				Rectangle bounds = new Rectangle(control.ClientRectangle.X + num3 + right, num4, control.ClientRectangle.Width - num3 * 2 - right - rectangle.Width, control.Height - num4 * 2);
				// Shrinks the control font until the text fits bounds.Width, and records on
				// bfControlFont whether the text is still truncated. The check below depends on
				// this call running first.
				WindowsFormsExtensions.SetScaledDownFontToFitTextInGivenWidthUITHREADONLY(bfControlFont, control, g, control.Text, bounds.Width);
				if (bfControlFont.LastMeasuredForFontSizing_IsTextTruncated)
				{
					// If the text still does not fit at the reduced size, it is drawn with an
					// ellipsis at the end instead of being clipped.
					textFormat.oII7(xIID.wEm7.SingleLineWithEllipsisEnd);
				}
				// Text colour comes from the theme for the same state as the background, unless an
				// explicit fore colour override is set.
				Color foreColor = DWL.FWD(control.Enabled, flag2, designMode, BFColourControlsThemeEnum.AutomaticDetection);
				if (bfControlForeColorOverride.ForeColorIsOverridden)
				{
					foreColor = bfControlForeColorOverride.ForeColorOVERRIDE;
				}
				g.DrawString(control.Text, control.Font, foreColor, color, bounds, textFormat, RIly.NEmB.Default, false, true);
			}
			catch (Exception ex)
			{
				unchecked
				{
					wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(459886330 + -286999969 ^ 1076078893 ^ inLf.pn4Q.An4g), AnHh.KnQX(1994056723 - 1561301255 ^ 1226403815 ^ inLf.pn4Q.UnWX), 121);
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public fIgK BFMonitorScale
		{
			get
			{
				return monitorScaleValue;
			}
			set
			{
				monitorScaleValue = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		public AIeX BFTimerChangeEvents
		{
			get
			{
				return timerChangeEvents;
			}
			set
			{
				timerChangeEvents = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		public bool BFUseMonospacedFont
		{
			get
			{
				return useMonospacedFont;
			}
			set
			{
				useMonospacedFont = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool BFDontUseNiceFont
		{
			get
			{
				return dontUseNiceFont;
			}
			set
			{
				dontUseNiceFont = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public ControlScaleModeEnum BFControlScaleMode
		{
			get
			{
				return controlScaleMode;
			}
			set
			{
				controlScaleMode = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public nint FontHandle
		{
			get
			{
				return fontHandle;
			}
			set
			{
				fontHandle = value;
			}
		}

		private void ResetLayoutDefaults()
		{
			base.AutoSize = false;
			base.Margin = Padding.Empty;
			base.Padding = Padding.Empty;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		public Font zj6u
		{
			get
			{
				return base.Font;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Font Lj6C
		{
			set
			{
				base.Font = value;
			}
		}

		[DefaultValue(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Vj6A
		{
			get
			{
				return base.AutoSize;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		public Padding Wj6R
		{
			get
			{
				return base.Margin;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public Padding fj6s
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding dj6K
		{
			get
			{
				return base.Padding;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public Padding aj6J
		{
			get
			{
				return base.Padding;
			}
			set
			{
				base.Padding = value;
			}
		}

		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color zj65
		{
			get
			{
				return base.BackColor;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		public Color Oj6i
		{
			get
			{
				return base.ForeColor;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color bj6y
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// Setting the colour through this property also records it as the override and
				// repaints the button. BackColorOVERRIDE records it the same way but does not
				// invalidate.
				pjd2 = value;
				base.Invalidate();
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public Color BackColorOVERRIDE
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				pjd2 = value;
			}
		}

		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		public bool BackColorIsOverridden
		{
			// True for any stored colour other than Transparent. DrawButton uses this to choose
			// between this colour and the theme colour.
			get
			{
				return pjd2 != Color.Transparent;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color Fj61
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				// Fore colour counterpart of bj6y: the value is stored as the override and the
				// button is invalidated. ForeColorOVERRIDE stores it without invalidating.
				base.ForeColor = value;
				yjdU = value;
				base.Invalidate();
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color ForeColorOVERRIDE
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				yjdU = value;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public bool ForeColorIsOverridden
		{
			get
			{
				// Same Transparent rule as BackColorIsOverridden, applied to the fore colour.
				return yjdU != Color.Transparent;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public Image Ij6p
		{
			get
			{
				return base.BackgroundImage;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public ImageLayout sj6a
		{
			get
			{
				return base.BackgroundImageLayout;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image bj6t
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public ImageLayout vj6o
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public int MarginToIgnoreMouseEventsSize
		{
			get
			{
				return marginToIgnoreMouseEventsSize;
			}
			set
			{
				marginToIgnoreMouseEventsSize = value;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Font FontDefaultUnsized
		{
			get
			{
				return fontDefaultUnsized;
			}
			set
			{
				fontDefaultUnsized = value;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LastMeasuredForFontSizing_Text
		{
			// The LastMeasuredForFontSizing values are state stored on the control and reached
			// through the DIns interface that DrawButton gives to the font-fitting helper.
			// DrawButton reads and resets the truncation flag.
			get
			{
				return lastMeasuredText;
			}
			set
			{
				lastMeasuredText = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		public int LastMeasuredForFontSizing_MaxWidth
		{
			get
			{
				return lastMeasuredMaxWidth;
			}
			set
			{
				lastMeasuredMaxWidth = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LastMeasuredForFontSizing_IsTextTruncated
		{
			get
			{
				return lastMeasuredIsTextTruncated;
			}
			set
			{
				lastMeasuredIsTextTruncated = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public int LastMeasuredForFontSizing_ExtraWidth
		{
			get
			{
				return lastMeasuredExtraWidth;
			}
			set
			{
				lastMeasuredExtraWidth = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public FIma ImageSvg
		{
			get
			{
				return images.ImageSvg;
			}
			// The SVG is stored in images, and base.Image is then set to the DEBUG resource rather
			// than to the SVG. The same assignment follows each image change below except lj6j.
			set
			{
				images.ImageSvg = value;
				base.Image = BFResources.BFResources.DEBUG;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasImage
		{
			get
			{
				return images.SjE4();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		public BFSvgColourModeEnum SvgColourModeOverride
		{
			get
			{
				return svgColourModeOverride;
			}
			set
			{
				svgColourModeOverride = value;
			}
		}

		/// <summary>
		/// These methods pass straight through to the matching fjEc operation and leave base.Image
		/// untouched.
		/// </summary>
		public void pjYx()
		{
			images.jjEX();
		}

		public void pjYo(mjn3 owner)
		{
			images.PjET(owner);
		}

		public void cjYG(mjn3 owner, ButtonBase button)
		{
			images.GjE2(owner, button);
		}

		public void zjYP(mjn3 owner, ToolStripItem item)
		{
			images.BjEU(owner, item);
		}

		public void EjYb(BFData scaler)
		{
			images.ujES(scaler);
			base.Image = BFResources.BFResources.DEBUG;
		}

		public void jjYz()
		{
			images.xjEg();
			base.Image = BFResources.BFResources.DEBUG;
		}

		public void ij6l(FIma svg)
		{
			images.GjEv(svg);
			base.Image = BFResources.BFResources.DEBUG;
		}

		public void Vj6I(fjEc source)
		{
			images.qjEF(source);
			base.Image = BFResources.BFResources.DEBUG;
		}

		/// <summary>
		/// The three images are stored in images. base.Image becomes the bitmap from aIji on the
		/// first image, or null when there is no first image.
		/// </summary>
		public void lj6j(gIjh firstImage, gIjh secondImage, gIjh thirdImage)
		{
			images.SjEr(firstImage, secondImage, thirdImage);
			Bitmap bitmap;
			if ((object)firstImage != null)
			{
				bitmap = firstImage.aIji();
			}
			else
			{
				bitmap = null;
			}
			base.Image = bitmap;
		}

		public gIjh ImagesGetImageForScaling(Control control, out Size size)
		{
			// Both overloads pass the current SvgColourModeOverride, so a change to that property
			// applies from the next image request.
			return images.PjEQ(control, out size, SvgColourModeOverride);
		}

		public gIjh ImagesGetImageForScaling(int imageSize, out Size size)
		{
			return images.EjEL(imageSize, out size, SvgColourModeOverride);
		}

		/// <summary>
		/// Always returns the DEBUG resource. The error flag on Obsolete blocks any compiled use of
		/// it.
		/// </summary>
		[Obsolete("Use ImageSvg instead.", true)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bitmap Tj6P
		{
			get
			{
				return BFResources.BFResources.DEBUG;
			}
		}

		[DefaultValue(0)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public int wj6z
		{
			get
			{
				return base.ImageIndex;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string VjdI
		{
			get
			{
				return base.ImageKey;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue((string)null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public ImageList XjdE
		{
			get
			{
				return base.ImageList;
			}
		}

		/// <summary>
		/// Explicit implementation of the mjn3 interface member, which returns the base
		/// PreferredSize.
		/// </summary>
		Size mjn3.PreferredSize
		{
			get
			{
				return base.PreferredSize;
			}
		}

		public djYV()
		{
			znLS.zY7Q();
			fontHandle = IntPtr.Zero;
			// Both override colours start as Transparent, so the theme colours apply until a
			// colour setter runs.
			pjd2 = Color.Transparent;
			yjdU = Color.Transparent;
			lastMeasuredText = "";
			// images must exist before cjYG, which passes this button to it straight away as owner
			// and as ButtonBase.
			images = new fjEc();
			ResetLayoutDefaults();
			cjYG(this, this);
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint.
			// OptimizedDoubleBuffer buffers it, and ResizeRedraw repaints the whole button when
			// its size changes.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.ImageAlign = ContentAlignment.MiddleCenter;
			base.TextAlign = ContentAlignment.MiddleCenter;
			base.TextImageRelation = TextImageRelation.ImageBeforeText;
			base.AutoSize = false;
			base.AutoEllipsis = true;
			base.DoubleBuffered = true;
			base.UseCompatibleTextRendering = false;
			// These base values are the ones the shadowed read-only properties expose. They are
			// never serialized, so these assignments are what every instance uses.
			base.UseVisualStyleBackColor = true;
			base.FlatStyle = FlatStyle.Standard;
			// Assigned last, after all other state is set, and given base.WndProc for default
			// message handling.
			Wjdn = new EjEK(this, this, this, base.WndProc);
		}
	}
}
