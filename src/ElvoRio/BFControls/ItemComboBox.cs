/*
 * Provides an owner-drawn drop-down list whose entries are ComboItem objects, each holding a
 * TValue value, display text, an optional SVG image, colour overrides and a selectable flag, plus
 * unselectable group header rows. Callers fill the list with AddItem or AddGroup, select by value
 * or index, and read back the typed SelectedValue. The selection handlers move any selection that
 * lands on an unselectable row to the nearest selectable one, and fall back to the first. OnPaint
 * draws the closed box and OnDrawItem draws each list row; both end in the static DrawControlRow,
 * which lays out the icon, the text and the group rule line, mirrored for right-to-left languages.
 * Most base ComboBox styling properties are hidden and read-only, fixed by the constructor and
 * changed only through the Base* setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

using static ElvoRio.BFPublicEnums;

namespace ElvoRio.BFControls;

/// <summary>
/// Each closed TValue gets its own control type, so ItemComboBox&lt;int&gt; and
/// ItemComboBox&lt;string&gt; share no statics and no ComboItem type.
/// </summary>
public class ItemComboBox<TValue> : ComboBox, Jjni.mjn3, Ujnm.tjny
{
		/// <summary>
		/// Win32 combo box message that opens the list when wParam is 1 and closes it when wParam
		/// is 0; ShowDropDown and HideDropDown send it.
		/// </summary>
		private const uint CB_SHOWDROPDOWN = 0x014F;

		/// <summary>
		/// Built lazily by OnDrawItem the first time a bold item is drawn, then reused for every
		/// bold row; Dispose and the theme/language/DPI handler pass it by ref to the disposal
		/// helper.
		/// </summary>
		private Font boldFont;
		private hIgO.fIgK monitorScaleInfo;
		private TIeT.AIeX timerChangeEvents;
		private bool useMonospacedFont;
		private bool dontUseNiceFont;
		private ControlScaleModeEnum controlScaleMode;
		private IntPtr fontHandle;
		/// <summary>
		/// Static inside a generic class, so there is one field per closed TValue rather than one
		/// for all combo boxes.
		/// </summary>
		internal static object sharedState;

		/// <summary>
		/// Read-only so nothing can leave OwnerDrawFixed, which is what makes the base control call
		/// OnDrawItem for each row.
		/// </summary>
		[Bindable(false)]
		[DefaultValue(DrawMode.OwnerDrawFixed)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		new public DrawMode DrawMode => base.DrawMode;

		/// <summary>
		/// Fixed at DropDownList, so there is no editable text portion and OnPaint draws the whole
		/// closed box.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(ComboBoxStyle.DropDownList)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public ComboBoxStyle DropDownStyle => base.DropDownStyle;

		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(FlatStyle.Standard)]
		[ReadOnly(true)]
		new public FlatStyle FlatStyle => base.FlatStyle;

		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DefaultValue(true)]
		[Browsable(false)]
		new public bool FormattingEnabled => base.FormattingEnabled;

		[ReadOnly(true)]
		[DefaultValue(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		new public bool IntegralHeight => base.IntegralHeight;

		/// <summary>
		/// Reads return the real row height, while assignments through this property are dropped;
		/// SetItemHeight is the way to change it.
		/// </summary>
		[DefaultValue(18)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		new public int ItemHeight
		{
			get
			{
				return base.ItemHeight;
			}
			// Ignoring writes keeps designer-serialised or stray values from changing the height
			// DrawControlRow derives icon size and text indent from.
			set
			{
				
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DefaultValue(15)]
		new public int MaxDropDownItems
		{
			get
			{
				return base.MaxDropDownItems;
			}
			// Writes are ignored; the constructor value of 15 stays in force.
			set
			{
				
			}
		}

		/// <summary>
		/// Fixes every hidden style property before enabling custom painting, so the base setters
		/// run here and the public read-only wrappers only reflect them.
		/// </summary>
		public ItemComboBox()
		{
			FnLg.znLS.zY7Q();
			fontHandle = IntPtr.Zero;
			InitialiseLayout();
			base.AutoSize = false;
			base.DrawMode = DrawMode.OwnerDrawFixed;
			base.DropDownStyle = ComboBoxStyle.DropDownList;
			base.FlatStyle = FlatStyle.Standard;
			base.IntegralHeight = true;
			// Row height 18 gives DrawControlRow a 14-pixel icon (18 - 4) and a 21-pixel text
			// indent (18 + 3).
			base.ItemHeight = 18;
			base.MaxDropDownItems = 15;
			// UserPaint together with Opaque and AllPaintingInWmPaint makes OnPaint responsible
			// for every pixel of the closed box, with no separate background erase.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.DoubleBuffered = true;
		}

		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ObjectCollection IgnoredItems
		{
			// Assignments are discarded; items are added only through AddItem and AddGroup.
			set
			{
				
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public ObjectCollection Items => base.Items;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		public IEnumerable<ComboItem> AllItems
		{
			get
			{
				foreach (object obj in Items)
				{
					ComboItem item = obj as ComboItem;
					if (item == null)
					{
						throw new Exception(InH5.AnHh.KnQX(~1022739090 ^ -214842805 ^ BnLs.inLf.pn4Q.Un4d));
					}
					yield return item;
				}
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		public int ItemCount => base.Items.Count;

		/// <summary>
		/// Clears the base list, which also leaves no selection.
		/// </summary>
		public void ClearItems()
		{
			base.Items.Clear();
		}

		/// <summary>
		/// Scans from index 0 and selects the first selectable item, skipping group headers and
		/// disabled rows; for [Group, A(unselectable), B] it selects B. An empty list counts as
		/// success with no selection. If no row is selectable, the throw below lands in this
		/// method's own catch, which logs, clears the selection and returns false.
		/// </summary>
		public bool SelectFirstItem()
		{
			bool result;
			try
			{
				if (base.Items.Count == 0)
				{
					base.SelectedIndex = -1;
					return true;
				}
				for (int index = 0; index < Items.Count; index++)
				{
					ComboItem item = GetItemByIndex(index);
					if (item != null && item.IsSelectable)
					{
						SelectedItem = item;
						return true;
					}
				}
				// Caught a few lines below, so callers only see the false result.
				throw new Exception(InH5.AnHh.KnQX(-276942087 ^ -499989991 ^ BnLs.inLf.pn4Q.Nn4J));
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2072922194 ^ 603054172 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(1447085603 ^ 1761571283 ^ BnLs.inLf.pn4Q.Gn4D), 130);
				// Clears the selection so a half-applied choice does not remain after a failure.
				base.SelectedIndex = -1;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Searches forward from index first, then backward from index down to 0, and selects by
		/// SelectedIndex. With [Group0, A1, Group2, B3] and index 2, the forward pass picks 3; with
		/// index 5 on that list, GetItemByIndex returns null for 5 and 4, so the backward pass
		/// reaches 3. A negative index skips both loops, so the method logs and returns false.
		/// </summary>
		public bool SelectNearestItemToIndex(int index)
		{
			bool result = false;
			try
			{
				for (int i = index; i < Items.Count; i++)
				{
					ComboItem item = GetItemByIndex(i);
					if (item != null && item.IsSelectable)
					{
						// Setting SelectedIndex re-enters OnSelectedIndexChanged, which finds a
						// selectable item there and only repaints.
						base.SelectedIndex = i;
						Refresh();
						result = true;
						return result;
					}
				}
				for (int i = index; i >= 0; i--)
				{
					ComboItem item = GetItemByIndex(i);
					if (item != null && item.IsSelectable)
					{
						base.SelectedIndex = i;
						Refresh();
						result = true;
						return result;
					}
				}
				throw new Exception(InH5.AnHh.KnQX(1163787770 << 6 ^ 1719275915 ^ BnLs.inLf.pn4Q.TnW9));
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(725043382 << 2 ^ -646959215 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(~1022739090 ^ -879990538 ^ BnLs.inLf.pn4Q.NnL8), 165);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the requested value ended up selected. A null value, a missing
		/// value or an unselectable match all return false, and selectFirstItemIsNotFound then
		/// moves the selection to the first selectable item instead of leaving it unchanged.
		/// </summary>
		public bool SelectItemByValue(TValue value, bool selectFirstItemIsNotFound)
		{
			bool result;
			try
			{
				if (value == null)
				{
					if (selectFirstItemIsNotFound)
					{
						SelectFirstItem();
					}
					result = false;
				}
				else
				{
					// The true argument limits the search to selectable items, so a matching group
					// header or disabled row counts as not found.
					ComboItem itemByValue = GetItemByValue(value, true);
					if (itemByValue == null)
					{
						if (selectFirstItemIsNotFound)
						{
							SelectFirstItem();
						}
						result = false;
					}
					else
					{
						if (itemByValue.IsSelectable)
						{
							SelectedItem = itemByValue;
							result = true;
						}
						else
						{
							if (selectFirstItemIsNotFound)
							{
								SelectFirstItem();
							}
							result = false;
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Exceptions get the same first-item fallback as a missing value.
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(931778163) ^ -1586169459 ^ BnLs.inLf.pn4Q.lnWs), InH5.AnHh.KnQX(-(961298302) ^ -133400718 ^ BnLs.inLf.pn4Q.Gn4D), 204);
				if (selectFirstItemIsNotFound)
				{
					SelectFirstItem();
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the item's Text, never TextInDropDownList, and "" for an out-of-range index or a
		/// non-ComboItem entry.
		/// </summary>
		public string GetItemText(int index)
		{
			try
			{
				ComboItem itemByIndex = GetItemByIndex(index);
				string result;
				if (itemByIndex == null)
				{
					result = "";
				}
				else
				{
					result = itemByIndex.Text;
				}
				return result;
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-335452966 ^ -1819602060 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(-1176472409 ^ -1187230041 ^ BnLs.inLf.pn4Q.FnWl), 228);
			}
			return "";
		}

		/// <summary>
		/// Out-of-range indices, including -1, yield null instead of an exception, and the as cast
		/// turns a foreign object in Items into null, so callers only need one null check.
		/// </summary>
		public ComboItem GetItemByIndex(int index)
		{
			ComboItem result;
			try
			{
				if (index >= 0 && index < base.Items.Count)
				{
					result = Items[index] as ComboItem;
				}
				else
				{
					result = null;
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-276942087 ^ -1805804426 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1857822558 ^ -1090518734 ^ BnLs.inLf.pn4Q.bn42), 244);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the first match in list order, so when several items share a value the earliest
		/// one wins. Equality is decided by AreValuesEqual, and a null entry is skipped.
		/// </summary>
		public ComboItem GetItemByValue(TValue value, bool onlyAllowSelectableItems)
		{
			try
			{
				// The foreach casts each entry to ComboItem, so a foreign object in Items throws
				// here; the catch logs it and the method returns null.
				foreach (ComboItem item in base.Items)
				{
					if (item != null)
					{
						if (!onlyAllowSelectableItems || item.IsSelectable)
						{
							if (wdv.CdF.AreValuesEqual<TValue>(value, item.Value))
							{
								return item;
							}
						}
					}
				}
				return null;
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(679816319 << 6 ^ 942223973 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(-1409282273 ^ -152313233 ^ BnLs.inLf.pn4Q.enWF), 269);
			}
			return null;
		}

		/// <summary>
		/// Hides the base object-typed property with a ComboItem one; a non-ComboItem selection is
		/// logged and reported as null, not returned.
		/// </summary>
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		new public ComboItem SelectedItem
		{
			get
			{
				ComboItem result;
				try
				{
					if (base.SelectedItem == null)
					{
						result = null;
					}
					else
					{
						ComboItem item = base.SelectedItem as ComboItem;
						if (item == null)
						{
							throw new Exception(InH5.AnHh.KnQX(-1141904921 ^ -1100231734 ^ BnLs.inLf.pn4Q.LnL5));
						}
						result = item;
					}
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1182085536 ^ -1635597236 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -327194186 ^ BnLs.inLf.pn4Q.enWF), 295);
					result = null;
				}
				return result;
			}
			set
			{
				// Skips the base assignment when the same reference is already selected.
				if (base.SelectedItem == value)
				{
					return;
				}
				base.SelectedItem = value;
			}
		}

		/// <summary>
		/// Returns default(TValue) both when nothing is selected and when the selected item's value
		/// is the default, so for TValue int, no selection and an item with value 0 both give 0;
		/// SelectedValueTHROWS distinguishes them.
		/// </summary>
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		new public TValue SelectedValue
		{
			get
			{
				TValue result;
				try
				{
					if (SelectedItem == null)
					{
						result = default;
					}
					else
					{
						result = SelectedItem.Value;
					}
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -275836263 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(-539085880 ^ -960749769 ^ BnLs.inLf.pn4Q.cnWU), 322);
					result = default;
				}
				return result;
			}
		}

		/// <summary>
		/// Throws when there is no selection or the selected value is null. Any internal failure is
		/// logged and replaced by a new exception, so callers do not receive the original one. For
		/// value-type TValue the null check never fires.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TValue SelectedValueTHROWS
		{
			get
			{
				TValue result;
				try
				{
					if (SelectedItem == null)
					{
						throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 60501352 ^ BnLs.inLf.pn4Q.UnLk));
					}
					result = SelectedItem.Value;
					if (result == null)
					{
						throw new Exception(InH5.AnHh.KnQX(~914771354 ^ -1856315948 ^ BnLs.inLf.pn4Q.Xn4b));
					}
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1163787770 << 6 ^ 1612920964 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-1844291292 ^ -1157140339 ^ BnLs.inLf.pn4Q.jn4w), 342);
					throw new Exception(InH5.AnHh.KnQX(-1373617747 ^ -721017852 ^ BnLs.inLf.pn4Q.rnWv));
				}
				return result;
			}
		}

		/// <summary>
		/// Each AddItem overload appends to the end of the list and returns the new item, so
		/// callers can set colours, Tag or data fields afterwards; none of them selects the item.
		/// </summary>
		public ComboItem AddItem(TValue value, string text)
		{
			ComboItem sn = new ComboItem(value, text);
			base.Items.Add(sn);
			return sn;
		}

		public ComboItem AddItem(bool isSelectable, TValue value, string text)
		{
			ComboItem sn = new ComboItem(isSelectable, value, text);
			base.Items.Add(sn);
			return sn;
		}

		public ComboItem AddItem(TValue value, string text, bool forceTextLeft, tImq.FIma imageSvg)
		{
			ComboItem sn = new ComboItem(value, text, forceTextLeft, imageSvg);
			base.Items.Add(sn);
			return sn;
		}

		public ComboItem AddItem(bool isSelectable, TValue value, string text, bool forceTextLeft, tImq.FIma imageSvg)
		{
			// The four-argument ComboItem constructor always sets IsSelectable to true, so the
			// flag is applied after construction.
			ComboItem sn = new ComboItem(value, text, forceTextLeft, imageSvg);
			sn.IsSelectable = isSelectable;
			base.Items.Add(sn);
			return sn;
		}

		public ComboItem AddItem(TValue value, string text, bool forceTextLeft, tImq.FIma imageSvg, object tag)
		{
			ComboItem sn = new ComboItem(value, text, forceTextLeft, imageSvg)
			{
				Tag = tag
			};
			base.Items.Add(sn);
			return sn;
		}

		/// <summary>
		/// textInDropDownList replaces Text only while the list is open and only when it is
		/// non-empty; the closed box always shows Text.
		/// </summary>
		public ComboItem AddItem(TValue value, string text, string textInDropDownList, bool forceTextLeft, tImq.FIma imageSvg, bool fontStyleBold)
		{
			ComboItem sn = new ComboItem(value, text, textInDropDownList, forceTextLeft, imageSvg, fontStyleBold);
			base.Items.Add(sn);
			return sn;
		}

		/// <summary>
		/// Appends a header row that has a default value, cannot be selected and is drawn with a
		/// rule line and no icon indent.
		/// </summary>
		public ComboItem AddGroup(string text)
		{
			ComboItem sn = ComboItem.AddGroup(text);
			base.Items.Add(sn);
			return sn;
		}

		/// <summary>
		/// A null item or one not in this list is ignored.
		/// </summary>
		public void RemoveItem(ComboItem item)
		{
			if (item == null)
			{
				return;
			}
			if (!base.Items.Contains(item))
			{
				return;
			}
			base.Items.Remove(item);
		}

		/// <summary>
		/// Indices outside 0..Count-1 are ignored.
		/// </summary>
		public void RemoveItemAt(int index)
		{
			if (index >= 0 && index < base.Items.Count)
			{
				base.Items.RemoveAt(index);
			}
		}

		/// <summary>
		/// Changes only the stored colour with no repaint, so it shows on the next draw;
		/// Color.Transparent restores the theme colour, because OnDrawItem overrides the theme only
		/// for non-transparent values.
		/// </summary>
		public void SetItemForeColour(int index, Color colour)
		{
			try
			{
				ComboItem itemByIndex = GetItemByIndex(index);
				if (itemByIndex != null)
				{
					itemByIndex.ForeColour = colour;
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1747777553 ^ 986922692 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1178920307 ^ BnLs.inLf.pn4Q.tnLM), 439);
			}
		}

		/// <summary>
		/// Same rules as SetItemForeColour, applied to the row background.
		/// </summary>
		public void SetItemBackColour(int index, Color colour)
		{
			try
			{
				ComboItem itemByIndex = GetItemByIndex(index);
				if (itemByIndex != null)
				{
					itemByIndex.BackColour = colour;
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -116771713 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-1436410827 ^ -673636736 ^ BnLs.inLf.pn4Q.Wn4G), 455);
			}
		}

		/// <summary>
		/// The closed box's colours depend on hover, focus and drop-down state, read in
		/// DrawTwoPartDropDownBox, so each of these state handlers forces a synchronous repaint
		/// after the base handler.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			try
			{
				base.OnMouseEnter(e);
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-603801112 ^ -783326856 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(-1436410827 ^ -922365803 ^ BnLs.inLf.pn4Q.LnLm), 468);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				base.OnMouseMove(e);
				// Refresh runs on every mouse move, so the closed box is repainted at mouse-move
				// rate while the pointer is over it.
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(746894496 ^ 748361476 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -375997702 ^ BnLs.inLf.pn4Q.Ln4p), 481);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			try
			{
				base.OnMouseLeave(e);
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2031472895 ^ 603919361 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1725027815 ^ BnLs.inLf.pn4Q.xn4y), 494);
			}
		}

		/// <summary>
		/// DroppedDown is read by both drawing paths, so the closed box is repainted as soon as the
		/// list opens.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			try
			{
				base.OnDropDown(e);
				Refresh();
				// The result of qKo(this).lwl() receives an OnMouseLeave call after the repaint.
				QUARERA.WindowsFormsExtensions.qKo(this).lwl().OnMouseLeave(InH5.AnHh.KnQX(-1425942415 ^ -1504892001 ^ BnLs.inLf.pn4Q.Nn4J), false);
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -1586358716 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(282449369 ^ 127917680 ^ BnLs.inLf.pn4Q.fn4x), 509);
			}
		}

		/// <summary>
		/// Repaints so the closed box drops the open-list colours, then makes the same OnMouseLeave
		/// call as OnDropDown.
		/// </summary>
		protected override void OnDropDownClosed(EventArgs e)
		{
			try
			{
				base.OnDropDownClosed(e);
				Refresh();
				QUARERA.WindowsFormsExtensions.qKo(this).lwl().OnMouseLeave(InH5.AnHh.KnQX(-1409282273 ^ -1398138131 ^ BnLs.inLf.pn4Q.anLi), false);
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -902189368 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(-1187095866 ^ -1777491 ^ BnLs.inLf.pn4Q.Yn4U), 524);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			try
			{
				base.OnGotFocus(e);
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1389033694 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1026518148 ^ BnLs.inLf.pn4Q.sn4E), 537);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			try
			{
				base.OnLostFocus(e);
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -491083989 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(~-2047566632 ^ 1020385612 ^ BnLs.inLf.pn4Q.Yn4U), 550);
			}
		}

		/// <summary>
		/// Draws the closed box. With a selection it shows the item's Text, image and flags;
		/// without one it still paints the frame and arrow, but hasSelection false stops before any
		/// text.
		/// </summary>
		protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
		{
			try
			{
				using (Rendering.xIIa graphicsHelper = Rendering.xIIa.PIIt(eNOGRAPHICS, default(Color?)))
				{
					if (SelectedItem != null)
					{
						DrawTwoPartDropDownBox(BFMonitorScale, this, base.Enabled, base.DroppedDown, zIfU.BFData.IsCurrentLanguageRTL(null), true, SelectedItem.Text, SelectedItem.ImageSvg, SelectedItem.IsSelectable, SelectedItem.IsGroup, SelectedItem.ForceTextLeft, graphicsHelper, Font, ItemHeight);
					}
					else
					{
						DrawTwoPartDropDownBox(BFMonitorScale, this, base.Enabled, base.DroppedDown, zIfU.BFData.IsCurrentLanguageRTL(null), false, "", null, false, false, false, graphicsHelper, Font, ItemHeight);
					}
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 96590151 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-997252079 << 5 ^ -1021622403 ^ BnLs.inLf.pn4Q.Wn4R), 568);
			}
		}

		/// <summary>
		/// Draws one list row. Index -1, which the base control passes for an empty list, is
		/// skipped, and so is the ComboBoxEdit state, because OnPaint already draws the closed box.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs eNOGRAPHICS)
		{
			try
			{
				if (eNOGRAPHICS.Index < 0 || eNOGRAPHICS.Index >= base.Items.Count)
				{
					return;
				}
				if ((eNOGRAPHICS.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
				{
					return;
				}
				ComboItem item = base.Items[eNOGRAPHICS.Index] as ComboItem;
				if (item == null)
				{
					throw new Exception(InH5.AnHh.KnQX(590266369 ^ 354640861 ^ BnLs.inLf.pn4Q.znWL));
				}
				using (Rendering.xIIa graphicsHelper = Rendering.xIIa.nIIV(eNOGRAPHICS.Graphics, default(Color?)))
				{
					// Unselectable rows never use the selected look, so a group header under the
					// mouse keeps its normal colours.
					bool isSelected = item.IsSelectable && (eNOGRAPHICS.State & DrawItemState.Selected) == DrawItemState.Selected;
					// The theme colour dims the text when the control is disabled or the row is
					// unselectable; a per-item colour set below takes precedence even then.
					Color foreColour = kW4.DWL.FWD(base.Enabled && item.IsSelectable, isSelected, false, BFColourControlsThemeEnum.AutomaticDetection);
					if (item.ForeColour != Color.Transparent)
					{
						foreColour = item.ForeColour;
					}
					Color backColour = kW4.DWL.BW0(true, isSelected, false, BFColourControlsThemeEnum.AutomaticDetection);
					if (item.BackColour != Color.Transparent)
					{
						backColour = item.BackColour;
					}
					// The background is filled before the content, so the icon and text are drawn
					// over it.
					graphicsHelper.DrawFilledRectangle(backColour, eNOGRAPHICS.Bounds, 0, true);
					string text = item.Text;
					if (base.DroppedDown && item.TextInDropDownList.Length > 0)
					{
						text = item.TextInDropDownList;
					}
					Font font = Font;
					if (item.FontStyleBold)
					{
						// The bold font is built once at the current monitor scale and kept until
						// Dispose or a theme/language/DPI change releases it.
						if (boldFont == null)
						{
							boldFont = WmB.zms.BuildDefaultFont(BFMonitorScale, true, FontStyle.Bold, BuildDefaultFontSizePercentEnum.Size_100_Percent, 0m);
						}
						font = boldFont;
					}
					DrawControlRow(base.Enabled, base.DroppedDown, zIfU.BFData.IsCurrentLanguageRTL(null), text, item.ImageSvg, item.IsSelectable, item.IsGroup, item.ForceTextLeft, graphicsHelper, eNOGRAPHICS.Bounds, 0, foreColour, font, base.ItemHeight);
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2134716651 << 6 ^ -1186194896 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(873860987 ^ 1867636542 ^ BnLs.inLf.pn4Q.Yn4z), 618);
			}
		}

		/// <summary>
		/// Redirects a selection that lands on an unselectable row: first to the nearest selectable
		/// row, then to the first selectable row. The finally block raises the base event on every
		/// path, including the early returns. A redirect sets SelectedIndex and re-enters this
		/// method, so subscribers can get the event for the corrected index and then again when the
		/// outer call finishes.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			try
			{
				if (SelectedItem == null)
				{
					return;
				}
				if (SelectedItem.IsSelectable)
				{
					Refresh();
					return;
				}
				// On success the nested call has already repainted, so no further Refresh is
				// needed here.
				if (SelectNearestItemToIndex(base.SelectedIndex))
				{
					return;
				}
				SelectFirstItem();
				Refresh();
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1215446692 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 143502134 ^ BnLs.inLf.pn4Q.tnLM), 643);
				// On failure the selection is cleared, so no unselectable row stays selected.
				base.SelectedIndex = -1;
				Refresh();
			}
			finally
			{
				base.OnSelectedIndexChanged(e);
				Refresh();
			}
		}

		/// <summary>
		/// Applies the same redirect to selections the user commits, and raises the base event
		/// afterwards on every path.
		/// </summary>
		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			try
			{
				if (SelectedItem == null)
				{
					return;
				}
				if (SelectedItem.IsSelectable)
				{
					Refresh();
				}
				else
				{
					if (!SelectNearestItemToIndex(base.SelectedIndex))
					{
						SelectFirstItem();
						Refresh();
					}
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1107516937 ^ -1929786692 ^ BnLs.inLf.pn4Q.TnW9), InH5.AnHh.KnQX(-1160861851 << 1 ^ 247146881 ^ BnLs.inLf.pn4Q.rnWv), 675);
				base.SelectedIndex = -1;
				Refresh();
			}
			finally
			{
				base.OnSelectionChangeCommitted(e);
				Refresh();
			}
		}

		/// <summary>
		/// Colours the item with the theme highlight when bfData.jIOJ is NULL or ProTrial, and
		/// otherwise resets it to Transparent so the theme colour applies. There is no repaint, and
		/// a null bfData ends in the catch.
		/// </summary>
		public void HighlightProControl(zIfU.BFData bfData, ComboItem item)
		{
			try
			{
				if (item == null)
				{
					return;
				}
				if (bfData.jIOJ == BFLicenseProEnum.NULL || bfData.jIOJ == BFLicenseProEnum.ProTrial)
				{
					item.ForeColour = kW4.DWL.GWC(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
				}
				else
				{
					item.ForeColour = Color.Transparent;
				}
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(213156674 ^ 1398320435 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(-1107516937 ^ -1929785802 ^ BnLs.inLf.pn4Q.TnW9), 700);
			}
		}

		/// <summary>
		/// Reading Handle creates the window if it does not exist yet; the message is sent with a
		/// timeout and its result is discarded.
		/// </summary>
		public void ShowDropDown()
		{
			IntPtr intPtr;
			HI46.iI4Y.SendMessageWithTimeout(false, base.Handle, CB_SHOWDROPDOWN, new UIntPtr(1u), IntPtr.Zero, HI46.iI4Y.FI4o, out intPtr);
		}

		public void HideDropDown()
		{
			IntPtr intPtr;
			HI46.iI4Y.SendMessageWithTimeout(false, base.Handle, CB_SHOWDROPDOWN, new UIntPtr(0u), IntPtr.Zero, HI46.iI4Y.FI4o, out intPtr);
		}

		/// <summary>
		/// The cached bold font is released before the base disposal, on both the disposing and
		/// finaliser paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				STD.DTu.Dispose(ref boldFont);
				base.Dispose(disposing);
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 2113938810 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(1747777553 ^ 1532671605 ^ BnLs.inLf.pn4Q.VnWg), 723);
			}
		}

		/// <summary>
		/// The only route to change the row height, since the public ItemHeight setter ignores
		/// writes. It also scales the icon (height - 4) and the text indent (height + 3).
		/// </summary>
		public void SetItemHeight(int itemHeight)
		{
			base.ItemHeight = itemHeight;
		}

		/// <summary>
		/// Releases the cached bold font so the next bold row builds it again for the new scale,
		/// theme or language. It then passes the control to UOl and returns NotFromBaseCall on
		/// every path, including failure.
		/// </summary>
		public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			OverrideReturnValue result;
			try
			{
				STD.DTu.Dispose(ref boldFont);
				QUARERA.WindowsFormsExtensions.UOl(this);
				result = OverrideReturnValue.NotFromBaseCall;
			}
			catch (Exception exception)
			{
				dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-189008690 ^ -899332881 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(-1213342038 ^ -2131649808 ^ BnLs.inLf.pn4Q.InWD), 744);
				result = OverrideReturnValue.NotFromBaseCall;
			}
			return result;
		}

		/// <summary>
		/// Combines Name, a separator string and the formatted item count.
		/// </summary>
		public override string ToString()
		{
			return Name + InH5.AnHh.KnQX(-745913582 ^ -1507374241 ^ BnLs.inLf.pn4Q.RnLJ) + o5T.t5X.e52(ItemCount, null);
		}

		/// <summary>
		/// When sTN returns true the message is consumed and the base combo box never sees it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (!FT9.xTA.sTN(m, true, true, true))
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Paints the frame and background across the full client rectangle, then the arrow button,
		/// and returns early when there is no selection. Otherwise the text area loses the arrow's
		/// width, and the row is drawn with offset 1 in the theme's normal text colour. Frame
		/// colours follow control.Enabled, while the row content follows the enabled argument.
		/// </summary>
		internal static void DrawTwoPartDropDownBox(hIgO.fIgK monitorScale, Control control, bool enabled, bool droppedDown, bool isRtl, bool hasSelection, string text, tImq.FIma imageSvg, bool isSelectable, bool isGroup, bool forceTextLeft, GIle.oIlp graphicsHelper, Font font, int itemHeight)
		{
			bool isHighlighted = QUARERA.WindowsFormsExtensions.iKG(control);
			Rectangle textBounds = new Rectangle(0, 0, control.Width, control.Height);
			Color fillColour;
			bul.BFColourControlsTools.Nun(monitorScale, graphicsHelper, control, textBounds, kW4.DWL.BW0(control.Enabled, droppedDown, isHighlighted, BFColourControlsThemeEnum.AutomaticDetection), kW4.DWL.tW9(control.Enabled, droppedDown, isHighlighted, BFColourControlsThemeEnum.AutomaticDetection), out fillColour, false, true);
			Rectangle arrowBounds;
			bul.BFColourControlsTools.vuE(monitorScale, graphicsHelper, new Rectangle(0, 0, control.Width, control.Height), true, control.Enabled, isHighlighted, droppedDown, ArrowDirection.Down, out arrowBounds);
			if (!hasSelection)
			{
				return;
			}
			// Keeps the text and its ellipsis trimming from running under the arrow button.
			textBounds.Width -= arrowBounds.Width;
			DrawControlRow(enabled, droppedDown, isRtl, text, imageSvg, isSelectable, isGroup, forceTextLeft, graphicsHelper, textBounds, 1, kW4.DWL.FWD(enabled, false, false, BFColourControlsThemeEnum.AutomaticDetection), font, itemHeight);
		}

		/// <summary>
		/// Lays out a single row: a square icon of side itemHeight - 4, then text indented past it,
		/// with a rule line for groups. With itemHeight 18, bounds at X 0 and height 18, and offset
		/// 0, the icon sits at (4, 2) and is 14x14, and the text starts at 21 (4 + 14 + 3). Group
		/// rows and forceTextLeft rows start their text at the offset instead.
		/// </summary>
		internal static void DrawControlRow(bool enabled, bool droppedDown, bool isRtl, string text, tImq.FIma imageSvg, bool isSelectable, bool isGroup, bool forceTextLeft, GIle.oIlp graphicsHelper, Rectangle bounds, int offset, Color colour, Font font, int itemHeight)
		{
			int iconSide = itemHeight - 4;
			Size iconSize = new Size(iconSide, iconSide);
			// The (iconSide - iconSize.Width) / 2 term is zero because the size is built from
			// iconSide, so the icon always starts 4 pixels in from the offset.
			Rectangle iconBounds = new Rectangle(offset + bounds.X + 4 + (iconSide - iconSize.Width) / 2, bounds.Y + (bounds.Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height);
			if (isRtl)
			{
				// Mirrors the icon to the right edge: with bounds width 200, X 0 and offset 0, it
				// starts at 200 - 14 - 4 = 182.
				iconBounds = new Rectangle(bounds.Width - iconSize.Width - offset - bounds.X - 4 - (iconSide - iconSize.Width) / 2, bounds.Y + (bounds.Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height);
			}
			// The icon is drawn even when the text is empty, because the empty-text return comes
			// after it.
			if (imageSvg != null)
			{
				Size imageSize;
				// Disabled controls and unselectable rows get the same image drawn through a
				// greyscale colour matrix.
				if (enabled && isSelectable)
				{
					graphicsHelper.xIl8(imageSvg.oImV(iconSize.Width, out imageSize, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL), iconBounds, null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
				}
				else
				{
					mIj5.gIjh image = imageSvg.oImV(iconSize.Width, out imageSize, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
					ColorMatrix greyscale = QIES.RIEU.tIEg(BFImageColourModeEnum.Greyscale, 100m, false);
					graphicsHelper.xIl8(image, iconBounds, null, greyscale, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, 0m);
				}
			}
			if (text.Length <= 0)
			{
				return;
			}
			// Thrown into the caller's catch, so a missing font skips the text without breaking
			// painting.
			if (font == null)
			{
				throw new Exception(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 661340521 ^ BnLs.inLf.pn4Q.Yn4U));
			}
			Rectangle textBounds = bounds;
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			stringFormat.HotkeyPrefix = HotkeyPrefix.None;
			// The right-to-left branch keeps the text's X and only narrows the width by the
			// indent, so right-aligned text stops before the mirrored icon. It returns before the
			// group rule line and before the 18-pixel closed-box reduction below.
			if (isRtl)
			{
				stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				if (!isGroup && !forceTextLeft)
				{
					offset += itemHeight + 3;
				}
				textBounds.Width -= offset;
				graphicsHelper.DrawString(text, font, colour, default(Color?), textBounds, iy6.vyY.hyd(stringFormat), default(XIlm.RIly.NEmB), false, true);
				return;
			}
			if (!isGroup && !forceTextLeft)
			{
				offset += itemHeight + 3;
			}
			textBounds.X += offset;
			textBounds.Width -= offset;
			// While the list is closed, the text area gives up a further 18 pixels of width.
			if (!droppedDown)
			{
				textBounds.Width -= 18;
			}
			// The rule runs from the end of the measured text to 6 pixels short of the right edge,
			// at mid-height, and is skipped when the text already fills that space. Its colour
			// blends the text colour with a 75-alpha copy of itself.
			if (isGroup)
			{
				SizeF textSize = graphicsHelper.cIIj(text, font, textBounds.Size, iy6.vyY.hyd(stringFormat), default(XIlm.RIly.NEmB), true, true);
				int lineStart = textBounds.Left + (int)textSize.Width;
				int lineEnd = textBounds.Right - 6;
				if (lineEnd > lineStart)
				{
					using (Pen pen = new Pen(EW2.WWT.oWv(colour, Color.FromArgb(75, colour.R, colour.G, colour.B), 50m, true), 1f))
					{
						graphicsHelper.fnu9().DrawLine(pen, lineStart, textBounds.Y + textBounds.Height / 2, lineEnd, textBounds.Y + textBounds.Height / 2);
					}
				}
			}
			graphicsHelper.DrawString(text, font, colour, default(Color?), textBounds, iy6.vyY.hyd(stringFormat), default(XIlm.RIly.NEmB), false, true);
		}

		/// <summary>
		/// Monitor scale passed to the drawing helpers and used when the bold font is built.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		public hIgO.fIgK BFMonitorScale
		{
			get
			{
				return this.monitorScaleInfo;
			}
			set
			{
				this.monitorScaleInfo = value;
			}
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TIeT.AIeX BFTimerChangeEvents
		{
			get
			{
				return this.timerChangeEvents;
			}
			set
			{
				this.timerChangeEvents = value;
			}
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public bool BFUseMonospacedFont
		{
			get
			{
				return this.useMonospacedFont;
			}
			set
			{
				this.useMonospacedFont = value;
			}
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BFDontUseNiceFont
		{
			get
			{
				return this.dontUseNiceFont;
			}
			set
			{
				this.dontUseNiceFont = value;
			}
		}

		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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

		/// <summary>
		/// Only stored here; no drawing code in this class reads it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public IntPtr FontHandle
		{
			get
			{
				return this.fontHandle;
			}
			set
			{
				this.fontHandle = value;
			}
		}

		/// <summary>
		/// Margin and padding are zeroed, so the Base* setters are the only way to give the control
		/// spacing.
		/// </summary>
		private void InitialiseLayout()
		{
			base.AutoSize = false;
			base.Margin = Padding.Empty;
			base.Padding = Padding.Empty;
		}

		/// <summary>
		/// Read-only; assigning a font goes through BaseFont.
		/// </summary>
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		new public Font Font => base.Font;

		/// <summary>
		/// Set-only route to the base Font, which both drawing paths read.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		public Font BaseFont
		{
			set
			{
				base.Font = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		[DefaultValue(false)]
		[Bindable(false)]
		new public bool AutoSize => base.AutoSize;

		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ReadOnly(true)]
		new public Padding Margin => base.Margin;

		/// <summary>
		/// The hidden Margin is read-only, so this is the read/write route.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Padding BaseMargin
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[ReadOnly(true)]
		new public Padding Padding => base.Padding;

		/// <summary>
		/// The hidden Padding is read-only, so this is the read/write route.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Padding BasePadding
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
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		new public Color BackColor => base.BackColor;

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		new public Color ForeColor => base.ForeColor;

		[Browsable(false)]
		[Bindable(false)]
		[ReadOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Image BackgroundImage => base.BackgroundImage;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public ImageLayout BackgroundImageLayout => base.BackgroundImageLayout;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[ReadOnly(true)]
		public Image BaseBackgroundImage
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

		[Bindable(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageLayout BaseBackgroundImageLayout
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
		/// Explicit interface implementation that exposes the base PreferredSize.
		/// </summary>
		Size Jjni.mjn3.PreferredSize => base.PreferredSize;

		/// <summary>
		/// Checks the static field of this closed TValue only.
		/// </summary>
		internal static bool IsSharedStateNull()
		{
			return ItemComboBox<TValue>.sharedState == null;
		}

		internal static object GetSharedState()
		{
			return ItemComboBox<TValue>.sharedState;
		}

		/// <summary>
		/// List entry type for this control. It is ordered by Text through a comparison helper, and
		/// a null other is compared as "".
		/// </summary>
		public class ComboItem : IComparable<ComboItem>
		{
			/// <summary>
			/// Group headers use default(TValue) and are unselectable, so value lookups restricted
			/// to selectable items never return them.
			/// </summary>
			public static ComboItem AddGroup(string text)
			{
				return new ComboItem(false, default(TValue), text)
				{
					IsGroup = true
				};
			}

			public string Text;

			/// <summary>
			/// An empty string means the list shows Text.
			/// </summary>
			public string TextInDropDownList;

			public bool FontStyleBold;

			public TValue Value;

			public bool ForceTextLeft;

			public tImq.FIma ImageSvg;

			public bool IsSelectable;

			/// <summary>
			/// Color.Transparent, the constructor default, means the theme colour is used; any
			/// other value overrides it in OnDrawItem.
			/// </summary>
			public Color ForeColour;

			public Color BackColour;

			public object Tag;

			public string StringData;

			public int IntData;

			/// <summary>
			/// Internal, so outside the assembly only AddGroup creates group rows.
			/// </summary>
			internal bool IsGroup;

			/// <summary>
			/// Chains to the four-argument constructor with forceTextLeft true and no image.
			/// </summary>
			public ComboItem(TValue value, string text)
				: this(value, text, true, null)
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// The chained constructor sets IsSelectable to true, so the argument is assigned
			/// afterwards.
			/// </summary>
			public ComboItem(bool isSelectable, TValue value, string text)
				: this(value, text, isSelectable, null)
			{
				FnLg.znLS.zY7Q();
				IsSelectable = isSelectable;
			}

			/// <summary>
			/// Sets every default before storing the arguments. Text is trimmed, so a null text
			/// throws here.
			/// </summary>
			public ComboItem(TValue value, string text, bool forceTextLeft, tImq.FIma imageSvg)
			{
				FnLg.znLS.zY7Q();
				Text = "";
				TextInDropDownList = "";
				IsSelectable = true;
				ForeColour = Color.Transparent;
				BackColour = Color.Transparent;
				StringData = "";
				Value = value;
				Text = text.Trim();
				ForceTextLeft = forceTextLeft;
				ImageSvg = imageSvg;
				IsSelectable = true;
			}

			/// <summary>
			/// TextInDropDownList is stored untrimmed and as given; OnDrawItem reads its Length, so
			/// it has to be non-null.
			/// </summary>
			public ComboItem(TValue value, string text, string textInDropDownList, bool forceTextLeft, tImq.FIma imageSvg, bool fontStyleBold)
			{
				FnLg.znLS.zY7Q();
				Text = "";
				TextInDropDownList = "";
				IsSelectable = true;
				ForeColour = Color.Transparent;
				BackColour = Color.Transparent;
				StringData = "";
				Value = value;
				Text = text.Trim();
				TextInDropDownList = textInDropDownList;
				ForceTextLeft = forceTextLeft;
				ImageSvg = imageSvg;
				IsSelectable = true;
				FontStyleBold = fontStyleBold;
			}

			/// <summary>
			/// The base combo box can use this string where it needs item text, so it returns Text
			/// rather than the type name.
			/// </summary>
			public override string ToString()
			{
				return Text;
			}

			public int CompareTo(ComboItem other)
			{
				// A null other compares as an empty string instead of throwing.
				string otherText = other?.Text ?? "";
				return qMW.QM4.iMh(Text, otherText);
			}
		}
}
