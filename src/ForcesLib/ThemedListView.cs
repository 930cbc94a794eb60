/*
 * A generic ListView subclass that forces an owner-drawn, full-row Details view in its constructor
 * and locks those settings against outside changes. It redeclares the base display properties as
 * getters only and blocks BeginUpdate/EndUpdate from outside callers with compile errors, while
 * code in the assembly uses Sj7z/jjJI instead. When the handle is created, it sends native
 * list-view color messages, may subclass the header window with WndProcHeader, and creates a
 * tooltip helper once. It also offers a native hit test, selects every item on Ctrl+A in
 * multi-select mode, and redraws when PaintingEnabled is turned back on. The constructor, Dispose,
 * OnCreateControl, HitTestNative and OnKeyDown catch and log their exceptions instead of passing
 * them to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gj7P
{
	public partial class ej7o<Pj7G> : ListView, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		/// <summary>
		/// Tooltip helper. It stays null until OnCreateControl creates it, and it is created at
		/// most once.
		/// </summary>
		private IIeC.ToolTipWindow Cjhq;
		/// <summary>
		/// Handle of the header child window. It is Zero until OnCreateControl finds the header.
		/// </summary>
		private IntPtr vjhV;
		/// <summary>
		/// Delegate handed to SetWindowSubclass for the header. Holding it in a field keeps it
		/// reachable for as long as the control lives, while native code still calls through it.
		/// </summary>
		private sILQ.bILH.wE1a Mjht;
		/// <summary>
		/// Disposed in Dispose before the base control.
		/// </summary>
		private TIpU.wIp2 Wjh8;
		private readonly IComparer rjhx;
		/// <summary>
		/// Disposed in Dispose before the base control.
		/// </summary>
		private Font mjho;
		private ListViewItem TjhG;
		private pj23.pj25 vjhP;
		protected DjSS.fjSU Ajhb;
		protected Control[] Yjhz;
		protected Control[] Bj5l;
		protected UTv.xTF.KEiY aj5I;
		public bool ShowFocusCues;
		private bool isBusy;
		/// <summary>
		/// Backing field for PaintingEnabled. The constructor sets it to true.
		/// </summary>
		private bool ejJm;
		private bool allowItemDragDropReorder;
		private bool showBorders;
		private bool useCustomDrawing;
		private hIgO.fIgK cj5d;
		private TIeT.AIeX Tj5X;
		private bool isDragging;
		private bool isHandleReady;
		private ElvoRio.BFPublicEnums.ControlScaleModeEnum nj5U;
		private IntPtr Ij5S;
		/// <summary>
		/// zj5g and Vj5F both start as Color.Transparent in the constructor.
		/// </summary>
		protected Color zj5g;
		protected Color Vj5F;
		private static object staticState;

		public event bnTF Bjha;

		public event UnTr Vjhe;

		/// <summary>
		/// Like the other redeclared properties below, this shadows the base property with a getter
		/// only. Code that sees the type as ej7o cannot set it, and the constructor writes the base
		/// value directly. A reference typed as ListView still reaches the base setter.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(BorderStyle.FixedSingle)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool FullRowSelect
		{
			get
			{
				return base.FullRowSelect;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool GridLines
		{
			get
			{
				return base.GridLines;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool HideSelection
		{
			get
			{
				return base.HideSelection;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool HotTracking
		{
			get
			{
				return base.HotTracking;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool HoverSelection
		{
			get
			{
				return base.HoverSelection;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool OwnerDraw
		{
			get
			{
				return base.OwnerDraw;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool ShowGroups
		{
			get
			{
				return base.ShowGroups;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new bool ShowItemToolTips
		{
			get
			{
				return base.ShowItemToolTips;
			}
		}

		/// <summary>
		/// Because the Obsolete error flag is true, any use of this property through this type
		/// fails to compile.
		/// </summary>
		[Obsolete("DO NOT USE THIS!", true)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new ImageList SmallImageList
		{
			get
			{
				return base.SmallImageList;
			}
		}

		[Obsolete("DO NOT USE THIS!", true)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new ImageList LargeImageList
		{
			get
			{
				return base.LargeImageList;
			}
		}

		[Obsolete("DO NOT USE THIS!", true)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new ImageList StateImageList
		{
			get
			{
				return base.StateImageList;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(View.Details)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public new View View
		{
			get
			{
				return base.View;
			}
		}

		/// <summary>
		/// Outside code cannot call BeginUpdate; code in this assembly uses Sj7z.
		/// </summary>
		[Obsolete("DO NOT USE THIS!", true)]
		public new void BeginUpdate()
		{
			base.BeginUpdate();
		}

		/// <summary>
		/// Internal route to base.BeginUpdate. It should be paired with jjJI so that updates
		/// resume.
		/// </summary>
		internal void Sj7z()
		{
			base.BeginUpdate();
		}

		/// <summary>
		/// Outside code cannot call EndUpdate; code in this assembly uses jjJI.
		/// </summary>
		[Obsolete("DO NOT USE THIS!", true)]
		public new void EndUpdate()
		{
			base.EndUpdate();
		}

		internal void jjJI()
		{
			base.EndUpdate();
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public bool VerticalScrollBarVisible
		{
			get
			{
				// The scroll bar is inferred from the gap between outer and client width. A
				// 200-pixel control with a 183-pixel client area gives 17 > 5, so it counts as
				// visible. A 196-pixel client area gives 4, so it does not.
				return base.Size.Width - base.ClientSize.Width > 5;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		internal bool PaintingEnabled
		{
			get
			{
				return this.ejJm;
			}
			set
			{
				// Only a change from false to true invalidates the control and its children, to
				// repaint what was skipped. Setting true while already true, or setting false,
				// only stores the value.
				bool flag = value && !this.ejJm;
				bool flag2 = flag;
				if (flag2)
				{
					this.ejJm = true;
					base.Invalidate(true);
				}
				else
				{
					this.ejJm = value;
				}
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public bool AllowItemDragDropReorder
		{
			get
			{
				return this.allowItemDragDropReorder;
			}
			set
			{
				// Drop support always follows this flag. Turning it on while Sorting is not None
				// only logs a warning; the value is kept.
				this.allowItemDragDropReorder = value;
				this.AllowDrop = this.allowItemDragDropReorder;
				bool flag = this.allowItemDragDropReorder && base.Sorting != SortOrder.None;
				bool flag2 = flag;
				if (flag2)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(725043382 << 2 ^ -1882608370 ^ BnLs.inLf.pn4Q.Pn46), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1038437996 ^ -931818620 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1749142907 ^ BnLs.inLf.pn4Q.LnLm), 167);
				}
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public bool ShowBorders
		{
			get
			{
				return this.showBorders;
			}
			set
			{
				this.showBorders = value;
			}
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public bool UseCustomDrawing
		{
			get
			{
				return this.useCustomDrawing;
			}
			set
			{
				this.useCustomDrawing = value;
			}
		}

		public ej7o()
		{
			FnLg.znLS.zY7Q();
			// These defaults are set before the try block, so they hold even if a later step
			// throws.
			this.vjhV = IntPtr.Zero;
			this.Yjhz = new Control[0];
			this.Bj5l = new Control[0];
			this.ejJm = true;
			this.Ij5S = IntPtr.Zero;
			this.zj5g = Color.Transparent;
			this.Vj5F = Color.Transparent;
			try
			{
				this.KjJU();
				// These base settings match the DefaultValue attributes on the redeclared
				// properties above. Custom drawing is turned on and borders are turned off.
				base.OwnerDraw = true;
				base.HotTracking = false;
				base.HoverSelection = false;
				base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Opaque | ControlStyles.UserPaint, true);
				base.DoubleBuffered = true;
				base.HideSelection = false;
				base.BorderStyle = BorderStyle.FixedSingle;
				base.GridLines = false;
				base.FullRowSelect = true;
				this.UseCustomDrawing = true;
				this.ShowBorders = false;
				base.View = View.Details;
				base.ShowGroups = false;
				base.ShowItemToolTips = false;
				// Colors are assigned only when MUK.DUB.FUG.Value is false. BackColor takes PnDx
				// unless that returns Transparent, in which case it falls back to BW0. ForeColor
				// always comes from FWD in this branch.
				bool flag3 = !MUK.DUB.FUG.Value;
				if (flag3)
				{
					if (tImF.GImg.cImK.PnDx() != Color.Transparent)
					{
						base.BackColor = tImF.GImg.cImK.PnDx();
					}
					else
					{
						base.BackColor = kW4.DWL.BW0(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
					}
					base.ForeColor = kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
				}
				// rjhx is readonly and set only here. If any earlier step throws, the
				// catch logs the error, construction still finishes, and the comparer stays null.
				this.rjhx = new HnTu(this);
			}
			catch (Exception ex)
			{
				// The exception is logged with an empty message and is not rethrown, so the caller
				// still gets a constructed control.
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -547590675 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(~2087252623 ^ -1945056401 ^ BnLs.inLf.pn4Q.Fn4V), 218);
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The fields are released by reference before base.Dispose. Any exception is
				// logged and not rethrown.
				STD.DTu.Dispose(ref this.mjho);
				STD.DTu.Dispose(ref this.Wjh8);
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(27544828 ^ 852794730 ^ BnLs.inLf.pn4Q.VnWg), InH5.AnHh.KnQX(-1425942415 ^ -1414795001 ^ BnLs.inLf.pn4Q.anLi), 232);
			}
		}

		protected override void OnCreateControl()
		{
			try
			{
				base.OnCreateControl();
				// The text background, background and outline colors are set through the handle
				// with fixed values. The outline is Color.Red, converted through COLORREF_RGBA.
				HI46.iI4Y.SendMessage(false, base.Handle, sIbB.CIbs.WindowsMessage.LVM_SETTEXTBKCOLOR, UIntPtr.Zero, new IntPtr(16777215));
				HI46.iI4Y.SendMessage(false, base.Handle, sIbB.CIbs.WindowsMessage.LVM_SETBKCOLOR, UIntPtr.Zero, new IntPtr(0));
				HI46.iI4Y.SendMessage(false, base.Handle, sIbB.CIbs.WindowsMessage.LVM_SETOUTLINECOLOR, UIntPtr.Zero, new IntPtr(new ElvoRio.BFNativeStructs.COLORREF_RGBA(Color.Red).ValueUNION));
				// ShowFocusCues is a plain field that defaults to false, so unless a caller sets
				// it before the handle is created, message 295 is sent here.
				bool flag9 = !this.ShowFocusCues;
				bool flag10 = flag9;
				if (flag10)
				{
					HI46.iI4Y.SendMessage(false, base.Handle, 295u, gILf.rILN.iILi(1, 1), 0);
				}
				bool flag3 = !MUK.DUB.FUG.Value && base.HeaderStyle != ColumnHeaderStyle.None;
				bool flag4 = flag3;
				IntPtr intPtr;
				if (flag4)
				{
					// The header is looked up only when the flag is false and the header style is
					// not None. vjhV stays Zero if no header window is found.
					this.vjhV = ElvoRio.BFNativeMethods.FindWindowEx(base.Handle, IntPtr.Zero, InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1730970798 ^ BnLs.inLf.pn4Q.bn42), IntPtr.Zero);
					intPtr = this.vjhV;
					IntPtr zero = IntPtr.Zero;
					bool flag5 = !(intPtr == zero);
					bool flag6 = flag5;
					if (flag6)
					{
						// Subclass id 1 routes header messages to WndProcHeader.
						this.Mjht = new sILQ.bILH.wE1a(this.WndProcHeader);
						bool flag7 = !ElvoRio.BFNativeMethods.SetWindowSubclass(this.vjhV, this.Mjht, new UIntPtr(1u), IntPtr.Zero);
						bool flag8 = flag7;
						if (flag8)
						{
							// The throw is caught below and logged. The header then keeps its
							// default window procedure, although vjhV has already been
							// set.
							throw new Exception(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1181420218 ^ BnLs.inLf.pn4Q.Nn4J));
						}
						GC.KeepAlive(this.Mjht);
					}
				}
				// The tooltip helper is created at most once per control, and only when
				// zIfU.BFData.TIsX is available.
				bool flag11 = !MUK.DUB.FUG.Value && this.Cjhq == null && zIfU.BFData.TIsX != null;
				bool flag12 = flag11;
				if (flag12)
				{
					// The helper is bound to this control's handle and uses the AppWindow tooltip
					// theme.
					this.Cjhq = new IIeC.ToolTipWindow(zIfU.BFData.TIsX, InH5.AnHh.KnQX(2072922194 ^ 1992460340 ^ BnLs.inLf.pn4Q.Nn4J), base.Handle, ElvoRio.BFPublicEnums.BFToolTipColourThemeModeEnum.AppWindow);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(590266369 ^ 1554286283 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(1640334930 ^ 1187885486 ^ BnLs.inLf.pn4Q.bnLO), 270);
			}
		}

		/// <summary>
		/// Forwards the point's coordinates to the int overload.
		/// </summary>
		public ElvoRio.BFNativeStructs.LVHITTESTINFO HitTestNative(ElvoRio.BFPoint point)
		{
			return this.HitTestNative(point.X, point.Y);
		}

		/// <summary>
		/// Fills an LVHITTESTINFO with the point, sends LVM_HITTEST with -1, and returns the struct
		/// as the control filled it in. If an exception is logged, a default-initialized struct is
		/// returned.
		/// </summary>
		public ElvoRio.BFNativeStructs.LVHITTESTINFO HitTestNative(int x, int y)
		{
			ElvoRio.BFNativeStructs.LVHITTESTINFO result;
			try
			{
				ElvoRio.BFNativeStructs.LVHITTESTINFO lvhittestinfo = default(ElvoRio.BFNativeStructs.LVHITTESTINFO);
				lvhittestinfo.pt = new ElvoRio.BFNativeStructs.POINT(x, y);
				HI46.iI4Y.SendMessage(true, base.Handle, sIbB.CIbs.WindowsMessage.LVM_HITTEST, -1, ref lvhittestinfo);
				result = lvhittestinfo;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 254186904 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(~914771354 ^ -529750876 ^ BnLs.inLf.pn4Q.jn4w), 290);
				result = new ElvoRio.BFNativeStructs.LVHITTESTINFO();
			}
			return result;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Keys do nothing once the control is disposed, and are not passed to the base handler
			// either.
			try
			{
				bool flag = !this.IsDisposed;
				bool flag2 = flag;
				if (flag2)
				{
					bool multiSelect = base.MultiSelect;
					bool flag3 = multiSelect;
					if (flag3)
					{
						bool control = e.Control;
						bool flag4 = control;
						if (flag4)
						{
							bool flag5 = e.KeyCode == Keys.A;
							bool flag6 = flag5;
							if (flag6)
							{
								// Ctrl+A with MultiSelect marks each item in bjhE as Selected. It
								// then returns without calling base.OnKeyDown, so the base handler
								// does not see this key.
								using (IEnumerator<AnT0> enumerator = this.bjhE.GetEnumerator())
								{
									while (enumerator.MoveNext())
									{
										enumerator.Current.Selected = true;
									}
									return;
								}
							}
						}
					}
					// Every other key, and any key when MultiSelect is off, goes to the base
					// handler.
					base.OnKeyDown(e);
				}
			}
			catch (Exception ex)
			{
				// Errors raised by the selection loop or the base handler are logged here and not
				// rethrown.
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -2101116395 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(181262066 >> 3 ^ 165662765 ^ BnLs.inLf.pn4Q.NnL8), 314);
			}
		}
	}
}
