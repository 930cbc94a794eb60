/*
 * Provides a custom-painted Windows Forms control that keeps a watermark bitmap, prepares a
 * display copy of it and draws that copy, plus protected helpers for drawing a border and filling
 * a polygon. SetWatermarkBitmap stores the source image with its alpha, layout mode and colour
 * mode, then ProcessWatermarkBitmap rebuilds the processed bitmap. OnSizeChanged repeats that
 * rebuild so the Full layout follows the control's size. OnPaintDrawWatermark reads only the
 * processed bitmap, so nothing is drawn until processing has produced one. The control owns both
 * bitmaps and disposes each one when it is replaced and on Dispose.
 */
using System;
using System.Collections.Generic;
using QIES;
using XIlm;
using System.ComponentModel;
using System.Drawing;
using Rendering;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElvoRio;
using InH5;
using juY;
using mjEy;

namespace IjfX
{
	[Designer(typeof(ParentControlDesigner))]
	public partial class xjfd : vjEZ
	{

		/// <summary>
		/// Set to true by the constructor; it only stores the flag and nothing else in this class
		/// reads it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool tjfF
		{
			get
			{
				return enabledFlag;
			}
			set
			{
				enabledFlag = value;
			}
		}

		private bool enabledFlag;

		/// <summary>
		/// Border mode read by GetBaseRight, GetBaseTop and DrawBorder. It defaults to
		/// OnOverlapped.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public xjfd.Xn6T QjfH
		{
			get
			{
				return borderMode;
			}
			set
			{
				borderMode = value;
			}
		}

		private Xn6T borderMode;

		private Bitmap GetSourceBitmap()
		{
			return sourceBitmap;
		}

		private void SetSourceBitmap(Bitmap a)
		{
			sourceBitmap = a;
		}

		/// <summary>
		/// Converted copy of the caller's image, kept so the processed bitmap can be rebuilt after
		/// a resize.
		/// </summary>
		private Bitmap sourceBitmap;

		private Bitmap GetProcessedBitmap()
		{
			return processedBitmap;
		}

		private void SetProcessedBitmap(Bitmap a)
		{
			processedBitmap = a;
		}

		/// <summary>
		/// Bitmap actually painted; it is null until ProcessWatermarkBitmap succeeds with a
		/// non-null source.
		/// </summary>
		private Bitmap processedBitmap;

		private decimal GetAlpha()
		{
			return alpha;
		}

		private void SetAlpha(decimal a)
		{
			alpha = a;
		}

		/// <summary>
		/// Watermark opacity value. The constructor sets it to 100.0: 1000 with a decimal scale of
		/// 1.
		/// </summary>
		private decimal alpha;

		private pn62 GetBitmapMode()
		{
			return bitmapMode;
		}

		private void SetBitmapMode(pn62 a)
		{
			bitmapMode = a;
		}

		private pn62 bitmapMode;

		private BFPublicEnums.BFImageColourModeEnum GetColourMode()
		{
			return colourMode;
		}

		private void SetColourMode(BFPublicEnums.BFImageColourModeEnum a)
		{
			colourMode = a;
		}

		private BFPublicEnums.BFImageColourModeEnum colourMode;

		/// <summary>
		/// Inset in pixels on each side for the one-pixel border: 1 for OnOverlapped and
		/// OnAlignedAbove, 0 for any other mode.
		/// </summary>
		protected int GetBaseRight()
		{
			switch (QjfH)
			{
			case Xn6T.OnOverlapped:
				return 1;
			case Xn6T.OnAlignedAbove:
				return 1;
			default:
				return 0;
			}
		}

		protected int GetBaseTop()
		{
			switch (QjfH)
			{
			case Xn6T.OnOverlapped:
				return 1;
			case Xn6T.OnAlignedAbove:
				return 1;
			default:
				return 0;
			}
		}

		/// <summary>
		/// Read-only view of the inherited BorderStyle, hidden from the designer and editor; the
		/// constructor sets it to None to match the default.
		/// </summary>
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(BorderStyle.None)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BorderStyle bjf5
		{
			get
			{
				return base.BorderStyle;
			}
		}

		/// <summary>
		/// Width left after removing the border inset from both sides. For example, a 100-wide
		/// control in OnOverlapped mode gives 100 - 1*2 = 98.
		/// </summary>
		public int GetBaseWidth()
		{
			return base.Width - GetBaseRight() * 2;
		}

		public int GetBaseHeight()
		{
			return base.Height - GetBaseTop() * 2;
		}

