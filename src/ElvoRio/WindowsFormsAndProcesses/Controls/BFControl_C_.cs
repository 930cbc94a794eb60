/*
 * Provides three pieces of WinForms plumbing. BFControl is a base user control that tracks mouse
 * hover and repaints on each hover change. It hides the layout, colour and font properties behind
 * read-only "new" members and exposes setters through explicitly named OVERRIDE properties, and a
 * theme change recomputes its back colour unless one was set explicitly. EjEK is a message handler
 * a control routes its window procedure through; it tracks the left button and tooltip state,
 * shows a tooltip only for truncated text, and swallows some mouse messages near the far edge.
 * BFRotatingImageLayeredWindow redraws an image at a growing rotation angle on each timer tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElvoRio;
using static ElvoRio.BFPublicEnums;

#nullable enable
namespace ElvoRio.WindowsFormsAndProcesses.Controls
{
	/// <summary>
	/// Derived controls read hover state from IsMouseOver and the colour-override flags while
	/// painting. They set appearance only through the OVERRIDE members, because the same-named
	/// public properties below expose getters only.
	/// </summary>
	public class BFControl : UserControl, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		/// <summary>
		/// Set true by enter, hover and move, and false by leave; each change is followed by
		/// Invalidate so painting can reflect it.
		/// </summary>
		private bool _isMouseOver;
		private hIgO.fIgK _monitorScale;
		private TIeT.AIeX _timerChangeEvents;
		private bool _useMonospacedFont;
		private bool _dontUseNiceFont;
		private ControlScaleModeEnum _controlScaleMode;
		/// <summary>
		/// Starts as IntPtr.Zero in the constructor; only the FontHandle property reads or writes
		/// it here.
		/// </summary>
		private IntPtr _fontHandle;
		private static BFControl? _instance;
		/// <summary>
		/// Hidden with "new" so code typed as BFControl cannot turn buffering off; the constructor
		/// sets the base value to true. A reference typed as Control still reaches the base setter.
		/// </summary>
		[DefaultValue(true)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public new bool DoubleBuffered
		{
			get
			{
				return base.DoubleBuffered;
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool ResizeRedraw
		{
			get
			{
				return base.ResizeRedraw;
			}
		}
		/// <summary>
		/// Returns the same constant the constructor writes into the base property, so the reported
		/// value matches the one in effect.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new SizeF AutoScaleDimensions
		{
			get
			{
				return Jd3.AppConstants.Sdk;
			}
		}
		/// <summary>
		/// Pinned to None so WinForms does not rescale this control; scaling is carried through
		/// BFMonitorScale and BFControlScaleMode instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		[Bindable(false)]
		[DefaultValue(AutoScaleMode.None)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new AutoScaleMode AutoScaleMode
		{
			get
			{
				return AutoScaleMode.None;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMouseOver
		{
			get
			{
				return _isMouseOver;
			}
			private set
			{
				_isMouseOver = value;
			}
		}
		/// <summary>
		/// Color.Transparent means "not overridden". Because Color equality also compares the
		/// known-colour identity, Color.FromArgb(0, 255, 255, 255) counts as an override while
		/// Color.Transparent does not.
		/// </summary>
		protected Color _backColorOverride;
		protected Color _foreColorOverride;
		/// <summary>
		/// The call on the first line runs before any field is set. The override sentinels must be
		/// Transparent before any theme change runs, or that change would treat the control as
		/// having an explicit colour. The base properties are written here directly because the
		/// public ones are getter-only.
		/// </summary>
		public BFControl()
		{
			FnLg.znLS.zY7Q();
			_fontHandle = IntPtr.Zero;
			_backColorOverride = Color.Transparent;
			_foreColorOverride = Color.Transparent;
			InitialiseLayout();
			base.AutoScaleDimensions = Jd3.AppConstants.Sdk;
			base.AutoScaleMode = AutoScaleMode.None;
			base.DoubleBuffered = true;
			base.ResizeRedraw = true;
		}
		/// <summary>
		/// All four mouse handlers call the base first so subscribers still get the event, then
		/// mark the control hovered or not and request a repaint.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			IsMouseOver = true;
			Invalidate();
		}
		/// <summary>
		/// A hover arriving after a leave sets the flag again; it is idempotent when already true.
		/// </summary>
		protected override void OnMouseHover(EventArgs a)
		{
			base.OnMouseHover(a);
			IsMouseOver = true;
			Invalidate();
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			IsMouseOver = false;
			Invalidate();
		}
		/// <summary>
		/// Moving repaints on every mouse move message, not only on state changes.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			IsMouseOver = true;
			Invalidate();
		}
		/// <summary>
		/// Leaves an explicitly set back colour alone; otherwise it asks the theme helper for a
		/// colour based on the Enabled state. Fore colour is not touched here. Returns
		/// NotFromBaseCall to tell callers this result did not come from a base implementation.
		/// </summary>
		public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			if (!BackColorIsOverridden)
			{
				base.BackColor = kW4.DWL.BW0(base.Enabled, false, false, BFColourControlsThemeEnum.AutomaticDetection);
			}
			return OverrideReturnValue.NotFromBaseCall;
		}
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public hIgO.fIgK BFMonitorScale
		{
			get
			{
				return _monitorScale;
			}
			set
			{
				_monitorScale = value;
			}
		}
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public TIeT.AIeX BFTimerChangeEvents
		{
			get
			{
				return _timerChangeEvents;
			}
			set
			{
				_timerChangeEvents = value;
			}
		}
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool BFUseMonospacedFont
		{
			get
			{
				return _useMonospacedFont;
			}
			set
			{
				_useMonospacedFont = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BFDontUseNiceFont
		{
			get
			{
				return _dontUseNiceFont;
			}
			set
			{
				_dontUseNiceFont = value;
			}
		}
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlScaleModeEnum BFControlScaleMode
		{
			get
			{
				return _controlScaleMode;
			}
			set
			{
				_controlScaleMode = value;
			}
		}
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IntPtr FontHandle
		{
			get
			{
				return _fontHandle;
			}
			set
			{
				_fontHandle = value;
			}
		}
		/// <summary>
		/// Called from the constructor, before double buffering is enabled; it writes the base
		/// properties because the public AutoSize, Margin and Padding are getter-only.
		/// </summary>
		private void InitialiseLayout()
		{
			base.AutoSize = false;
			base.Margin = Padding.Empty;
			base.Padding = Padding.Empty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
		}
		/// <summary>
		/// Setter-only; reads go through the Font property, which returns the same base value.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public Font FontOVERRIDE
		{
			set
			{
				base.Font = value;
			}
		}
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
		}
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new Padding Margin
		{
			get
			{
				return base.Margin;
			}
		}
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding OwnMargin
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
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding OwnPadding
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
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
		}
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		public new Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
		}
		/// <summary>
		/// Records the colour as an override, so ThemeOrLanguageOrDpiChangedUITHREADONLY stops
		/// replacing it, then forces a repaint. Assigning Color.Transparent clears the override,
		/// and the next theme change recomputes the colour.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color BackColorOVERRIDEAndInvalidate
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				_backColorOverride = value;
				Invalidate();
			}
		}
		[ReadOnly(true)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BackColorOVERRIDE
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				_backColorOverride = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public bool BackColorIsOverridden
		{
			get
			{
				return _backColorOverride != Color.Transparent;
			}
		}
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public Color ForeColorOVERRIDEAndInvalidate
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				_foreColorOverride = value;
				Invalidate();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		public Color ForeColorOVERRIDE
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				_foreColorOverride = value;
			}
		}
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ForeColorIsOverridden
		{
			get
			{
				return _foreColorOverride != Color.Transparent;
			}
		}
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new Image? BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
		}
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image? BackgroundImageOVERRIDE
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
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		public ImageLayout BackgroundImageLayoutOVERRIDE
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
		/// <summary>
		/// An explicit interface implementation, visible only through that interface, that forwards
		/// to the control's own PreferredSize.
		/// </summary>
		Size Jjni.mjn3.PreferredSize
		{
			get
			{
				return base.PreferredSize;
			}
		}
		internal static bool IsInstanceNull()
		{
			return (object?)_instance == null;
		}
		internal static BFControl? GetInstance()
		{
			return _instance;
		}
	}
}
namespace AjEO
{
	public class EjEK
	{
		/// <summary>
		/// Matches the shape of a window procedure so the control can pass its base WndProc (or
		/// DefWndProc) as the fallback handler.
		/// </summary>
		public delegate void bnYO(ref Message m);
		private readonly Control _control;
		private readonly OInB.DIns _sizeModifier;
		private readonly xCc.LCn _margins;
		private readonly bnYO _baseWndProc;
		/// <summary>
		/// Set on the first qualifying mouse move and cleared on mouse leave; while true, further
		/// moves skip re-showing the tooltip.
		/// </summary>
		public bool ToolTipIsShowing;
		public bool MouseButtonIsDown;
		private static EjEK? _instance;
		/// <summary>
		/// All four arguments are required: a null for any of them throws before any field is
		/// assigned, so a constructed instance has no null dependencies.
		/// </summary>
		public EjEK(Control? _Control_is_required, OInB.DIns? modifier_for_size_calcs, xCc.LCn? set_MarginToAssumeMouseHasBeenMovedTowardsLabelSize_to_may_be_non_zero_if_tooltips_and_ttm_events_are_to_be_turned_off_if_the_mouse_is_moving_towards_the_label_before_it_actually_enters_the_label, bnYO? _WindowHandleMessageWndProcHandler_DefWndProc_base_WndProc)
		{
			FnLg.znLS.zY7Q();
			_control = _Control_is_required ?? throw new Exception(InH5.AnHh.KnQX(681608544 >> 1 ^ 153049953 ^ BnLs.inLf.pn4Q.Ln4p));
			_sizeModifier = modifier_for_size_calcs ?? throw new Exception(InH5.AnHh.KnQX(-1425942415 ^ -442665169 ^ BnLs.inLf.pn4Q.Qn4F));
			_margins = set_MarginToAssumeMouseHasBeenMovedTowardsLabelSize_to_may_be_non_zero_if_tooltips_and_ttm_events_are_to_be_turned_off_if_the_mouse_is_moving_towards_the_label_before_it_actually_enters_the_label ?? throw new Exception(InH5.AnHh.KnQX(1781784353 ^ 903759674 ^ BnLs.inLf.pn4Q.FnLq));
			_baseWndProc = _WindowHandleMessageWndProcHandler_DefWndProc_base_WndProc ?? throw new Exception(InH5.AnHh.KnQX(-93504250 ^ -1821403346 ^ BnLs.inLf.pn4Q.lnWs));
		}
		/// <summary>
		/// Uses the Win32 message IDs WM_LBUTTONDOWN (513), WM_LBUTTONDBLCLK (515), WM_LBUTTONUP
		/// (514), WM_MOUSEMOVE (512) and WM_MOUSELEAVE (675). Every other message goes straight to
		/// the base handler.
		/// </summary>
		public void WndProcHandler(ref Message m)
		{
			try
			{
				switch (m.Msg)
				{
					case 513:
					case 515:
						// A press in the ignored margin is dropped entirely: the base never sees
						// it and MouseButtonIsDown stays unchanged.
						if (IsInIgnoredMargin(m.LParam))
						{
							return;
						}
						_baseWndProc(ref m);
						MouseButtonIsDown = true;
						_control.Invalidate();
						return;
					// Release is not margin-filtered, so a press outside the margin is still
					// cleared if the release lands inside it.
					case 514:
						_baseWndProc(ref m);
						MouseButtonIsDown = false;
						_control.Invalidate();
						return;
					case 512:
						// Moves in the margin are swallowed too, which stops the tooltip from
						// being triggered there.
						if (IsInIgnoredMargin(m.LParam))
						{
							return;
						}
						_baseWndProc(ref m);
						if (!ToolTipIsShowing)
						{
							// When the measured text fits, the method returns before setting
							// ToolTipIsShowing. Each later move then rechecks truncation, and no
							// repaint is requested.
							if (!_sizeModifier.LastMeasuredForFontSizing_IsTextTruncated)
							{
								return;
							}
							// Shows the tooltip once per hover, passing the control's text as
							// content. The final string pairs a fixed prefix with the same text.
							QUARERA.WindowsFormsExtensions.qKo(_control).lwl().OnMouseEnter(_control, BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_BottomLeft, 1, IIeC.ToolTipWindow.DIeR.mSb(), IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, _control.Text, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1591183873 ^ BnLs.inLf.pn4Q.anLK) + _control.Text);
						}
						ToolTipIsShowing = true;
						_control.Invalidate();
						return;
					// Clearing the flag before hiding lets the next mouse move show the tooltip
					// again.
					case 675:
						_baseWndProc(ref m);
						ToolTipIsShowing = false;
						_control.Invalidate();
						QUARERA.WindowsFormsExtensions.qKo(_control).lwl().OnMouseLeave(InH5.AnHh.KnQX(~-830590478 ^ 1941636827 ^ BnLs.inLf.pn4Q.hnWd) + _control.Text, false);
						return;
					default:
						_baseWndProc(ref m);
						return;
				}
			}
			catch (Exception value)
			{
				dITI.wITl.VITc("", value, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1619615880 ^ -529761598 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 1059605366 ^ BnLs.inLf.pn4Q.znWL), 99);
				_baseWndProc(ref m);
			}
		}
		/// <summary>
		/// Compares the value BILe derives from lParam against Width minus the configured margin.
		/// With Width 100 and margin 8, values above 92 count as ignored; a margin of 0 ignores
		/// only values beyond Width.
		/// </summary>
		private bool IsInIgnoredMargin(IntPtr lParam)
		{
			return gILf.rILN.BILe(lParam) > _control.Width - _margins.MarginToIgnoreMouseEventsSize;
		}
		internal static bool IsInstanceNull()
		{
			return _instance == null;
		}
		internal static EjEK? GetInstance()
		{
			return _instance;
		}
	}
}
namespace ElvoRio.WindowsFormsAndProcesses.LayeredWindows
{
	public partial class BFRotatingImageLayeredWindow : jI0Q.LayeredWindowBase
	{
		private readonly BFSvgColourModeEnum _svgColourMode;
		private TIpU.wIp2 _timer;
		private decimal _rotationAngle;
		private static BFRotatingImageLayeredWindow? _instance;
		/// <summary>
		/// Advances the angle by 25 per tick and subtracts 360 only when it exceeds 360: 350
		/// becomes 375, then 15. A value of exactly 360 is kept. Failures are logged and not
		/// rethrown, so the timer callback does not throw.
		/// </summary>
		private void TimerUpdateCallback()
		{
			try
			{
				_rotationAngle += new decimal(25L);
				if (_rotationAngle > new decimal(360L))
				{
					_rotationAngle -= new decimal(360L);
				}
				DrawLayeredWindow(InH5.AnHh.KnQX(-230338834 ^ -131324428 ^ BnLs.inLf.pn4Q.RnLG), false, true, true, true, 0);
			}
			catch (Exception value)
			{
				dITI.wITl.VITc("", value, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-385063868 ^ -1769970476 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(~1022739090 ^ -1257334218 ^ BnLs.inLf.pn4Q.Rn47), 43);
			}
		}
		/// <summary>
		/// Fetches the image at the window's current Size, using _svgColourMode, and draws it over
		/// the full client rectangle rotated by _rotationAngle about its centre. Errors are logged
		/// with the draw reason appended.
		/// </summary>
		protected override void DrawLayeredWindowWorker(VALLATRO.KYu.rE3p g, string reason)
		{
			try
			{
				var image = EIkN.lIkR.XEPG.hEPP().JIm8(Size, false, BFImageColourModeEnum.Normal, _svgColourMode, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
				g.DrawBitmap(image, new BFRectangle(0, 0, Width, Height), null, true, _rotationAngle, VALLATRO.KYu.PE3w.Centre, null, null, 1m, false);
			}
			catch (Exception value)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(681608544 >> 1 ^ 221680695 ^ BnLs.inLf.pn4Q.cnWU) + reason, value, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1839306090 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(1717301895 >> 3 ^ 635319217 ^ BnLs.inLf.pn4Q.jn4w), 58);
			}
		}
		/// <summary>
		/// Disposes the timer before base cleanup so no tick can redraw a window that is being torn
		/// down. If anything throws, the error is logged and base cleanup is still attempted.
		/// </summary>
		protected override OverrideReturnValue DisposeWorker()
		{
			OverrideReturnValue result;
			try
			{
				STD.DTu.Dispose(ref _timer);
				result = base.DisposeWorker();
			}
			catch (Exception value)
			{
				dITI.wITl.VITc("", value, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1914128872 ^ 1288195142 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -84213290 ^ BnLs.inLf.pn4Q.Xn4b), 71);
				result = base.DisposeWorker();
			}
			return result;
		}
		internal static bool IsInstanceNull()
		{
			return _instance == null;
		}
		internal static BFRotatingImageLayeredWindow? GetInstance()
		{
			return _instance;
		}
	}
}
