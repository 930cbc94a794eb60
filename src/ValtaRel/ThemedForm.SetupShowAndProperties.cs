/*
 * Prepares a themed form for display and exposes pass-through appearance properties.
 * SetupFormPRIVATE runs the supplied initializer delegates and then, unless MUK.DUB.FUG.Value is
 * true, places the form according to the DEyz mode and stores a monitor in BFMonitorScale; it
 * throws when a required target or monitor is missing. After placement it sets the icon and title,
 * records the scaling mode in YpH, logs, checks handles and registers the form in the scaling
 * cache, then either hides the window or fixes RTL controls. The two placement helpers center the
 * form on a rectangle and log their errors instead of rethrowing. The color setters also store the
 * value in fpe or Spa, where Color.Transparent means "not overridden".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValtaRel
{
	public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		/// <summary>
		/// Runs the whole setup sequence. The order matters: the size override has to be applied
		/// before any placement, because the placement helpers center the form using its current
		/// Width and Height. The finally block sets R16 on every exit, including the early return
		/// and any exception thrown by a mode branch.
		/// </summary>
		private void SetupFormPRIVATE(UTv.xTF.KEiY[] initializeComponents, ThemedForm.DEyz mode, ThemedForm targetForm, hIgO.fIgK targetMonitor, Point targetPoint, Rectangle targetRectangle, string windowTitle, Icon windowIcon, bool hasBFCodeEditorControl, Size? windowSizeOverride)
		{
			try
			{
				// A vek.bem instance is always forced into Hidden mode, whatever mode the caller
				// passed, so it takes the Hidden branches below.
				if (this is vek.bem)
				{
					mode = ThemedForm.DEyz.Hidden;
				}
				// A null or empty array counts as "no initializers". Null entries inside a
				// non-empty array are skipped by the null-conditional call.
				if (initializeComponents != null && initializeComponents.Length != 0)
				{
					foreach (UTv.xTF.KEiY initializeComponent in initializeComponents)
					{
						initializeComponent?.Invoke();
					}
				}
				else if (!(this is cam.Bay))
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(-767846020 >> 6 ^ -746383642 ^ BnLs.inLf.pn4Q.knWf) + Name + InH5.AnHh.KnQX(-1862942099 ^ -1551405111 ^ BnLs.inLf.pn4Q.VnWg), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: false);
				}
				// When this flag is set, setup stops here: no size override, placement, title,
				// logging or hide step runs, though R16 is still set by the finally block.
				if (MUK.DUB.FUG.Value)
				{
					return;
				}
				if (windowSizeOverride.HasValue)
				{
					Size = windowSizeOverride.Value;
				}
				// Manual start position is needed so that the Location values set by the placement
				// helpers are used rather than replaced by WinForms.
				StartPosition = FormStartPosition.Manual;
				// For ka1.Nak forms, a state other than maximized is logged as a failure. The
				// window state is then set to nak.yaa only if it differs.
				if (this is ka1.Nak nak)
				{
					if (WindowState != FormWindowState.Maximized)
					{
						dITI.wITl.VITc(InH5.AnHh.KnQX(-252404653 ^ -2054351399 ^ BnLs.inLf.pn4Q.cn4i) + Name + InH5.AnHh.KnQX(~-966571984 ^ 1457927801 ^ BnLs.inLf.pn4Q.anLK), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: false);
					}
					if (WindowState != nak.yaa)
					{
						WindowState = nak.yaa;
					}
				}
				// DoNothing leaves the location untouched. It only looks up the primary monitor,
				// using the Null no-match mode, so a missing monitor shows up here as null and is
				// raised as an exception.
				if (mode == ThemedForm.DEyz.DoNothing)
				{
					BFMonitorScale = vpT.NIsy().GetMonitorForPrimary(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Null, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(213156674 ^ 1398643935 ^ BnLs.inLf.pn4Q.FnLq) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.TargetForm)
				{
					if (targetForm == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -853452531 ^ BnLs.inLf.pn4Q.YnLz) + Name);
					}
					if (targetForm.BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(855390465 ^ 1180970865 ^ BnLs.inLf.pn4Q.tnLM) + Name);
					}
					// The form is centered on the target form only when that form's window is
					// visible and not minimized. Otherwise it goes on the monitor under the mouse
					// cursor. BFMonitorScale is copied from the target form in both cases, even
					// when the form was placed on another monitor.
					if (HIo5.gIoh.IsWindowVisible(targetForm.HandleCACHETHREADSAFE, "", out var _, false) && targetForm.WindowState != FormWindowState.Minimized)
					{
						SetupSetFormStartupByRectanglePRIVATE(targetForm.Bounds);
					}
					else
					{
						SetupSetFormStartupScreenPRIVATE(vpT.NIsy().GetMonitorForMouseCursor(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded));
					}
					BFMonitorScale = targetForm.BFMonitorScale;
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(746894496 ^ 1003117343 ^ BnLs.inLf.pn4Q.fn4x) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.TargetMonitor)
				{
					if (targetMonitor == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -1305667531 ^ BnLs.inLf.pn4Q.LnL5) + Name);
					}
					// The placement helper catches and logs its own errors, so after the null
					// check only the assignment below can make this branch fail.
					SetupSetFormStartupScreenPRIVATE(targetMonitor);
					BFMonitorScale = targetMonitor;
				}
				else if (mode == ThemedForm.DEyz.TargetPoint)
				{
					// The monitor for the point is looked up twice, once for placement and once
					// for BFMonitorScale, with Primary as the fallback when nothing matches.
					SetupSetFormStartupScreenPRIVATE(vpT.NIsy().GetMonitor(targetPoint, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded));
					BFMonitorScale = vpT.NIsy().GetMonitor(targetPoint, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-539085880 ^ -1331383644 ^ BnLs.inLf.pn4Q.anLK) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.TargetRectangle)
				{
					SetupSetFormStartupScreenPRIVATE(vpT.NIsy().GetMonitor(targetRectangle, false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded));
					BFMonitorScale = vpT.NIsy().GetMonitor(targetRectangle, false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(746894496 ^ 744254134 ^ BnLs.inLf.pn4Q.FnWl) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.RestoreWindowPosition)
				{
					// The monitor is derived from the bounds that RestoreWindowPositionPRIVATE
					// reports through its out parameter.
					RestoreWindowPositionPRIVATE(out var restoreBounds);
					BFMonitorScale = vpT.NIsy().GetMonitor(restoreBounds, false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-307839273 ^ -609621385 ^ BnLs.inLf.pn4Q.znWL) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.FormBoundsAfterSetFormStartupScreen)
				{
					// The form is first placed on the cursor's monitor. The monitor is then taken
					// from the Bounds that result from that placement, which is what the mode name
					// describes.
					SetupSetFormStartupScreenPRIVATE(vpT.NIsy().GetMonitorForMouseCursor(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded));
					BFMonitorScale = vpT.NIsy().GetMonitor(Bounds, false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-53543183 ^ -2083480564 ^ BnLs.inLf.pn4Q.xn4y) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.Hidden)
				{
					BFMonitorScale = vpT.NIsy().GetMonitorForPrimary(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Null, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1998399304 ^ BnLs.inLf.pn4Q.tnLM) + Name);
					}
				}
				else if (mode == ThemedForm.DEyz.DoNothingDisableFontScaling)
				{
					// Font scaling is turned off by setting the control scale mode to Never before
					// the monitor is chosen.
					BFControlScaleMode = ElvoRio.BFPublicEnums.ControlScaleModeEnum.Never;
					BFMonitorScale = vpT.NIsy().GetMonitorForPrimary(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Null, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);
					if (BFMonitorScale == null)
					{
						throw new Exception(InH5.AnHh.KnQX(~-2047566632 ^ 558389108 ^ BnLs.inLf.pn4Q.Yn4z) + Name);
					}
				}
				else
				{
					// Any other mode value ends setup with an exception that includes the mode's
					// name.
					throw new Exception(InH5.AnHh.KnQX(-335452966 ^ -1759428137 ^ BnLs.inLf.pn4Q.rnWv) + mode.ToString());
				}
				// XtK.CtB forms get no icon. All other forms fall back to vpT.ProductIcon256 when
				// no icon is passed.
				if (this is XtK.CtB)
				{
					SetWindowIconTitle(null, windowTitle);
				}
				else
				{
					SetWindowIconTitle(windowIcon ?? vpT.ProductIcon256, windowTitle);
				}
				// vek.bem forms lose their control box, topmost flag and maximized state, and get
				// a tool-window border.
				if (this is vek.bem)
				{
					MaximizeBox = false;
					MinimizeBox = false;
					ControlBox = false;
					TopMost = false;
					WindowState = FormWindowState.Normal;
					FormBorderStyle = FormBorderStyle.FixedToolWindow;
				}
				// The scaling pass and the resize to the scaled controls read the setup mode as YpH.
				YpH = mode == ThemedForm.DEyz.Hidden ? jEyi.Hidden : mode == ThemedForm.DEyz.DoNothingDisableFontScaling ? jEyi.DoNothingDisableFontScaling : jEyi.MostExceptTitleBar;
				npv = true;
				dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1847044323 ^ BnLs.inLf.pn4Q.Wn4R)}{Name}{InH5.AnHh.KnQX(1771785018 ^ 1765115174 ^ BnLs.inLf.pn4Q.anLi)}{Wma.tme.Skl(Handle)}{InH5.AnHh.KnQX(181262066 >> 3 ^ 21132866 ^ BnLs.inLf.pn4Q.VnWS)}{Wma.tme.jmx(windowTitle)}{InH5.AnHh.KnQX(-1107516937 ^ -1701474234 ^ BnLs.inLf.pn4Q.wn4j)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: false);
				CheckHandlesUITHREADONLY(force: true, InH5.AnHh.KnQX(1481407671 ^ 7074838 ^ BnLs.inLf.pn4Q.Xn4b));
				AddUnscaledControlToControlScalingCache(this);
				// When the xpY callback is set, it is invoked and then messages are pumped in 25
				// ms sleeps until CpX becomes true. This keeps the UI thread responsive while it
				// waits.
				if (xpY != null)
				{
					xpY();
					while (!CpX)
					{
						Application.DoEvents();
						XI11.nI1k.Sleep(25u, false);
					}
				}
				// Hidden mode moves the window off-screen and checks handles again. Forms in other
				// modes get the RTL fix unless they contain a code editor control.
				if (mode == ThemedForm.DEyz.Hidden)
				{
					SetupHiddenWindowPRIVATE();
					CheckHandlesUITHREADONLY(force: true, InH5.AnHh.KnQX(-683474306 ^ -25494664 ^ BnLs.inLf.pn4Q.Tn48));
				}
				else if (!hasBFCodeEditorControl)
				{
					FixRTLControlsPRIVATE(vpT, this);
				}
			}
			finally
			{
				R16 = true;
			}
		}

		/// <summary>
		/// Strips the window chrome and moves the form to (-10000, -10000) at a size of 10×10, so
		/// it stays off every screen. Then, through the vek.bem cast, it checks that the window is
		/// hidden.
		/// </summary>
		private void SetupHiddenWindowPRIVATE()
		{
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			WindowState = FormWindowState.Normal;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Location = new Point(-10000, -10000);
			Size = new Size(10, 10);
			Location = new Point(-10000, -10000);
			Size = new Size(10, 10);
			Location = new Point(-10000, -10000);
			Size = new Size(10, 10);
			((vek.bem)this).CheckWindowHidden(true);
		}

		/// <summary>
		/// Places the form on a monitor by passing the monitor's hIvc rectangle to the rectangle
		/// helper. A null monitor or any other error is logged rather than rethrown, so the form
		/// keeps its previous location.
		/// </summary>
		protected void SetupSetFormStartupScreenPRIVATE(hIgO.fIgK targetMonitor)
		{
			try
			{
				if (targetMonitor == null)
				{
					throw new Exception(InH5.AnHh.KnQX(-680101930 << 1 ^ -321740436 ^ BnLs.inLf.pn4Q.hnWd));
				}
				SetupSetFormStartupByRectanglePRIVATE(targetMonitor.hIvc);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1409282273 ^ -152223699 ^ BnLs.inLf.pn4Q.enWF) + Name + InH5.AnHh.KnQX(-997252079 << 5 ^ -1567235168 ^ BnLs.inLf.pn4Q.VnWg), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: false);
			}
		}

		/// <summary>
		/// Centers the form on rect and clamps only the left and top edges, so the right or bottom
		/// edge may extend past rect.
		/// </summary>
		protected void SetupSetFormStartupByRectanglePRIVATE(Rectangle rect)
		{
			try
			{
				if (rect == Rectangle.Empty)
				{
					throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -783609931 ^ BnLs.inLf.pn4Q.TnWW));
				}
				// Example: for rect (0, 0, 1920, 1080) and an 800×600 form, the location is (960 −
				// 400, 540 − 300) = (560, 240). For a form 2000 wide, X = 960 − 1000 = −40, which
				// the clamp below raises to 0.
				Point location = new Point(rect.X + rect.Width / 2 - Width / 2, rect.Y + rect.Height / 2 - Height / 2);
				if (location.X < rect.Left)
				{
					location.X = rect.Left;
				}
				if (location.Y < rect.Top)
				{
					location.Y = rect.Top;
				}
				Location = location;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -931021871 ^ BnLs.inLf.pn4Q.Un4d) + Name + InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1542995998 ^ BnLs.inLf.pn4Q.An4B), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: false);
			}
		}

		/// <summary>
		/// Hides Form.ShowDialog() with new, so this only runs when it is called through a
		/// ThemedForm-typed reference. The dialog is owned by a temporary cam.Bay that is disposed once
		/// the dialog closes.
		/// </summary>
		[Obsolete("This will create a hidden parent window to use, so that .NET doesn't use some shitty hidden/weird parent.")]
		public new DialogResult ShowDialog()
		{
			// A temporary cam.Bay is created to own the dialog. wkz is called on it before the
			// dialog is shown, and the finally block disposes it after the dialog closes or fails.
			cam.Bay hiddenParent = new cam.Bay(vpT, InH5.AnHh.KnQX(-745913582 ^ -520557722 ^ BnLs.inLf.pn4Q.VnWg) + Name);
			try
			{
				hiddenParent.wkz(null);
				return base.ShowDialog(hiddenParent);
			}
			finally
			{
				if (hiddenParent != null)
				{
					((IDisposable)hiddenParent).Dispose();
				}
			}
		}

		/// <summary>
		/// Imitates a modal dialog by disabling the owner, showing the form modelessly and pumping
		/// messages until the form is disposed. The result is read from DialogResult after
		/// disposal, and the owner is re-enabled only once the loop ends.
		/// </summary>
		public DialogResult ShowDialogWithMessagePump(ThemedForm owner = null)
		{
			if (owner != null)
			{
				owner.Enabled = false;
			}
			Show(owner);
			// The loop ends only when IsDisposed becomes true. Closing a form shown with Show
			// disposes it, so closing the form ends the loop.
			do
			{
				Application.DoEvents();
			}
			while (!IsDisposed);
			if (owner != null)
			{
				owner.Enabled = true;
			}
			return DialogResult;
		}

		/// <summary>
		/// The monitor chosen during setup, stored in opy. Every setup branch that reaches its end
		/// assigns it, and TargetForm mode reads it from another form.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public hIgO.fIgK BFMonitorScale
		{
			get
			{
				return opy;
			}
			set
			{
				opy = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		public TIeT.AIeX BFTimerChangeEvents
		{
			get
			{
				return Bpm;
			}
			set
			{
				Bpm = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		public bool BFUseMonospacedFont
		{
			get
			{
				return qpk;
			}
			set
			{
				qpk = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		public bool BFDontUseNiceFont
		{
			get
			{
				return Hp1;
			}
			set
			{
				Hp1 = value;
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public ElvoRio.BFPublicEnums.ControlScaleModeEnum BFControlScaleMode
		{
			get
			{
				return kpw;
			}
			set
			{
				kpw = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public nint FontHandle
		{
			get
			{
				return zpp;
			}
			set
			{
				zpp = value;
			}
		}

		/// <summary>
		/// Clears Margin and Padding on the base Control directly.
		/// </summary>
		private void ClearMarginAndPaddingPRIVATE()
		{
			base.Margin = Padding.Empty;
			base.Padding = Padding.Empty;
		}

		/// <summary>
		/// Reads the font currently on the base Control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public Font CurrentFont => base.Font;

		/// <summary>
		/// Write-only setter that assigns the base Control font directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public Font UnscaledFont
		{
			set
			{
				base.Font = value;
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding CurrentMargin => base.Margin;

		/// <summary>
		/// Passes Margin straight through to the base Control without any scaling.
		/// </summary>
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		public Padding UnscaledMargin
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
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding CurrentPadding => base.Padding;

		/// <summary>
		/// Passes Padding straight through to the base Control without any scaling.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Padding UnscaledPadding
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		public Color CurrentBackColor => base.BackColor;

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color CurrentForeColor => base.ForeColor;

		/// <summary>
		/// Sets the base back color, records it in fpe as an override, and invalidates the form so
		/// it repaints at once.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public Color BackColorOVERRIDEREPAINT
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				fpe = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Same as BackColorOVERRIDEREPAINT, but without Invalidate, so the new color shows on the
		/// next repaint.
		/// </summary>
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color BackColorOVERRIDE
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				fpe = value;
			}
		}

		/// <summary>
		/// Color.Transparent is the "no override" marker, so explicitly setting Transparent through
		/// an override setter also reads as not overridden.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public bool BackColorIsOverridden => fpe != Color.Transparent;

		/// <summary>
		/// Sets the base fore color, records it in Spa as an override, and invalidates the form so
		/// it repaints at once.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		public Color ForeColorOVERRIDEREPAINT
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				Spa = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Same as ForeColorOVERRIDEREPAINT, but without Invalidate.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public Color ForeColorOVERRIDE
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				Spa = value;
			}
		}

		/// <summary>
		/// True when Spa holds anything other than Color.Transparent.
		/// </summary>
		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ForeColorIsOverridden => Spa != Color.Transparent;

		/// <summary>
		/// Reads the background image currently on the base Control.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public Image CurrentBackgroundImage => base.BackgroundImage;
	}
}
