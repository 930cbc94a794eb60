/*
 * A custom-painted generic WinForms control that holds seven multicast handler lists of type KEiY,
 * each with its own add and remove method. It also owns three scroll bars, a hidden child control,
 * a click timer and a tooltip window that is created on first use. The constructor sets the
 * defaults, then creates the timer, fonts and child controls unless a global flag makes it return
 * early. Dispose saves column widths, then releases and nulls those children, so ScrollToTop's
 * null check makes it do nothing afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using UTv.xTF;

namespace ojB9
{
	public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		private KEiY BjO8;

		private KEiY ejOx;

		private KEiY rjOo;

		private KEiY EjOG;

		private KEiY cjOP;

		private KEiY UjOb;

		private KEiY TjOz;

		public bool Wj7l;

		internal sIkz.UIkb sj7I;

		private TjB0<KjBA>.undU Vj7j;

		/// <summary>
		/// Starts at -1, as do nj7n, Dj7r, dj7H and Oj7D, which the constructor sets.
		/// </summary>
		private int rj7E;

		private int nj7n;

		private int Qj7c;

		private TjB0<KjBA>.bndn Ij7Y;

		private Point Sj76;

		private int aj7d;

		internal bool jj7X;

		private TjB0<KjBA>.inXf Pj7T;

		private TjB0<KjBA>.QnTS Sj72;

		private TjB0<KjBA>.dnXB bj7U;

		private TjB0<KjBA>.cn6H ej7S;

		private TIpU.wIp2 Ij7g;

		public readonly TjB0<KjBA>.un61 Lj7F;

		public readonly TjB0<KjBA>.GnXI Ej7v;

		private int Dj7r;

		private int dj7H;

		private string Xj7Q;

		private bool wj7L;

		private IIeC.ToolTipWindow hj74;

		private MouseEventArgs cj7W;

		private bool Vj7u;

		private int Oj7D;

		public int wj7C;

		private Font cj70;

		private Font Tj7A;

		private Font Bj79;

		private Font aj7R;

		private TjB0<KjBA>.andT aj7N;

		private bool ij7f;

		private bool Sj7s;

		private bool Nj7B;

		private TjB0<KjBA>.fndY Hj7K;

		/// <summary>
		/// Defaults to the enum member whose underlying value is 1.
		/// </summary>
		private TjB0<KjBA>.BFGridLinesMode Aj7O = (TjB0<KjBA>.BFGridLinesMode)1;

		private bool ej77 = true;

		private bool tj7J = true;

		private bool Rj7h = true;

		private bool gj75;

		private bool nj73;

		private TjB0<KjBA>.Tn6L wj7i;

		private TjB0<KjBA>.Tn6L lj7M;

		private bool Uj7Z;

		/// <summary>
		/// Created in the constructor before the early return, so it is never null.
		/// </summary>
		private readonly List<int> Nj7y;

		private int dj7m;

		private bool Jj7k = true;

		private int qj71;

		private int Aj7w;

		private hIgO.fIgK pj7p;

		private TIeT.AIeX Sj7e;

		private bool dj7a;

		private bool Jj7q;

		private ControlScaleModeEnum Wj7V;

		private IntPtr Vj7t = IntPtr.Zero;

		protected Color Aj78 = Color.Transparent;

		protected Color fj7x = Color.Transparent;

		private static object TcFC;

		/// <summary>
		/// Returns a new Cn6F bound to this control on every call, so callers do not share an
		/// instance.
		/// </summary>
		public Cn6F sjBR()
		{
			return new Cn6F(this);
		}

		/// <summary>
		/// Asks kW4.DWL for a colour with automatic theme detection; ijB7 does the same through
		/// BW0.
		/// </summary>
		internal static Color kjBK()
		{
			return kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
		}

		internal static Color ijB7()
		{
			return kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
		}

		/// <summary>
		/// Adds a handler to BjO8 without a lock: it snapshots the field, builds the combined
		/// delegate and stores it only if the field still equals the snapshot. If another thread
		/// changed the field in between, CompareExchange returns the newer value and the loop
		/// retries, so no concurrent add is lost.
		/// </summary>
		public void AjOK(KEiY a)
		{
			KEiY current = BjO8;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref BjO8, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// Same retry loop with Delegate.Remove, which drops the last matching handler, leaves the
		/// list unchanged when a is absent and yields null when the last handler goes.
		/// </summary>
		public void LjOO(KEiY a)
		{
			KEiY current = BjO8;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref BjO8, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same add/remove pattern as above, for ejOx.
		/// </summary>
		public void pjOJ(KEiY a)
		{
			KEiY current = ejOx;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref ejOx, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void OjOh(KEiY a)
		{
			KEiY current = ejOx;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref ejOx, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same pattern for rjOo.
		/// </summary>
		public void ljO3(KEiY a)
		{
			KEiY current = rjOo;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref rjOo, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void fjOi(KEiY a)
		{
			KEiY current = rjOo;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref rjOo, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same pattern for EjOG.
		/// </summary>
		public void djOZ(KEiY a)
		{
			KEiY current = EjOG;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref EjOG, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void djOy(KEiY a)
		{
			KEiY current = EjOG;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref EjOG, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same pattern for cjOP.
		/// </summary>
		public void EjOk(KEiY a)
		{
			KEiY current = cjOP;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref cjOP, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void AjO1(KEiY a)
		{
			KEiY current = cjOP;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref cjOP, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same pattern for UjOb.
		/// </summary>
		public void zjOp(KEiY a)
		{
			KEiY current = UjOb;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref UjOb, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void ajOe(KEiY a)
		{
			KEiY current = UjOb;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref UjOb, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// The same pattern for TjOz.
		/// </summary>
		public void JjOq(KEiY a)
		{
			KEiY current = TjOz;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref TjOz, (KEiY)Delegate.Combine(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		public void ujOV(KEiY a)
		{
			KEiY current = TjOz;
			KEiY previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref TjOz, (KEiY)Delegate.Remove(previous, a), previous);
			}
			while (!ReferenceEquals(previous, current));
		}

		/// <summary>
		/// Creates the tooltip window on first read and then reuses it; Dispose releases it through
		/// hj74.
		/// </summary>
		private IIeC.ToolTipWindow ToolTip
		{
			get
			{
				if (hj74 == null)
				{
					hj74 = new IIeC.ToolTipWindow(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(~1619615880 ^ -582215679 ^ BnLs.inLf.pn4Q.hnWd), IntPtr.Zero, BFToolTipColourThemeModeEnum.AppWindow);
				}
				return hj74;
			}
		}

		public TjB0()
		{
			FnLg.znLS.zY7Q();
			rj7E = -1;
			nj7n = -1;
			Sj76 = Point.Empty;
			Dj7r = -1;
			dj7H = -1;
			Xj7Q = "";
			Oj7D = -1;
			wj7C = 9;
			ij7f = true;
			Sj7s = true;
			Nj7B = true;
			Nj7y = new List<int>();
			dj7m = 20;
			Jj7k = true;
			ljBB();
			// Opaque with AllPaintingInWmPaint and OptimizedDoubleBuffer means the background is
			// not erased and all drawing happens, double-buffered, in paint. ResizeRedraw repaints
			// on resize, and Selectable, together with TabStop below, lets the control take focus.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			// These readonly fields are assigned before the early return, so they are set even
			// when the rest of the setup is skipped.
			Lj7F = new un61(this);
			Ej7v = new GnXI(this);
			// When this flag is true, the timer, fonts and all child controls stay null;
			// ScrollToTop checks for that before using them.
			if (MUK.DUB.FUG.Value)
			{
				return;
			}
			// The timer's period comes from the system double-click time, and it pauses during
			// callbacks, so each tick runs MouseSingleClickTimerTick without overlapping.
			Ij7g = new TIpU.wIp2(zIfU.BFData.xIsT(), InH5.AnHh.KnQX(1747777553 ^ 706117467 ^ BnLs.inLf.pn4Q.hnWd), false, FS5.cSh.OSi(SystemInformation.DoubleClickTime), BFTimerModeEnum.PauseDuringCallbacks, new KEiY(MouseSingleClickTimerTick));
			SetupFontsUITHREADONLY(null, scaleFont: false, "", 0m, true);
			base.TabStop = true;

			// SuspendLayout is called twice here and each call is matched by a ResumeLayout, so the
			// layout suspend count is restored afterwards.
			base.SuspendLayout();
			Pj7T = new inXf(this);
			Pj7T.Minimum = 0;
			Pj7T.Anchor = AnchorStyles.None;
			Pj7T.CausesValidation = false;
			// The horizontal bar starts 24 px in from the left, 120 by 18 px; Scroll events go to
			// ScrollBarH_Scroll.
			Pj7T.Location = new Point(24, 0);
			Pj7T.Size = new Size(120, 18);
			Pj7T.Scroll += ScrollBarH_Scroll;
			Pj7T.Parent = this;
			base.Controls.Add(Pj7T);
			base.ResumeLayout(performLayout: false);

			base.SuspendLayout();
			Sj72 = new QnTS(this);
			Sj72.Minimum = 0;
			Sj72.Anchor = AnchorStyles.None;
			Sj72.CausesValidation = false;
			// Both vertical bars start as an 18 px strip at the right edge, computed from the
			// control's size at construction time.
			Sj72.Location = new Point(Width - 18, 0);
			Sj72.Size = new Size(18, Height);
			Sj72.Scroll += ScrollBarVSimple_Scroll;
			// Registers a handler on the simple bar for scrolling past the bottom; the advanced
			// bar below wires the same kind of handler through YnXb.
			Sj72.fjo9(new KEiY(ScrollBarVSimple_ScrolledPastBottom));
			Sj72.Parent = this;
			base.Controls.Add(Sj72);

			bj7U = new dnXB(this);
			bj7U.gnXi = 0;
			bj7U.Anchor = AnchorStyles.None;
			bj7U.CausesValidation = false;
			bj7U.Location = new Point(Width - 18, 0);
			bj7U.Size = new Size(18, Height);
			bj7U.RnXo += new dnXB.BnHK(ScrollBarVAdvanced_Scroll);
			bj7U.YnXb += new KEiY(ScrollBarVAdvanced_ScrolledPastBottom);
			base.Controls.Add(bj7U);

			// The hidden child is brought to front, so it sits above the scroll bars when shown.
			ej7S = new cn6H();
			ej7S.BackColor = kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
			ej7S.Visible = false;
			ej7S.Parent = this;
			ej7S.BringToFront();
			base.ResumeLayout(performLayout: false);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Column widths are saved first, while the columns still exist.
				SaveColumnWidths();
				// Each child is disposed and its field nulled, so later calls such as ScrollToTop
				// see null and return.
				STD.DTu.Dispose(ref hj74);
				STD.DTu.DisposeNeedSetNull(Pj7T);
				Pj7T = null;
				STD.DTu.DisposeNeedSetNull(Sj72);
				Sj72 = null;
				STD.DTu.DisposeNeedSetNull(bj7U);
				bj7U = null;
				STD.DTu.DisposeNeedSetNull(ej7S);
				ej7S = null;
				STD.DTu.Dispose(ref Ij7g);
				STD.DTu.DisposeNeedSetNull(Ej7v);
				STD.DTu.DisposeNeedSetNull(Lj7F);
				// Any exception in the steps above skips the remaining ones, including
				// base.Dispose, and is only logged.
				base.Dispose(disposing);
			}
			catch (Exception exception)
			{
				// The id's constant arithmetic wraps past int's range, so it is evaluated unchecked.
				unchecked
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX((int)(0xA034C943L ^ 0xF673D26L ^ 0x243D1C91L ^ BnLs.inLf.pn4Q.hnWd)), exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-185926398 ^ -2098446030 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(-230338834 ^ -2076073725 ^ BnLs.inLf.pn4Q.Rn47), 215);
				}
			}
		}

		public void ClearLogUITHREADONLY()
		{
			try
			{
				// Clears the log through Ej7v, then forces a garbage collection to release the
				// cleared entries; a failure is logged, not rethrown.
				Ej7v.anXc();
				MUK.DUB.ForceGarbageCollection(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 821453490 ^ BnLs.inLf.pn4Q.Tn48));
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked((int)0xEDB889C4L) ^ -95062571 ^ BnLs.inLf.pn4Q.hnWd), exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-385063868 ^ -201233769 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 1382310917 ^ BnLs.inLf.pn4Q.Yn4z), 228);
			}
		}

		public void ScrollToTop()
		{
			try
			{
				// The bars are null after Dispose or when the constructor returned early.
				if (Pj7T == null || Sj72 == null || bj7U == null)
				{
					return;
				}
				// Scroll bars are refreshed first, so their visibility matches the current
				// content.
				UpdateScrollBars();
				// The simple vertical bar takes precedence; when neither vertical bar is visible,
				// nothing scrolls.
				if (Sj72.Visible)
				{
					Sj72.Value = 0;
					return;
				}
				if (bj7U.Visible)
				{
					bj7U.Value = 0;
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked((int)0xA68B6DE5L) ^ 0x3BCB56D3 ^ 0x6055BEC1 ^ BnLs.inLf.pn4Q.hnWd), exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 1020072737 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(921100232 ^ 2021617518 ^ BnLs.inLf.pn4Q.Qn4F), 255);
			}
		}
	}
}
