using ElvoRio;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace Hj9d
{
	/// <summary>
	/// A label that supports manual support for high DPI screens, and re-sizeable on theme, language, DPI and
	/// programmatic text changes.
	/// Behaves like a regular label by default, but has numerous extra properties for more control, such as whether
	/// label is to be re-sized to fit theme or language changes.
	/// </summary>
	public class Nj96 : Control, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk, xCc.LCn, OInB.DIns
	{
		private bool m_IsWidthLimitedByMaximumSize;
		protected readonly AjEO.EjEK hj9x;
		private ElvoRio.BFPublicEnums.BFLabelSizeModeEnum m_BFLabelSizeMode;
		private ContentAlignment m_BFContentAlign;
		private hIgO.fIgK m_BFMonitorScale;
		private TIeT.AIeX m_BFTimerChangeEvents;
		private bool m_BFUseMonospacedFont;
		private bool m_BFDontUseNiceFont;
		private ElvoRio.BFPublicEnums.ControlScaleModeEnum m_BFControlScaleMode;
		private IntPtr m_FontHandle;
		protected Color JjRE;
		protected Color GjRn;
		private int m_MarginToIgnoreMouseEventsSize;
		private Font m_FontDefaultUnsized;
		private string m_LastMeasuredForFontSizing_Text;
		private int m_LastMeasuredForFontSizing_MaxWidth;
		private bool m_LastMeasuredForFontSizing_IsTextTruncated;
		private int m_LastMeasuredForFontSizing_ExtraWidth;

		/// <summary>
		/// How to size the label on theme, language, DPI or programmatic text changes
		/// Default is <see cref="BFClientTools.BFPublicEnums.BFLabelSizeModeEnum.ScaleTextDownToFitLabel"/>
		/// </summary>
		[DefaultValue(ElvoRio.BFPublicEnums.BFLabelSizeModeEnum.ScaleTextDownToFitLabel)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public ElvoRio.BFPublicEnums.BFLabelSizeModeEnum Kj9S
		{
			get { return this.m_BFLabelSizeMode; }
			set { this.m_BFLabelSizeMode = value; }
		}

		/// <summary>
		/// The alignment of the text within the label.
		/// When the label resizes to fit its text, right-aligned labels keep their right edge in place.
		/// Default is <see cref="System.Drawing.ContentAlignment.MiddleCenter"/>.
		/// </summary>
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public ContentAlignment uj9v
		{
			get { return this.m_BFContentAlign; }
			set { this.m_BFContentAlign = value; }
		}


		/// <summary>
		/// The size needed to display the current text in the current font.
		/// Readonly property.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Size PreferredSize
		{
			// Appending an empty string turns a null Text into an empty string before it is
			// measured. The measurement uses the ellipsis format, so the result depends on
			// m_IsWidthLimitedByMaximumSize and on the size mode at the moment it is read.
			get { return GIle.oIlp.MeasureStringStatic(this.Text + "", this.Pj9L, this.CreateTextFormat(true), true); }
		}
		private TIIC.xIID CreateTextFormat(bool OnlyUseEllipsis)
		{
			// The format starts as single line with an end ellipsis, and the alignment is then
			// applied. The wrapping mode set below replaces the starting mode, so only the last
			// oII7 call takes effect.
			TIIC.xIID anonymous = new TIIC.xIID(TIIC.xIID.NEmO.Near, TIIC.xIID.NEmO.Near, TIIC.xIID.wEm7.SingleLineWithEllipsisEnd, TIIC.xIID.cEmJ.Show, false);
			anonymous.rII0(this.uj9v);
			// Wrapping wins over both single-line modes whenever the mode asks for it or the width
			// was capped by MaximumSize during the last resize.
			if (this.Kj9S == BFPublicEnums.BFLabelSizeModeEnum.WrapTextToMultipleLines_DontScaleOrResizeLabel
				|| this.m_IsWidthLimitedByMaximumSize)
			{
				anonymous.oII7(TIIC.xIID.wEm7.WrapTextIfNeeded);
			}
			else if (OnlyUseEllipsis)
			{
				anonymous.oII7(TIIC.xIID.wEm7.SingleLineWithEllipsisEnd);
			}
			else
			{
				anonymous.oII7(TIIC.xIID.wEm7.SingleLine);
			}
			return anonymous;
		}

		/// <summary>
		/// Don't allow tabbing to this control, as like VB6 where Labels cannot be tabbed to.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Tj9H
		{
			// Read-only. The constructor sets TabStop to false and this class never sets it back.
			get { return base.TabStop; }
		}

		public Nj96()
		{
			this.uj9v = ContentAlignment.MiddleCenter;
			// IntPtr.Zero means that no font handle has been set.
			this.FontHandle = System.IntPtr.Zero;
			// Transparent marks the back and fore colours as not overridden. See
			// BackColorIsOverridden and ForeColorIsOverridden.
			this.JjRE = Color.Transparent;
			this.GjRn = Color.Transparent;
			// This starts as an empty string rather than null, so the first comparison against it
			// is against empty text.
			this.m_LastMeasuredForFontSizing_Text = "";
			// The handler receives this label three times and a delegate to base.WndProc. It is
			// created before the layout and style calls that follow.
			this.hj9x = new AjEO.EjEK(this, this, this, new AjEO.EjEK.bnYO(base.WndProc));
			base.TabStop = false;
			// labels are never tab stops
			this.SetDefaultLayout();
			// UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer draws
			// everything in OnPaint into a buffer. SupportsTransparentBackColor is required before
			// a Transparent BackColor can be assigned, because Windows Forms rejects a transparent
			// back colour without that style.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.BackColor = Color.Transparent;	// all labels have a transparent background, regarless of
												// their parent background
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Re-sizes the label for the new text and repaints it.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			try
			{
				// The label is resized before Invalidate and before the base handler runs, so the
				// repaint and any TextChanged subscribers see the new bounds. Exceptions are
				// logged and not rethrown, so a failed resize never stops the text change.
				this.ThemeOrLanguageOrDpiChangedUITHREADONLY(this.BFMonitorScale);
				this.Invalidate();

				base.OnTextChanged(e);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(
					"",
					ex,
					ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
					ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Adds support for <see cref="BFClientTools.BFPublicEnums.BFLabelSizeModeEnum.ResizeLabelToFitText" />.
		/// </summary>
		/// <param name="monitorScale">The current monitor scale.</param>
		public virtual BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			try
			{
				// While this shared flag is set, no resizing happens at all and the label keeps
				// its current bounds.
				if (MUK.DUB.FUG.Value)
				{
					return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
				}

				// Only the ResizeLabelToFitText mode changes the bounds. The other modes either
				// scale the font while painting or wrap, and leave the size alone.
				if (this.Kj9S != BFPublicEnums.BFLabelSizeModeEnum.ResizeLabelToFitText)
				{
					return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
				}

				// The flag is cleared on every resize pass so that a label whose text has become
				// short enough returns to single-line formatting.
				this.m_IsWidthLimitedByMaximumSize = false;
				// delta is the current width minus the width the text needs, so newWidth here
				// always equals PreferredSize.Width. Example: Width 100 and preferred 160 give
				// delta -60 and newWidth 160.
				int delta = this.Width - this.PreferredSize.Width;
				int newWidth = this.Width - delta;
				// A MaximumSize width of zero means no limit. Otherwise the width is capped and
				// delta is recomputed as Width minus MaximumSize.Width. In the example above, a
				// maximum of 140 turns delta into -40 and newWidth into 140.
				if (this.MaximumSize.Width > 0 && newWidth > this.MaximumSize.Width)
				{
					// This flag switches CreateTextFormat to wrapping, so text that no longer fits
					// on one line at the capped width wraps instead of being cut off.
					this.m_IsWidthLimitedByMaximumSize = true;
					delta -= this.MaximumSize.Width - newWidth;
					newWidth = this.Width - delta;
				}
				this.Width = newWidth;

				// Adding the negative delta to Left moves the left edge by exactly the width
				// gained, so the right edge stays where it was. With the numbers above, Left drops
				// by 40 and the right edge does not move.
				if (this.uj9v == ContentAlignment.BottomRight
					|| this.uj9v == ContentAlignment.MiddleRight
					|| this.uj9v == ContentAlignment.TopRight)
				{
					// If right aligned, we need to grow to the left
					this.Left += delta;
				}
				else if (this.Anchor.HasFlag(AnchorStyles.Right))
				{
					// Keep the right edge in place when anchored to the right
					this.Left += delta;
				}
				return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(
					"",
					ex,
					ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
					ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
			}
		}

		/// <summary>
		/// Gets to be called with Windows Message
		/// </summary>
		/// <param name="m">Windows Message.</param>
		protected override void WndProc(ref Message m)
		{
			// Messages this call filters out never reach the handler, and base.WndProc is not
			// called for them either.
			if (!FT9.xTA.sTN(m, true, false, true))
			{
				// The handler was given base.WndProc in the constructor, so it decides whether and
				// when the default processing runs.
				this.hj9x.WndProcHandler(ref m);
			}
		}


		/// <summary>
		/// Handle alt-access key by moving the focus to the next control after the label.
		/// </summary>
		/// <param name="inputChar">
		/// 	The character to process.
		/// </param>
		/// <returns>
		/// 	<c>true</c> if 
		///  <paramref name="inputChar" />
		///  is the mnemonic character; otherwise, <c>false</c>.
		/// </returns>
		protected override bool ProcessMnemonic(char inputChar)
		{
			try
			{
				// Returning false in every branch lets the form keep looking for another control
				// that owns this mnemonic.
				if (System.Windows.Forms.Control.IsMnemonic(inputChar, this.Text))
				{
					if (!this.Enabled)
					{
						dITI.wITl.VITc(
							this.Name + " " + this.Text + " Was not visible, could not process alt-access key for label",
							null,
							ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
							ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
						return false;
					}
					if (!this.Visible)
					{
						dITI.wITl.VITc(
							this.Name + " " + this.Text + " Was not sensitive, could not process alt-access key for label",
							null,
							ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
							ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
						return false;
					}
					if (this.Parent == null)
					{
						dITI.wITl.VITc(
							this.Name + " " + this.Text + " was never parented, could not focus alt-access key for label",
							null,
							ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
							ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
						return false;
					}

					// Focus the next control after the label.
					if (!this.Parent.SelectNextControl(this, true, false, true, false))
					{
						dITI.wITl.VITc(
							this.Name + " " + this.Text + " could not FOCUS the next control on parent after label",
							null,
							ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
							ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
						return false;
					}
					// If the selection did not put focus inside the parent, the parent is focused
					// instead. The key still counts as handled.
					if (!this.Parent.ContainsFocus)
					{
						dITI.wITl.VITc(
							this.Name + " " + this.Text + " did not have change the focus after label",
							null,
							ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
							ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
						this.Parent.Focus();
					}

					dITI.wITl.VITc(
						this.Name + " " + this.Text + " processed alt-access key for label",
						null,
						ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
						ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
					return true;
				}
				else
				{
					dITI.wITl.VITc(
						this.Name + " " + this.Text + " not a mnemonic for this label",
						null,
						ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
						ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
					return false;
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(
					"",
					ex,
					ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
					ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return false;
			}
		}

		/// <summary>
		/// Paints the background as a regular control does.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs a)
		{
			base.OnPaintBackground(a);
		}

		/// <summary>
		/// Paints the label text, scaling the font down to fit the label when required.
		/// </summary>
		/// <param name="eNOGRAPHICS"></param>
		protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
		{
			try
			{
				// An empty label paints nothing beyond the background.
				if (this.Text.Length == 0)
				{
					return;
				}

				using (Rendering.xIIa eNOGRAPHICS2 = Rendering.xIIa.PIIt(eNOGRAPHICS))
				{
					// The background is drawn first and the colour it used comes back in
					// backColour, which the text drawing below then uses.
					bul.BFColourControlsTools.Nun(
						this.BFMonitorScale,
						eNOGRAPHICS2,
						this,
						new Rectangle(0, 0, this.Width, this.Height),
						Color.Transparent,
						Color.Transparent,
						out Color backColour);

					// This starts as true, so modes other than ScaleTextDownToFitLabel always use
					// the ellipsis format unless wrapping applies.
					bool isTextAutoEllipsisTruncated = true;
					if (this.Kj9S == BFPublicEnums.BFLabelSizeModeEnum.ScaleTextDownToFitLabel)
					{
						// ScaleDownTextToFitWidth
						QUARERA.WindowsFormsExtensions.SetScaledDownFontToFitTextInGivenWidthUITHREADONLY(
							this,
							this,
							eNOGRAPHICS2,
							this.Text,
							this.ClientRectangle.Width);
						// The scaling call stores its result in the LastMeasuredForFontSizing
						// properties of this label. Whether the scaled text still overflows
						// decides between the ellipsis and the plain single-line format.
						isTextAutoEllipsisTruncated = this.LastMeasuredForFontSizing_IsTextTruncated;
					}


					// Paint the text
					if (this.ForeColorIsOverridden)
					{
						eNOGRAPHICS2.DrawString(
							this.Text,
							this.Pj9L,
							this.kj9h,
							backColour,
							this.ClientRectangle,
							this.CreateTextFormat(isTextAutoEllipsisTruncated),
							0,
							false, true);
					}
					else
					{
						eNOGRAPHICS2.DrawString(
							this.Text,
							this.Pj9L,
							kW4.DWL.FWD(this.Enabled),
							backColour,
							this.ClientRectangle,
							this.CreateTextFormat(isTextAutoEllipsisTruncated),
							0,
							false, true);
					}
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(
					"",
					ex,
					ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
					ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
			}
		}


		/// <summary>
		/// The monitor/DPI scale for the dialog that this control is on.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public hIgO.fIgK BFMonitorScale
		{
			get { return this.m_BFMonitorScale; }
			set { this.m_BFMonitorScale = value; }
		}


		/// <summary>
		/// Get/set the BFTimerChangeEvents that this label is using for handling events from the main app timer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TIeT.AIeX BFTimerChangeEvents
		{
			get { return this.m_BFTimerChangeEvents; }
			set { this.m_BFTimerChangeEvents = value; }
		}


		/// <summary>
		/// True to use a monospaced font instead of the default font.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		public bool BFUseMonospacedFont
		{
			get { return this.m_BFUseMonospacedFont; }
			set { this.m_BFUseMonospacedFont = value; }
		}

		/// <summary>
		/// True to stop the control using the modern font.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BFDontUseNiceFont
		{
			get { return this.m_BFDontUseNiceFont; }
			set { this.m_BFDontUseNiceFont = value; }
		}


		/// <summary>
		/// Gets or sets how this control is scaled.
		/// </summary>
		[BrowsableAttribute(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
		{
			get { return this.m_BFControlScaleMode; }
			set { this.m_BFControlScaleMode = value; }
		}

		/// <summary>
		/// Get/set the new-style font handle for this control.
		/// The default when nothing has been set yet is <see cref="System.IntPtr.Zero"/>.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IntPtr FontHandle
		{
			get { return this.m_FontHandle; }
			set { this.m_FontHandle = value; }
		}

		/// <summary>
		/// Turns off autosize and clears the margin and padding.
		/// </summary>
		private void SetDefaultLayout()
		{
			// AutoSize is switched off because sizing is handled by the size mode. Margin and
			// padding are cleared so the text rectangle equals the client area.
			base.AutoSize = false;
			base.Margin = Padding.Empty;
			base.Padding = Padding.Empty;
		}

		/// <summary>
		/// Gets the font.
		/// </summary>
		[BrowsableAttribute(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BindableAttribute(false)]
		public Font Pj9L
		{
			get { return base.Font; }
		}

		/// <summary>
		/// Sets the font.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Font ej9W
		{
			set { base.Font = value; }
		}

		/// <summary>
		/// Gets autosize.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]
		[BindableAttribute(false)]
		[DefaultValue(false)]
		public bool fj9D
		{
			get { return base.AutoSize; }
		}


		/// <summary>
		/// Gets or sets the margin.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding hj9R
		{
			get { return base.Margin; }
			set { base.Margin = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding xj90
		{
			get { return base.Margin; }
		}

		/// <summary>
		/// Gets or sets the padding.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding qj9K
		{
			get { return base.Padding; }
			set { base.Padding = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding Nj9f
		{
			get { return base.Padding; }
		}

		/// <summary>
		/// Gets background color.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color Yj97
		{
			get { return base.BackColor; }
		}

		/// <summary>
		/// Gets foreground color.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color kj9h
		{
			get { return base.ForeColor; }
		}


		/// <summary>
		/// Gets or sets the back colour and repaints.
		/// </summary>
		[BrowsableAttribute(false)]
		[BindableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public Color Mj9i
		{
			// Setting either back colour property also records the value as an override. Assigning
			// Color.Transparent clears the override again.
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				this.JjRE = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Gets or sets the back color.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnlyAttribute(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color BackColorOVERRIDE
		{
			get { return base.BackColor; }
			set
			{
				// Unlike Mj9i, this setter does not call Invalidate, so the caller must arrange
				// the repaint.
				base.BackColor = value;
				this.JjRE = value;
			}
		}

		/// <summary>
		/// True if the backcolour is overridden.
		/// Use a different value to Color.Transparent for yourself if you want
		/// the parent background colour to show through to this control.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool BackColorIsOverridden
		{
			// Transparent is the sentinel for "not overridden". An override that should let the
			// parent show through therefore has to use some other colour.
			get { return this.JjRE != Color.Transparent; }
		}

		/// <summary>
		/// Gets or sets the fore colour and repaints.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color Tj9y
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				this.GjRn = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the fore colour.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnlyAttribute(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color ForeColorOVERRIDE
		{
			get { return base.ForeColor; }
			set
			{
				// Unlike Tj9y, this setter does not call Invalidate.
				base.ForeColor = value;
				this.GjRn = value;
			}
		}

		/// <summary>
		/// True if the fore colour is overridden, that is not Color.Transparent.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ForeColorIsOverridden
		{
			// Drives the choice between ForeColor and the enabled-state colour in OnPaint.
			get { return this.GjRn != Color.Transparent; }
		}

		/// <summary>
		/// Gets background image.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image mj9k
		{
			get { return base.BackgroundImage; }
		}

		/// <summary>
		/// Gets background image layout.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ImageLayout aj9w
		{
			get { return base.BackgroundImageLayout; }
		}

		/// <summary>
		/// Gets or sets background image.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image Sj9a
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>
		/// Gets or sets background image layout.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ImageLayout hj9t
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		/// <summary>
		/// Size of the margin near the control's edges in which mouse events are ignored.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int MarginToIgnoreMouseEventsSize
		{
			get { return this.m_MarginToIgnoreMouseEventsSize; }
			set { this.m_MarginToIgnoreMouseEventsSize = value; }
		}

		/// <summary>
		/// Full scale font, unsized.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Font FontDefaultUnsized
		{
			get { return this.m_FontDefaultUnsized; }
			set { this.m_FontDefaultUnsized = value; }
		}

		/// <summary>
		/// Last measured text during a measure for font fit.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		public string LastMeasuredForFontSizing_Text
		{
			get { return this.m_LastMeasuredForFontSizing_Text; }
			set { this.m_LastMeasuredForFontSizing_Text = value; }
		}

		/// <summary>
		/// Last measured maximum width during a measure for font fit.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnlyAttribute(true)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		public int LastMeasuredForFontSizing_MaxWidth
		{
			get { return this.m_LastMeasuredForFontSizing_MaxWidth; }
			set { this.m_LastMeasuredForFontSizing_MaxWidth = value; }
		}

		/// <summary>
		/// Whether the text was truncated during the last measure for font fit.
		/// </summary>
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool LastMeasuredForFontSizing_IsTextTruncated
		{
			get { return this.m_LastMeasuredForFontSizing_IsTextTruncated; }
			set { this.m_LastMeasuredForFontSizing_IsTextTruncated = value; }
		}

		/// <summary>
		/// Last measured extra width during a measure for font fit.
		/// </summary>
		[ReadOnlyAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BindableAttribute(false)]
		[BrowsableAttribute(false)]
		public int LastMeasuredForFontSizing_ExtraWidth
		{
			get { return this.m_LastMeasuredForFontSizing_ExtraWidth; }
			set { this.m_LastMeasuredForFontSizing_ExtraWidth = value; }
		}
	}
}
