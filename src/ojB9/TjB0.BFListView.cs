/*
 * Paints the list's grid lines and holds its layout geometry and display options, as part of the
 * generic control TjB0<KjBA>. Most public option setters return early when the value is unchanged;
 * otherwise they store it, call InvalidateNowIfNeeded (or FilterUITHREADONLY) and raise cjOP if it
 * is set. Geometry builds in a chain: BorderWidth and HeaderHeight give ContentRectangle, which
 * ItemAreaRectangle narrows, and VisibleItemCount divides that by ItemHeight. ItemHeight grows by
 * one pixel whenever horizontal grid lines are shown, so changing GridLinesMode also changes row
 * spacing and the visible row count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ojB9
{
	public partial class TjB0<KjBA> : Control
	{
		/// <summary>
		/// Draws horizontal row separators and vertical column separators according to
		/// GridLinesMode, plus a right-edge line in one mode. Any exception is logged through
		/// dITI.wITl.VITc and not rethrown, so a painting failure does not escape this method.
		/// </summary>
		private void OnPaintGridLines(GIle.oIlp g, Rectangle rect)
		{
			try
			{
				using (Pen pen = juY.xuc.Xud(false))
				{
					if (ShowsHorizontalGridLines())
					{
						// One line per visible row plus one, unless VisibleItemCount exceeds
						// Ej7v.EnXQ(); then exactly Ej7v.EnXQ() lines are drawn. For example, 10
						// visible rows with EnXQ() returning 4 gives 4 lines; with EnXQ()
						// returning 20 it gives 11.
						int lineCount = VisibleItemCount + 1;
						if (VisibleItemCount > Ej7v.EnXQ())
						{
							lineCount = Ej7v.EnXQ();
						}
						int y = rect.Y;
						for (int i = 0; i < lineCount; i++)
						{
							// Because y is advanced before drawing, the first line sits one
							// ItemHeight below rect.Y, at the bottom of the first row rather than
							// its top.
							y += ItemHeight;
							g.DrawLine(pen, 0, y, Lj7F.Rn6b() - 1, y, true);
						}
					}
					if (ShowsVerticalGridLines())
					{
						// Starts one pixel left of the border and moves left by Pj7T.Value, or by
						// 0 when Pj7T is null. With a border of 1, Pj7T.Value 30 and column widths
						// 100 and 80, lines fall at x = 70 and x = 150.
						int x = BorderWidth - (Pj7T?.Value ?? 0) - 1;
						for (int j = 0; j < Lj7F.In6G(); j++)
						{
							x += Lj7F[j].Width;
							g.DrawLine(pen, x, rect.Y, x, rect.Bottom, true);
						}
					}
					// This mode draws no vertical lines in the loop above, so only with a border
					// is a single closing line drawn at x = Lj7F.Rn6b().
					if (GridLinesMode == BFGridLinesMode.NoVerticalLinesBetweenCells && ShowBorder)
					{
						g.DrawLine(pen, Lj7F.Rn6b(), rect.Y, Lj7F.Rn6b(), rect.Bottom, true);
					}
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1114268477 << 6 ^ -100714248 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-499308115 ^ -9279274 ^ BnLs.inLf.pn4Q.Ln4p), 283);
			}
		}

		/// <summary>
		/// Changing this value reapplies it through FilterUITHREADONLY rather than through
		/// InvalidateNowIfNeeded.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Bindable(false)]
		public andT ShowHighlightedItemsMode
		{
			get
			{
				return aj7N;
			}
			set
			{
				if (aj7N == value)
				{
					return;
				}
				aj7N = value;
				FilterUITHREADONLY(InH5.AnHh.KnQX(-680101930 << 1 ^ -29451377 ^ BnLs.inLf.pn4Q.UnWX));
				cjOP?.Invoke();
			}
		}

		/// <summary>
		/// Plain stored flag; setting it triggers no repaint and no cjOP notification.
		/// </summary>
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		public bool OptionFlag1
		{
			get
			{
				return ij7f;
			}
			set
			{
				ij7f = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public bool OptionFlag2
		{
			get
			{
				return Sj7s;
			}
			set
			{
				Sj7s = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsAutoScroll
		{
			get
			{
				return Nj7B;
			}
			set
			{
				if (Nj7B == value)
				{
					return;
				}
				Nj7B = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1491047622 ^ -2076909466 ^ BnLs.inLf.pn4Q.Pn46));
				cjOP?.Invoke();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public fndY AutoSizeColumnsMode
		{
			get
			{
				return Hj7K;
			}
			set
			{
				if (Hj7K == value)
				{
					return;
				}
				Hj7K = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-706711971 ^ -1585667885 ^ BnLs.inLf.pn4Q.tnLM));
				cjOP?.Invoke();
			}
		}

		[ReadOnly(true)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BFGridLinesMode GridLinesMode
		{
			get
			{
				return Aj7O;
			}
			set
			{
				if (Aj7O == value)
				{
					return;
				}
				Aj7O = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1031070423 ^ -638960406 ^ BnLs.inLf.pn4Q.qnWE));
				cjOP?.Invoke();
			}
		}

		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowBorder
		{
			get
			{
				return ej77;
			}
			set
			{
				if (ej77 == value)
				{
					return;
				}
				ej77 = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-252404653 ^ -126683892 ^ BnLs.inLf.pn4Q.NnL8));
				cjOP?.Invoke();
			}
		}

		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowItemToolTips
		{
			get
			{
				return tj7J;
			}
			set
			{
				if (tj7J == value)
				{
					return;
				}
				tj7J = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(1447085603 ^ 541120781 ^ BnLs.inLf.pn4Q.KnWT));
				cjOP?.Invoke();
			}
		}

		/// <summary>
		/// Turning this on or off first calls ScrollToTop, then repaints and raises cjOP.
		/// </summary>
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseAdvancedVerticalScrollBar
		{
			get
			{
				return Rj7h;
			}
			set
			{
				if (Rj7h == value)
				{
					return;
				}
				Rj7h = value;
				ScrollToTop();
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -206368875 ^ BnLs.inLf.pn4Q.hnWd));
				cjOP?.Invoke();
			}
		}

		/// <summary>
		/// Passes straight through to bj7U.MnTj. While bj7U is null it reads false and any value
		/// set is dropped.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AdvancedScrollBarActive
		{
			get
			{
				return bj7U != null && bj7U.MnTj;
			}
			set
			{
				if (bj7U != null)
				{
					bj7U.MnTj = value;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		public bool OptionFlag3
		{
			get
			{
				return gj75;
			}
			set
			{
				gj75 = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseClassicRenderingMode
		{
			get
			{
				return nj73;
			}
			set
			{
				if (nj73 == value)
				{
					return;
				}
				nj73 = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1213342038 ^ -1950139904 ^ BnLs.inLf.pn4Q.SnW4));
				cjOP?.Invoke();
			}
		}

		/// <summary>
		/// Returns an empty string, never null, while sj7I is null.
		/// </summary>
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[ReadOnly(true)]
		public string DescriptionText
		{
			get
			{
				if (sj7I != null)
				{
					return sj7I.Description;
				}
				return "";
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Tn6L ColumnHover
		{
			get
			{
				return wj7i;
			}
			set
			{
				// This compares references, so any overloaded equality on Tn6L is bypassed.
				if ((object)wj7i == (object)value)
				{
					return;
				}
				wj7i = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(873860987 ^ 689639484 ^ BnLs.inLf.pn4Q.HnLV));
			}
		}

		/// <summary>
		/// Compared by reference like ColumnHover. Neither this setter nor the one above raises
		/// cjOP; they only repaint.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		private Tn6L ColumnPress
		{
			get
			{
				return lj7M;
			}
			set
			{
				if ((object)lj7M == (object)value)
				{
					return;
				}
				lj7M = value;
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1031070423 ^ -1087364604 ^ BnLs.inLf.pn4Q.Wn4G));
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public bool OptionFlag4
		{
			get
			{
				return Uj7Z;
			}
			set
			{
				Uj7Z = value;
			}
		}

		/// <summary>
		/// Returns the live list stored in Nj7y, so callers that change it change the control's own
		/// sort list.
		/// </summary>
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public List<int> SortColumns => Nj7y;

		/// <summary>
		/// Builds a new list on every read, pairing each index in SortColumns with
		/// Lj7F[col].SortOrder. Every index in SortColumns must therefore be a valid index into
		/// Lj7F.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public List<KeyValuePair<int, SortOrder>> SortColumnOrders => SortColumns.ConvertAll((int col) => new KeyValuePair<int, SortOrder>(col, Lj7F[col].SortOrder));

		/// <summary>
		/// The getter adds one pixel for the separator when horizontal grid lines are shown: a
		/// stored 20 reads as 21. The setter clamps the stored value to 5..100, so 3 becomes 5 and
		/// 150 becomes 100. It then logs the new value and repaints.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private int ItemHeight
		{
			get
			{
				if (!ShowsHorizontalGridLines())
				{
					return dj7m;
				}
				return dj7m + 1;
			}
			set
			{
				if (value == dj7m)
				{
					return;
				}
				dj7m = value;
				if (dj7m < 5)
				{
					dj7m = 5;
				}
				if (dj7m > 100)
				{
					dj7m = 100;
				}
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -2010444140 ^ BnLs.inLf.pn4Q.Gn4D) + o5T.t5X.e52(dj7m, null), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 447606626 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(-1286345664 >> 1 ^ -354450030 ^ BnLs.inLf.pn4Q.VnWg), 278);
				InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -992404513 ^ BnLs.inLf.pn4Q.knWf));
			}
		}

		/// <summary>
		/// Computed on every read from BFMonitorScale and a base of 22 through
		/// zIfU.BFData.YIBH().IUE, so it follows the scale rather than being cached.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		private int HeaderHeight => zIfU.BFData.YIBH().IUE(BFMonitorScale, 22, true);

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		internal int BorderWidth
		{
			get
			{
				if (!ShowBorder)
				{
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// Subtracts both Sj72 and bj7U when each is visible, whereas ItemAreaRectangle subtracts
		/// only one of them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private int AvailableClientWidth
		{
			get
			{
				int width = base.ClientSize.Width;
				if (Sj72 != null && Sj72.Visible)
				{
					width -= Sj72.Width;
				}
				if (bj7U != null)
				{
					if (bj7U.Visible)
					{
						width -= bj7U.Width;
					}
				}
				return width;
			}
		}

		/// <summary>
		/// Integer division counts whole rows only: an item area 215 high with ItemHeight 21 gives
		/// 10.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Bindable(false)]
		[Browsable(false)]
		public int VisibleItemCount
		{
			get
			{
				Rectangle itemArea = ItemAreaRectangle;
				return itemArea.Height / ItemHeight;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Rectangle HeaderRectangle => new Rectangle(BorderWidth, BorderWidth, Width - BorderWidth * 2, HeaderHeight);

		/// <summary>
		/// The area below the header inside the border. With Width 300, Height 250, border 1 and
		/// header 22, this gives (1, 23, 298, 226).
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Rectangle ContentRectangle => new Rectangle(BorderWidth, HeaderHeight + BorderWidth, Width - BorderWidth * 2, Height - HeaderHeight - BorderWidth * 2);

		/// <summary>
		/// Shifted left by Pj7T.Value like the vertical grid lines. Its width is Lj7F.Rn6b() rather
		/// than the client width, and its height covers whole visible rows only, for example 10 ×
		/// 21 = 210.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		private Rectangle ItemsRectangle => new Rectangle(BorderWidth - (Pj7T?.Value ?? 0), HeaderHeight + BorderWidth, Lj7F.Rn6b(), VisibleItemCount * ItemHeight);

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		private Rectangle ItemAreaRectangle
		{
			// If any of Pj7T, Sj72 or bj7U is null, the full ContentRectangle is returned with
			// nothing subtracted.
			get
			{
				Rectangle rectangle = ContentRectangle;
				if (Pj7T == null || Sj72 == null || bj7U == null)
				{
					return rectangle;
				}
				// Only one of the two side controls is subtracted: Sj72 when visible, otherwise
				// bj7U when visible.
				if (Sj72.Visible)
				{
					rectangle.Width -= Sj72.Width;
				}
				else if (bj7U.Visible)
				{
					rectangle.Width -= bj7U.Width;
				}
				if (Pj7T.Visible)
				{
					rectangle.Height -= Pj7T.Height;
				}
				// Clamping keeps a tiny control from producing negative sizes, which would make
				// VisibleItemCount negative.
				if (rectangle.Width < 0)
				{
					rectangle.Width = 0;
				}
				if (rectangle.Height < 0)
				{
					rectangle.Height = 0;
				}
				return rectangle;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool OptionFlag5
		{
			set
			{
				Jj7k = value;
			}
		}

		/// <summary>
		/// True for BothVerticalAndHorizontalLines and NoVerticalLinesBetweenCells; any other mode
		/// gives false.
		/// </summary>
		[SpecialName]
		public bool ShowsHorizontalGridLines()
		{
			if (GridLinesMode != BFGridLinesMode.BothVerticalAndHorizontalLines)
			{
				return GridLinesMode == BFGridLinesMode.NoVerticalLinesBetweenCells;
			}
			return true;
		}

		[SpecialName]
		public bool ShowsVerticalGridLines()
		{
			return GridLinesMode == BFGridLinesMode.BothVerticalAndHorizontalLines || GridLinesMode == BFGridLinesMode.NoHorizontalLinesBetweenCells;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		public int ItemOffset
		{
			get
			{
				return qj71;
			}
			// Negative values are stored as 0. After any change, Ej7v.dnXT(true) is called,
			// including when a negative value clamps to the 0 already stored.
			set
			{
				if (value == qj71)
				{
					return;
				}
				if (value >= 0)
				{
					qj71 = value;
				}
				else
				{
					qj71 = 0;
				}
				Ej7v.dnXT(true);
			}
		}
	}
}