		public xjfd()
		{
			FnLg.znLS.zY7Q();
			enabledFlag = true;
			borderMode = xjfd.Xn6T.OnOverlapped;
			// Uses the decimal constructor with low bits 1000 and scale 1, which gives 100.0.
			alpha = new decimal(1000, 0, 0, false, 1);
			this.ClearPaddings();
			base.SuspendLayout();
			// Opaque stops the base class from painting the background, so every pixel must come
			// from this control's own painting. ResizeRedraw repaints the control on every resize,
			// and the double-buffering flags reduce flicker.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.Name = AnHh.KnQX(-400762574 ^ -1167234375 ^ 257111817 ^ BnLs.inLf.pn4Q.Vn44);
			base.Size = new Size(100, 50);
			base.BorderStyle = BorderStyle.None;
			ForeColorOVERRIDE = kW4.DWL.uWi();
			BackColorOVERRIDE = kW4.DWL.BW0(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Disposes and clears both bitmaps before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			STD.DTu.DisposeNeedSetNull(this.GetSourceBitmap());
			this.SetSourceBitmap(null);
			STD.DTu.DisposeNeedSetNull(this.GetProcessedBitmap());
			this.SetProcessedBitmap(null);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Replaces the watermark and rebuilds the processed bitmap. Any exception is logged and
		/// not rethrown, so callers get no failure signal.
		/// </summary>
		public void SetWatermarkBitmap(Bitmap watermarkBitmap, decimal watermarkAlpha, pn62 watermarkBitmapMode, BFPublicEnums.BFImageColourModeEnum watermarkColourMode)
		{
			try
			{
				// The old bitmaps are released before the new source is stored, so a failure after
				// this point leaves no watermark rather than a stale one.
				STD.DTu.DisposeNeedSetNull(this.GetSourceBitmap());
				this.SetSourceBitmap(null);
				STD.DTu.DisposeNeedSetNull(this.GetProcessedBitmap());
				this.SetProcessedBitmap(null);
				this.SetSourceBitmap(RIEU.GetBitmapFromBitmapARGB32Nullable(false, watermarkBitmap));
				this.SetAlpha(watermarkAlpha);
				this.SetBitmapMode(watermarkBitmapMode);
				this.SetColourMode(watermarkColourMode);
				this.ProcessWatermarkBitmap();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-307839273 ^ -2099711485 ^ BnLs.inLf.pn4Q.anLK), AnHh.KnQX(-230138159 ^ -1598574006 ^ BnLs.inLf.pn4Q.Wn4R), 126);
			}
		}

