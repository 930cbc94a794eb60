/*
 * Keeps a list of row items in two views: every item, and the subset that passes the owner's
 * highlight mode and filter. Items decide their own visibility and hold per-column text, images
 * and flags, and changes to them mark the owner for repaint. The collection adds, removes, sorts
 * and rebuilds the visible list, and repaints the owner through InvalidateNowIfNeeded after bulk
 * changes. Most public members index into the visible list, so an index is only meaningful against
 * the current visible order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ojB9
{
	public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		public partial class undU : IDisposable
		{
			/// <summary>
			/// Returns an empty string, never null, for an out-of-range column or a column with no
			/// text.
			/// </summary>
			public string GetItemText(int colIndex)
			{
				if (colIndex >= 0 && colIndex < this.Rndp.Length)
				{
					return (this.Rndp[colIndex] != null) ? this.Rndp[colIndex] : "";
				}
				return "";
			}

			/// <summary>
			/// Sets the text first and then the image and flag, and each step marks the owner
			/// dirty.
			/// </summary>
			public void Nndg(int column, string text, mIj5.gIjh image, bool flag)
			{
				this.sndF(column, text);
				this.bndv(column, image, flag);
			}

			/// <summary>
			/// Expands each tab into 4 - tabIndex % 4 copies of a fixed inserted string. For
			/// example, a tab at index 5 becomes 3 copies and a tab at index 8 becomes 4.
			/// Out-of-range columns are ignored.
			/// </summary>
			public void sndF(int column, string text)
			{
				if (column >= 0 && column < this.Rndp.Length)
				{
					StringBuilder stringBuilder = new StringBuilder(text);
					int tabIndex = 0;
					// The search restarts from the position of the removed tab, because the
					// builder's text shifts after each edit.
					while ((tabIndex = stringBuilder.ToString().IndexOf('\t', tabIndex)) != -1)
					{
						stringBuilder.Remove(tabIndex, 1);
						for (int i = 0; i < 4 - tabIndex % 4; i++)
						{
							stringBuilder.Insert(tabIndex, InH5.AnHh.KnQX(-1213342038 ^ -1631617487 ^ BnLs.inLf.pn4Q.jn4w));
						}
					}
					this.Rndp[column] = stringBuilder.ToString();
					// Setting Wj7l on the owner marks it as needing a redraw.
					this.rndw.Wj7l = true;
				}
			}

			public void bndv(int column, mIj5.gIjh image, bool flag)
			{
				// Out-of-range columns are ignored without marking the owner.
				if (column < 0 || column >= this.Rndp.Length)
				{
					return;
				}
				// The image is stored only when the image array exists and pIjo() is false for the
				// image. The flag is stored whenever its array exists.
				if (this.Rnde != null && !image.pIjo())
				{
					this.Rnde[column] = image.LIjm;
				}
				if (this.Bnda != null)
				{
					this.Bnda[column] = flag;
				}
				this.rndw.Wj7l = true;
			}

			/// <summary>
			/// Decides whether the item belongs in the visible list. An item with no owner always
			/// counts as visible. The highlight mode is checked first and can reject the item.
			/// After that, the owner's filter decides only when it exists and LI1W() is true.
			/// primary selects which of the item's values, zndK() or Mnd7(), the filter tests.
			/// </summary>
			public bool Indr(bool primary = true)
			{
				if (this.rndw == null)
				{
					return true;
				}
				TjB0<KjBA>.andT showHighlightedItemsMode = this.rndw.ShowHighlightedItemsMode;
				if (showHighlightedItemsMode == TjB0<KjBA>.andT.OnlyHighlighted && !this.PndQ())
				{
					return false;
				}
				if (showHighlightedItemsMode == TjB0<KjBA>.andT.OnlyNotHighlighted && this.PndQ())
				{
					return false;
				}
				if (this.rndw.sj7I == null || !this.rndw.sj7I.LI1W())
				{
					return true;
				}
				return this.rndw.sj7I.tI1I(primary ? this.zndK() : this.Mnd7());
			}

			private void dndH()
			{
				// Scales each base colour's alpha by the factor Sndo, truncating toward zero. For
				// example, an alpha of 255 with a factor of 0.5 gives 127.
				this.ondG = Color.FromArgb((int)((decimal)this.sndP.A * this.Sndo), this.sndP);
				this.Gndb = Color.FromArgb((int)((decimal)this.Qndz.A * this.Sndo), this.Qndz);
			}
		}

		public class GnXI : IDisposable
		{
			private readonly TjB0<KjBA> owner;

			/// <summary>
			/// The master list in insertion or sort order. visibleItems is always rebuilt from it
			/// and holds a subset of it.
			/// </summary>
			private readonly List<TjB0<KjBA>.undU> allItems = new List<TjB0<KjBA>.undU>();

			private readonly List<TjB0<KjBA>.undU> visibleItems = new List<TjB0<KjBA>.undU>();

			private readonly TjB0<KjBA>.GnXI.ItemComparer itemComparer;

			public GnXI(TjB0<KjBA> owner)
			{
				this.owner = owner;
				this.itemComparer = new TjB0<KjBA>.GnXI.ItemComparer(this.owner);
			}

			public TjB0<KjBA>.undU this[int index]
			{
				get
				{
					// Out-of-range indexes return null instead of throwing, and callers such as
					// RemoveAtUITHREADONLY depend on that.
					if (index >= 0 && index < this.visibleItems.Count)
					{
						return this.visibleItems[index];
					}
					return null;
				}
			}

			public IEnumerable<TjB0<KjBA>.undU> knXv => this.visibleItems;

			public IEnumerable<TjB0<KjBA>.undU> tnXH => this.allItems;

			public int EnXQ()
			{
				return this.visibleItems.Count;
			}

			public int EnX4()
			{
				return this.allItems.Count;
			}

			/// <summary>
			/// Counts only selected items that are currently visible.
			/// </summary>
			public int qnXu()
			{
				int num = 0;
				for (int i = 0; i < this.visibleItems.Count; i++)
				{
					if (this.visibleItems[i].IsSelected)
					{
						num++;
					}
				}
				return num;
			}

			public bool HnXC()
			{
				foreach (TjB0<KjBA>.undU item in this.visibleItems)
				{
					if (item.IsSelected)
					{
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Every item goes into allItems, but it enters visibleItems only if it passes the
			/// primary filter when added.
			/// </summary>
			internal TjB0<KjBA>.undU nnXE(TjB0<KjBA>.undU item)
			{
				if (item.Indr(true))
				{
					this.visibleItems.Add(item);
				}
				this.allItems.Add(item);
				return item;
			}

			/// <summary>
			/// Removes the item from both lists and disposes it. A null item is ignored, and any
			/// exception is logged instead of being rethrown.
			/// </summary>
			public void RemoveUITHREADONLY(TjB0<KjBA>.undU item)
			{
				try
				{
					if (item != null)
					{
						if (this.allItems.Contains(item))
						{
							this.allItems.Remove(item);
						}
						if (this.visibleItems.Contains(item))
						{
							this.visibleItems.Remove(item);
						}
						item.Dispose();
					}
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-706711971 ^ -113301722 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(~1698837438 ^ -418063326 ^ BnLs.inLf.pn4Q.Wn4G), 137);
				}
			}

			public int RemoveSelectedUITHREADONLY()
			{
				try
				{
					int num = 0;
					bool found = true;
					// Each pass removes one selected item and then restarts the scan, because
					// changing visibleItems inside the foreach would break the enumerator. The
					// cost grows with the square of the list size.
					while (found)
					{
						found = false;
						foreach (TjB0<KjBA>.undU item in this.visibleItems)
						{
							if (item.IsSelected)
							{
								this.RemoveUITHREADONLY(item);
								found = true;
								num++;
								break;
							}
						}
					}
					this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-848854757 ^ -1024300098 ^ BnLs.inLf.pn4Q.Fn4V));
					return num;
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -747939748 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -393358142 ^ BnLs.inLf.pn4Q.Pn4q), 167);
					return 0;
				}
			}

			public void RemoveAtUITHREADONLY(int index)
			{
				try
				{
					// An out-of-range index yields null, which the remove call ignores. The
					// repaint still runs.
					this.RemoveUITHREADONLY(this[index]);
					this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(888436872 << 4 ^ 401301954 ^ BnLs.inLf.pn4Q.XnLw));
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-680101930 << 1 ^ -2017206048 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-706711971 ^ -1826044192 ^ BnLs.inLf.pn4Q.Yn4U), 182);
				}
			}

			/// <summary>
			/// Drops the first count items of allItems, disposing each one. count must not exceed
			/// allItems.Count, because allItems[0] on an empty list throws. Nothing happens unless
			/// all three scroll-related owner members exist.
			/// </summary>
			public void GnXn(int count)
			{
				if (this.owner.Pj7T == null || this.owner.Sj72 == null || this.owner.bj7U == null)
				{
					return;
				}
				int value = this.owner.UseAdvancedVerticalScrollBar ? this.owner.bj7U.Value : this.owner.Sj72.Value;
				for (int i = 0; i < count; i++)
				{
					if (this.visibleItems.Contains(this.allItems[0]))
					{
						this.visibleItems.Remove(this.allItems[0]);
					}
					this.allItems[0].Dispose();
					this.allItems.RemoveAt(0);
				}
				// When the owner is not auto-scrolling, the active scrollbar is moved back by
				// count so the same rows stay on screen. For example, a value of 10 with count 3
				// gives 7. If the value is smaller than count, it is left unchanged.
				if (!this.owner.IsAutoScroll && value - count >= 0)
				{
					if (this.owner.UseAdvancedVerticalScrollBar)
					{
						this.owner.bj7U.Value -= count;
					}
					else
					{
						this.owner.Sj72.Value -= count;
					}
				}
				this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-499308115 ^ -1397317257 ^ BnLs.inLf.pn4Q.Qn4F));
			}

			public void anXc()
			{
				foreach (TjB0<KjBA>.undU item in this.allItems)
				{
					item.Dispose();
				}
				this.allItems.Clear();
				this.visibleItems.Clear();
				this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1635128217 ^ -666811722 ^ BnLs.inLf.pn4Q.Yn4U));
				// Clears both lists and then forces a garbage collection.
				MUK.DUB.ForceGarbageCollection(InH5.AnHh.KnQX(1253894659 ^ 1241835687 ^ BnLs.inLf.pn4Q.anLi));
			}

			public void wnXY()
			{
				// ejKp stays false while every item, hidden ones included, is deselected. It is
				// restored before a single repaint.
				this.owner.ejKp = false;
				for (int i = 0; i < this.allItems.Count; i++)
				{
					this.allItems[i].IsSelected = false;
				}
				this.owner.ejKp = true;
				this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(1988732321 << 6 ^ -223792253 ^ BnLs.inLf.pn4Q.UnWX));
			}

			/// <summary>
			/// Returns the visible index of the first selected item, or -1 if none is selected.
			/// </summary>
			public int snX6()
			{
				for (int i = 0; i < this.visibleItems.Count; i++)
				{
					if (this.visibleItems[i].IsSelected)
					{
						return i;
					}
				}
				return -1;
			}

			public TjB0<KjBA>.undU xnXd()
			{
				int num = this.snX6();
				if (num >= 0 && num < this.visibleItems.Count)
				{
					return this.visibleItems[num];
				}
				return null;
			}

			public List<TjB0<KjBA>.undU> tnXX()
			{
				List<TjB0<KjBA>.undU> list = new List<TjB0<KjBA>.undU>();
				for (int i = 0; i < this.visibleItems.Count; i++)
				{
					if (this.visibleItems[i].IsSelected)
					{
						list.Add(this.visibleItems[i]);
					}
				}
				return list;
			}

			internal void Sort_DONOTUSE(bool forceInvalidateAfterIfNeeded)
			{
				try
				{
					// Sorting happens only when IjKg is set and at least one sort column is
					// listed. Both lists use the same comparer so their relative orders agree.
					if (this.owner.IjKg && this.owner.UjKA.Count != 0)
					{
						this.allItems.Sort(this.itemComparer);
						this.visibleItems.Sort(this.itemComparer);
						if (forceInvalidateAfterIfNeeded)
						{
							this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(1163787770 << 6 ^ 256771883 ^ BnLs.inLf.pn4Q.Xn4b));
						}
					}
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-706711971 ^ -1635251940 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-185926398 ^ -369767187 ^ BnLs.inLf.pn4Q.HnLV), 295);
				}
			}

			/// <summary>
			/// Rebuilds visibleItems so each matching item is followed by up to gjKP neighbours and
			/// preceded by up to sjKx, with neighbours weighted 0.5 and matches weighted 1.
			/// lastAdded stops any item from being added twice.
			/// </summary>
			internal void dnXT(bool primary)
			{
				int lastAdded = -1;
				this.visibleItems.Clear();
				for (int i = 0; i < this.allItems.Count; i++)
				{
					if (!this.allItems[i].Indr(primary))
					{
						continue;
					}
					int start = i - this.owner.sjKx;
					if (start < 0)
					{
						start = 0;
					}
					// Example with sjKx = 1 and gjKP = 1, where items 2 and 3 match. At i = 2,
					// items 1, 2 and 3 are added. At i = 3, start becomes 4, item 3 is re-weighted
					// to 1 but not re-added, and item 4 is added.
					if (start <= lastAdded)
					{
						start = lastAdded + 1;
					}
					for (int j = start; j < i; j++)
					{
						this.allItems[j].Inds(0.5m);
						lastAdded = j;
						this.visibleItems.Add(this.allItems[j]);
					}
					this.allItems[i].Inds(1m);
					if (lastAdded < i)
					{
						lastAdded = i;
						this.visibleItems.Add(this.allItems[i]);
					}
					int next = i + 1;
					if (next <= lastAdded)
					{
						next = lastAdded + 1;
					}
					for (int j = next; j < i + this.owner.gjKP + 1 && j < this.allItems.Count; j++)
					{
						this.allItems[j].Inds(0.5m);
						lastAdded = j;
						this.visibleItems.Add(this.allItems[j]);
					}
				}
			}

			public virtual TjB0<KjBA>.undU LnX2(int index)
			{
				return this[index];
			}

			/// <summary>
			/// Same as the indexer, but a miss throws IndexOutOfRangeException and the message
			/// includes the index.
			/// </summary>
			public TjB0<KjBA>.undU ynXU(int index)
			{
				return this[index] ?? throw new IndexOutOfRangeException(InH5.AnHh.KnQX(545061979 ^ 1056192238 ^ BnLs.inLf.pn4Q.xnW0) + o5T.t5X.e52(index, null));
			}

			public virtual TjB0<KjBA>.undU GetItemAt(ElvoRio.BFPoint pointClient)
			{
				try
				{
					if (this.owner == null)
					{
						throw new System.Exception(InH5.AnHh.KnQX(~914771354 ^ -360769945 ^ BnLs.inLf.pn4Q.Pn46));
					}
					// Hit-tests the client point, and the result is used only when it lands on an
					// item. A null owner or an exception is logged and returns null.
					this.owner.ListViewHitTest(pointClient, out int item, out int _, out TjB0<KjBA>.bndn selectionFlags);
					if (selectionFlags != TjB0<KjBA>.bndn.OnItem)
					{
						return null;
					}
					return this[item];
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1253894659 ^ 1841357578 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(50030686 ^ 1810609010 ^ BnLs.inLf.pn4Q.lnWs), 382);
					return null;
				}
			}

			/// <summary>
			/// Searches a snapshot array of the visible items. The result is valid only if
			/// visibleItems is ordered consistently with comparer. A miss gives the negative value
			/// that Array.BinarySearch returns.
			/// </summary>
			public int RnXS(object value, IComparer comparer)
			{
				return Array.BinarySearch(this.visibleItems.ToArray(), value, comparer);
			}

			public void Dispose()
			{
				try
				{
					foreach (TjB0<KjBA>.undU item in this.allItems)
					{
						item.Dispose();
					}
					this.allItems.Clear();
					this.visibleItems.Clear();
				}
				catch (System.Exception ex)
				{
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1293068551 ^ BnLs.inLf.pn4Q.TnW9), InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -264904778 ^ BnLs.inLf.pn4Q.Wn4R), 38);
				}
			}

			private class ItemComparer : IComparer<TjB0<KjBA>.undU>
			{
				private readonly TjB0<KjBA> owner;

				public ItemComparer(TjB0<KjBA> owner)
				{
					this.owner = owner;
				}

				/// <summary>
				/// Walks the sort columns in UjKA order and skips columns whose SortOrder is None.
				/// Each column's fn60 result is negated for descending order. A missing delegate
				/// counts as 0, so the next column breaks the tie. For example, a tie on the first
				/// column and 1 on a descending second column gives -1.
				/// </summary>
				public int Compare(TjB0<KjBA>.undU x, TjB0<KjBA>.undU y)
				{
					foreach (int column in this.owner.UjKA)
					{
						if (this.owner.Lj7F[column].SortOrder != SortOrder.None)
						{
							int direction = this.owner.Lj7F[column].SortOrder == SortOrder.Ascending ? 1 : -1;
							int result = (this.owner.Lj7F[column]?.fn60?.Invoke(column, x, y)).GetValueOrDefault() * direction;
							if (result != 0)
							{
								return result;
							}
						}
					}
					return 0;
				}
			}
		}

		internal class inXf : Cjt2.ljtT, oIni.VIn3
		{
			internal inXf(TjB0<KjBA> owner) : base(owner)
			{
			}
		}

		internal partial class dnXB : Control, oIni.VIn3
		{
			private BnHK TnXz;

			private UTv.xTF.KEiY ynTl;

			private readonly TjB0<KjBA> EnTI;

			internal bool MnTj;

			private bool QnTE;

			private bool onTn;

			private bool JnTc;

			private bool rnTY;

			private bool xnT6;

			private bool UnTd;

			private TIpU.wIp2 WnTX;

			private TIpU.wIp2 OnTT;

			private int bnT2;

			private int lnTU;

			/// <summary>
			/// Handlers are stored on the backing delegate TnXz, which is raised elsewhere in this
			/// class.
			/// </summary>
			public event BnHK RnXo
			{
				add
				{
					this.TnXz += value;
				}
				remove
				{
					this.TnXz -= value;
				}
			}
		}
	}
}