		/// <summary>
		/// Rebuilds the processed bitmap from the source using the current mode. The finally block
		/// invalidates the control on every exit path, including the early returns and the caught
		/// exception.
		/// </summary>
		private void ProcessWatermarkBitmap()
		{
			try
			{
				// Dropping the previous result first means a null source or a failed build leaves
				// processedBitmap null, and painting then skips the watermark.
				STD.DTu.DisposeNeedSetNull(this.GetProcessedBitmap());
				this.SetProcessedBitmap(null);
				if (this.GetSourceBitmap() == null)
				{
					return;
				}
				// Centre keeps the source at its own width and height; scaling happens later, at
				// draw time.
				if (this.GetBitmapMode() == pn62.Centre)
				{
					this.SetProcessedBitmap(RIEU.GetBitmapFromBitmap(false, this.GetSourceBitmap(), this.GetSourceBitmap().Width, this.GetSourceBitmap().Height, 0, 0, 0, 0, System.Drawing.Color.Transparent, true, AnHh.KnQX(-1409282273 ^ -1551376640 ^ BnLs.inLf.pn4Q.Fn4V)));
					return;
				}
				// Full resizes to the current control size with FitBestMaintainClip, applying the
				// stored colour mode and alpha, so the result must be rebuilt whenever the size
				// changes.
				if (this.GetBitmapMode() == pn62.Full)
				{
					this.SetProcessedBitmap(RIEU.ResizeImageTHROWS(false, "", this.GetSourceBitmap(), System.Drawing.Color.Transparent, false, System.Drawing.Color.Transparent, 0m, this.GetColourMode(), base.Size, BFPublicEnums.BFImageResizeModeEnum.FitBestMaintainClip, false, 0, 0, 100m, this.GetAlpha(), 50m, 50m, 0m, false, false, 0, true));
					return;
				}
				base.Invalidate();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-364667116 >> 3 ^ -635025427 ^ BnLs.inLf.pn4Q.wn4j), AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 469085375 ^ BnLs.inLf.pn4Q.UnWX), 156);
				return;
			}
			finally
			{
				base.Invalidate();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			try
			{
				base.OnSizeChanged(e);
				// Rebuilding here keeps a Full-mode watermark matched to the new size.
				this.ProcessWatermarkBitmap();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1231605120 ^ -1064055996 ^ BnLs.inLf.pn4Q.KnWT), AnHh.KnQX(-1862942099 ^ -101244335 ^ BnLs.inLf.pn4Q.lnWs), 173);
			}
		}

		/// <summary>
		/// Draws the processed bitmap using blending. It returns quietly when no processed bitmap
		/// exists, and it throws for a mode other than Centre or Full.
		/// </summary>
		protected void OnPaintDrawWatermark(xIIa g)
		{
			if (this.GetProcessedBitmap() == null)
			{
				return;
			}
			g.SetupGraphics(RIly.LEms.ImagesBlend, null);
			if (this.GetBitmapMode() == pn62.Centre)
			{
				// The destination is always square, so a non-square bitmap would be stretched;
				// only a warning is logged and drawing continues.
				if (this.GetProcessedBitmap().Width != this.GetProcessedBitmap().Height)
				{
					dITI.wITl.VITc(AnHh.KnQX(1585541603 ^ 1659863965 ^ BnLs.inLf.pn4Q.SnW4), null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(2134716651 << 6 ^ -1838236394 ^ BnLs.inLf.pn4Q.Vn44), AnHh.KnQX(~1698837438 ^ -1283393123 ^ BnLs.inLf.pn4Q.Tn48), 187);
				}
				Size clientSize = base.ClientSize;
				// Side of the square is the client height minus 10. For example, a 100x50 control
				// gives a side of 40, placed at ((100-40)/2, (50-40)/2) = (30, 5).
				int val = clientSize.Height - 10;
				g.eIlx(this.GetProcessedBitmap(), new System.Drawing.Rectangle?(new System.Drawing.Rectangle((base.Width - val) / 2, (base.Height - val) / 2, val, val)), new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, this.GetProcessedBitmap().Width, this.GetProcessedBitmap().Height)), RIEU.tIEg(this.GetColourMode(), this.GetAlpha(), false), ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
				return;
			}
			if (this.GetBitmapMode() == pn62.Full)
			{
				// The colour mode and alpha were passed to the resize step when this bitmap was
				// built, so no colour matrix is passed here.
				g.eIlx(this.GetProcessedBitmap(), new System.Drawing.Rectangle?(new System.Drawing.Rectangle(0, 0, base.Width, base.Height)), null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
				return;
			}
			string text = AnHh.KnQX(873860987 ^ 1480267824 ^ BnLs.inLf.pn4Q.Pn4q);
			pn62 a = this.GetBitmapMode();
			throw new Exception(text + a.ToString());
		}

		/// <summary>
		/// Fills the polygon through the points in order, using a brush in colour Ajng that is
		/// disposed after use.
		/// </summary>
		protected void FillGraphArea(xIIa a, List<Point> b)
		{
			using (SolidBrush solidBrush = new SolidBrush(this.Ajng))
			{
				a.fnu9().FillPolygon(solidBrush, b.ToArray());
			}
		}

		/// <summary>
		/// OnOverlapped draws a full outline; OnAlignedAbove draws only the top edge; any other
		/// mode draws nothing.
		/// </summary>
		protected void DrawBorder(xIIa a)
		{
			if (this.QjfH == Xn6T.OnOverlapped)
			{
				using (Pen pen2 = xuc.nuX(true, false, false))
				{
					a.SetupGraphics(RIly.LEms.LinesBlend, null);
					// Width-1 and Height-1 are used because DrawRectangle covers one pixel beyond
					// its size, and the outline would otherwise fall outside the control.
					a.fnu9().DrawRectangle(pen2, new System.Drawing.Rectangle(0, 0, base.Width - 1, base.Height - 1));
				}
				return;
			}
			if (this.QjfH == Xn6T.OnAlignedAbove)
			{
				using (Pen pen = xuc.nuX(true, false, false))
				{
					a.DrawLine(pen, 0, 0, base.Width - 1, 0, true);
				}
			}
		}

		/// <summary>
		/// When the FT9.xTA.sTN check returns true, the message is consumed and never reaches the
		/// base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (FT9.xTA.sTN(m, true, false, true))
			{
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Called from the constructor so that both inherited paddings start empty.
		/// </summary>
		private void ClearPaddings()
		{
			this.Bjnc = Padding.Empty;
			this.SjnT = Padding.Empty;
		}

		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public Font kjfm
		{
			get
			{
				return VjEG;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Font Rjf1
		{
			set
			{
				SjEb = value;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding djfp
		{
			get
			{
				return cjnj;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding Yjfq
		{
			get
			{
				return cjnj;
			}
			set
			{
				Bjnc = value;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding Ojft
		{
			get
			{
				return Fjn6;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding ajfo
		{
			get
			{
				return Fjn6;
			}
			set
			{
				this.SjnT = value;
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image pjfP
		{
			get
			{
				return fjnW;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public ImageLayout pjfz
		{
			get
			{
				return NjnD;
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image xjsj
		{
			get
			{
				return fjnW;
			}
			set
			{
				gjnA = value;
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public ImageLayout Ojsc
		{
			get
			{
				return NjnD;
			}
			set
			{
				this.ujnN = value;
			}
		}

		/// <summary>
		/// Static slot read by zcFr and NcFH; nothing in this class assigns it.
		/// </summary>
		private static xjfd sharedInstance;

		/// <summary>
		/// Returns true while the static instance slot is empty.
		/// </summary>
		internal static bool zcFr()
		{
			return sharedInstance == null;
		}

		internal static xjfd NcFH()
		{
			return sharedInstance;
		}

		/// <summary>
		/// Watermark layout: Centre draws into a centred square, and Full draws a copy resized to
		/// the control's size.
		/// </summary>
		public enum pn62
		{
			Centre,
			Full
		}
	}
}
