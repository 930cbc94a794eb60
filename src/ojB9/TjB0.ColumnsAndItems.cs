/*
 * Defines the column and row model of a generic owner-drawn list control: a batch helper for
 * adding items, a child control that paints only a background colour, column definitions, a column
 * collection and the item type. Column and collection changes call the owner's
 * InvalidateNowIfNeeded at once. Item style setters only raise the owner's Wj7l flag, and
 * IsSelected also raises jj7X. Items size their per-column arrays from the column count when they
 * are built, so columns must exist first. Add, RemoveAtUITHREADONLY and Clear on the column
 * collection throw whenever Ej7v.EnX4() returns above zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;

namespace ojB9
{
    public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Hides BackgroundImageLayout from data binding, the property grid, designer serialization
        /// and IntelliSense; the get and set still pass straight through to the base control.
        /// </summary>
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        public new ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Explicit interface implementation that returns the base control's PreferredSize
        /// unchanged.
        /// </summary>
        Size Jjni.mjn3.PreferredSize
        {
            get { return base.PreferredSize; }
        }

        /// <summary>
        /// Adds items in a batch; sorting and redrawing happen when disposed.
        /// </summary>
        public class Cn6F : IDisposable
        {
            private readonly TjB0<KjBA> owner;

            /// <summary>
            /// Clears the owner's ejKp flag for as long as the batch is open; Dispose is the only
            /// place here that sets it back to true, so the batch must be disposed, typically in a
            /// using block.
            /// </summary>
            internal Cn6F(TjB0<KjBA> owner)
            {
                this.owner = owner;
                this.owner.ejKp = false;
            }

            /// <summary>
            /// Builds an item with no icon and returns whatever Ej7v.nnXE returns; the item
            /// constructor throws if the owner has no columns yet.
            /// </summary>
            public undU AddItem(string text)
            {
                return this.owner.Ej7v.nnXE(new undU(this.owner, text, null, false));
            }

            public undU AddItem(string text, Bitmap icon, bool allowIconDispose)
            {
                return this.owner.Ej7v.nnXE(new undU(this.owner, text, icon, allowIconDispose));
            }

            /// <summary>
            /// Adds an existing item; the value returned by nnXE is discarded here.
            /// </summary>
            public void AddItem(undU item)
            {
                this.owner.Ej7v.nnXE(item);
            }

            /// <summary>
            /// Closing order matters: the items are sorted first, ejKp is restored next, and only
            /// then is the owner invalidated, so the redraw sees the sorted list.
            /// </summary>
            public void Dispose()
            {
                this.owner.Ej7v.Sort_DONOTUSE(false);
                this.owner.ejKp = true;
                this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1187095866 ^ -863941811 ^ BnLs.inLf.pn4Q.RnLJ));
            }
        }

        /// <summary>
        /// Child control that paints only a solid colour; UserPaint, Opaque and
        /// AllPaintingInWmPaint skip the separate background erase, OptimizedDoubleBuffer avoids
        /// flicker and ResizeRedraw repaints the whole area on every resize.
        /// </summary>
        internal class cn6H : Control, oIni.VIn3
        {
            internal cn6H()
            {
                this.SetStyle(ControlStyles.UserPaint |
                    ControlStyles.Opaque |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // Any exception raised while painting is logged through VITc instead of escaping
                // OnPaint.
                try
                {
                    e.Graphics.Clear(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.AutomaticDetection));
                    base.OnPaint(e);
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1850015474 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(-385063868 ^ -510120089 ^ BnLs.inLf.pn4Q.NnL8), 24);
                }
            }

            protected override void WndProc(ref Message m)
            {
                // When FT9.xTA.sTN returns true the message counts as handled and the base WndProc
                // is never called.
                if (FT9.xTA.sTN(m, true, false, true))
                    return;

                base.WndProc(ref m);
            }
        }

        public partial class Tn6L : IDisposable
        {
            private readonly TjB0<KjBA> owner;
            /// <summary>
            /// Sortable, Alignment and Index are fixed at construction and cannot change later.
            /// </summary>
            internal readonly bool Sortable;
            internal readonly HorizontalAlignment Alignment;
            /// <summary>
            /// Index is the collection's Count at construction, which equals the column's position
            /// because un61.Add appends it at the end.
            /// </summary>
            internal readonly int Index;
            private SortOrder sortOrder = SortOrder.Ascending;
            private ItemComparison comparer;
            /// <summary>
            /// Starts at 10, the same minimum the Width setter enforces.
            /// </summary>
            private int width = 10;
            private string text = "";
            private readonly StringFormat headerStringFormat = new StringFormat();

            internal Tn6L(TjB0<KjBA> owner, string text, int width, bool sortable, HorizontalAlignment alignment, ItemComparison comparer = null)
            {
                this.owner = owner;
                this.Text = text;
                // The requested width is scaled through IUE using the owner's monitor font scale,
                // then assigned through the Width setter so the 10-pixel minimum applies; the
                // setter's total recalculation runs before Add inserts the column, and Add
                // recalculates again afterwards.
                this.Width = zIfU.BFData.YIBH().IUE(zIfU.BFData.YIBH().GetFontScaleMonitor(zIfU.BFData.xIsT(), owner, InH5.AnHh.KnQX(1163787770 << 6 ^ 93496405 ^ BnLs.inLf.pn4Q.Wn4R)), width, true);
                this.Sortable = sortable;
                this.Alignment = alignment;
                this.Index = this.owner.Lj7F.Count;
                // With no comparer supplied, the column compares items by their text in this
                // column.
                this.Comparer = comparer ?? new ItemComparison(CompareItemText);
            }

            public void Dispose()
            {
                // Dispose only drops the comparer reference; the cached header StringFormat is
                // left as it is.
                this.Comparer = null;
            }

            public SortOrder SortOrder
            {
                get { return this.sortOrder; }
                internal set { this.sortOrder = value; }
            }

            internal ItemComparison Comparer
            {
                get { return this.comparer; }
                private set { this.comparer = value; }
            }

            public int Width
            {
                get { return this.width; }
                set
                {
                    // The check runs against the raw value before clamping: with width 10, setting
                    // 4 passes the check, clamps back to 10 and still recalculates the total and
                    // invalidates.
                    if (this.width == value)
                        return;

                    this.width = value;
                    if (this.width < 10)
                        this.width = 10;

                    this.owner.Lj7F.RecalculateTotalWidth();
                    this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1213342038 ^ -2067165314 ^ BnLs.inLf.pn4Q.VnWg));
                }
            }

            public string Text
            {
                get { return this.text; }
                set
                {
                    // Uses an ordinal comparison, so an identical string skips the invalidate
                    // call.
                    if (this.text.Equals(value, StringComparison.Ordinal))
                        return;

                    this.text = value;
                    this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(~914771354 ^ -531189341 ^ BnLs.inLf.pn4Q.Tn48));
                }
            }

            /// <summary>
            /// Gets the header text with the sort indicator of a sorted column.
            /// </summary>
            internal string DisplayText
            {
                get
                {
                    // Plain text is returned unless the owner's IjKg is true and UjKA contains
                    // this column's Index.
                    string result = this.text;

                    if (!this.owner.IjKg || !this.owner.UjKA.Contains(this.Index))
                        return result;

                    // The sort order is read through the owner's collection at this column's
                    // Index, not from this instance directly.
                    SortOrder order = this.owner.Lj7F[this.Index].SortOrder;

                    // For right-aligned headers the indicator is placed in front of the text; for
                    // left and centre alignment it is appended. SortOrder.None adds nothing.
                    if (this.Alignment == HorizontalAlignment.Right)
                    {
                        if (order == SortOrder.Ascending)
                            result = InH5.AnHh.KnQX(590266369 ^ 2650075 ^ BnLs.inLf.pn4Q.Pn46) + result;
                        else if (order == SortOrder.Descending)
                            result = InH5.AnHh.KnQX(-1136824777 ^ -1623473675 ^ BnLs.inLf.pn4Q.Pn46) + result;
                    }
                    else
                    {
                        if (order == SortOrder.Ascending)
                            result += InH5.AnHh.KnQX(~2087252623 ^ -1280834014 ^ BnLs.inLf.pn4Q.Un4d);
                        else if (order == SortOrder.Descending)
                            result += InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -10845569 ^ BnLs.inLf.pn4Q.fn4x);
                    }

                    return result;
                }
            }

            internal StringFormat HeaderStringFormat
            {
                get
                {
                    // One StringFormat per column is reused: every get reapplies trimming,
                    // centring and no-wrap, then maps Right to Far, Center to Center and anything
                    // else to Near. Callers therefore share the instance and must not dispose it.
                    this.headerStringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    this.headerStringFormat.LineAlignment = StringAlignment.Center;
                    this.headerStringFormat.FormatFlags = StringFormatFlags.NoWrap;

                    if (this.Alignment == HorizontalAlignment.Right)
                        this.headerStringFormat.Alignment = StringAlignment.Far;
                    else if (this.Alignment == HorizontalAlignment.Center)
                        this.headerStringFormat.Alignment = StringAlignment.Center;
                    else
                        this.headerStringFormat.Alignment = StringAlignment.Near;

                    return this.headerStringFormat;
                }
            }

            internal StringFormat CellStringFormat
            {
                get
                {
                    // A new StringFormat is built on every get and the caller owns it. Cells are
                    // always near-aligned whatever the column's Alignment, and HotkeyPrefix.None
                    // draws '&' literally.
                    return new StringFormat(StringFormatFlags.NoWrap)
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center,
                        Trimming = StringTrimming.EllipsisCharacter,
                        HotkeyPrefix = HotkeyPrefix.None
                    };
                }
            }

            private static int CompareItemText(int columnIndex, undU x, undU y)
            {
                // A null item, or null text from GetItemText, is compared as an empty string; the
                // ordering itself comes from qMW.QM4.oMJ.
                return qMW.QM4.oMJ(x?.GetItemText(columnIndex) ?? "", y?.GetItemText(columnIndex) ?? "");
            }

            /// <summary>
            /// Comparison signature: the column index and two items; the returned int gives their
            /// order.
            /// </summary>
            public delegate int ItemComparison(int columnIndex, undU x, undU y);
        }

        public partial class un61 : IDisposable
        {
            private readonly TjB0<KjBA> owner;
            private readonly List<Tn6L> columns = new List<Tn6L>();
            /// <summary>
            /// Cached sum of all column widths, kept current by RecalculateTotalWidth.
            /// </summary>
            private int totalWidth;

            public un61(TjB0<KjBA> owner)
            {
                this.owner = owner;
                this.TotalWidth = 0;
            }

            /// <summary>
            /// Disposes every column and logs any exception; the list itself is not cleared.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    foreach (Tn6L column in this.columns)
                    {
                        column.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1382551077 ^ -142965927 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 956987668 ^ BnLs.inLf.pn4Q.Un4d), 31);
                }
            }

            public Tn6L this[int index]
            {
                // Indexes the list directly, so an out-of-range index throws
                // ArgumentOutOfRangeException.
                get { return this.columns[index]; }
            }

            public IEnumerable<Tn6L> Columns
            {
                // Exposes the live list, so changing the columns while it is being enumerated
                // makes the enumeration throw.
                get { return this.columns; }
            }

            public int Count
            {
                get { return this.columns.Count; }
            }

            public int TotalWidth
            {
                get { return this.totalWidth; }
                private set { this.totalWidth = value; }
            }

            public Tn6L Add(string text, int width, bool sortable, HorizontalAlignment alignment, Tn6L.ItemComparison comparer = null)
            {
                // Columns can only change while EnX4() returns zero or less, because each item's
                // Texts, Icons and flag arrays were sized from the column count when the item was
                // built.
                if (this.owner.Ej7v.EnX4() > 0)
                    throw new Exception(InH5.AnHh.KnQX(1253894659 ^ 1470355940 ^ BnLs.inLf.pn4Q.HnLV));

                // The new column's Index becomes the current Count, which is its position once
                // appended.
                Tn6L column = new Tn6L(this.owner, text, width, sortable, alignment, comparer);
                this.columns.Add(column);
                this.RecalculateTotalWidth();
                this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-696440947 >> 6 ^ -433469359 ^ BnLs.inLf.pn4Q.cnWU));
                return column;
            }

            public void RemoveAtUITHREADONLY(int index)
            {
                if (this.owner.Ej7v.EnX4() > 0)
                    throw new Exception(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1229748930 ^ BnLs.inLf.pn4Q.Rn47));

                // An out-of-range index throws from List.RemoveAt before any width recalculation
                // or invalidation.
                this.columns.RemoveAt(index);
                this.RecalculateTotalWidth();
                this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-230138159 ^ -680816880 ^ BnLs.inLf.pn4Q.YnLz));
            }

            public void Clear()
            {
                if (this.owner.Ej7v.EnX4() > 0)
                    throw new Exception(InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -694022308 ^ BnLs.inLf.pn4Q.cnWU));

                this.columns.Clear();
                this.RecalculateTotalWidth();
                this.owner.InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -2066780478 ^ BnLs.inLf.pn4Q.VnWS));
            }

            public int IndexOf(Tn6L column)
            {
                return this.columns.IndexOf(column);
            }

            public void RecalculateTotalWidth()
            {
                // Recomputed from scratch each time: widths 100, 50 and 10 give 160, and an empty
                // collection gives 0.
                this.TotalWidth = 0;
                for (int i = 0; i < this.columns.Count; i++)
                {
                    this.TotalWidth = this.TotalWidth + this.columns[i].Width;
                }
            }

            /// <summary>
            /// An index outside the list returns 0, while index 0 returns UjKO itself, which need
            /// not be 0.
            /// </summary>
            public int GetColumnLeft(int index)
            {
                if (index < 0 || index >= this.columns.Count)
                    return 0;

                // Starts at the owner's UjKO and adds the widths of all earlier columns: with UjKO
                // at -30 and widths 100 and 50, index 2 gives 120.
                int left = this.owner.UjKO;
                for (int i = 0; i < index; i++)
                {
                    left += this.columns[i].Width;
                }

                return left;
            }

            public yIaT.uIaX GetColumnSpan(int index)
            {
                // Unlike GetColumnLeft, this ignores UjKO and measures from the first column:
                // widths 100, 50 and 80 give (150, 80) for index 2.
                int left = 0;
                for (int i = 0; i < this.columns.Count; i++)
                {
                    if (i == index)
                        return new yIaT.uIaX(left, this.columns[i].Width);

                    left += this.columns[i].Width;
                }

                // An unknown index yields (0, 0), the same as a zero-width span at the start.
                return new yIaT.uIaX(0, 0);
            }
        }

        public partial class undU : IDisposable
        {
            private readonly TjB0<KjBA> owner;
            /// <summary>
            /// Texts, Icons and iconDisposable each have one slot per column, sized when the item
            /// is built.
            /// </summary>
            internal readonly string[] Texts;
            internal readonly Bitmap[] Icons;
            private readonly bool[] iconDisposable;
            public KjBA Data;
            private bool highlighted;
            /// <summary>
            /// Alpha 200 over the red, green and blue returned by kW4.DWL.OWO.
            /// </summary>
            private Color highlightColor = Color.FromArgb(200,
                kW4.DWL.OWO(true, false, false, BFColourControlsThemeEnum.AutomaticDetection).R,
                kW4.DWL.OWO(true, false, false, BFColourControlsThemeEnum.AutomaticDetection).G,
                kW4.DWL.OWO(true, false, false, BFColourControlsThemeEnum.AutomaticDetection).B);
            private bool bold;
            private bool italic;
            private decimal opacity = decimal.One;
            /// <summary>
            /// Both the shown colour and the assigned colour start from kjBK(); the setters write
            /// only the assigned value, and the getter returns foreColor, which the setters never
            /// write directly.
            /// </summary>
            private Color foreColor = TjB0<KjBA>.kjBK();
            private Color assignedForeColor = TjB0<KjBA>.kjBK();
            private Color backColor = Color.Transparent;
            private Color assignedBackColor = Color.Transparent;
            private bool isSelected;

            public bool Highlighted
            {
                get { return this.highlighted; }
                // Like the other style setters, this does nothing when the value is unchanged;
                // otherwise it raises the owner's Wj7l flag and does not invalidate anything
                // itself.
                set
                {
                    if (value == this.highlighted)
                        return;

                    this.highlighted = value;
                    this.owner.Wj7l = true;
                }
            }

            public Color HighlightColor
            {
                get { return this.highlightColor; }
                set
                {
                    if (value == this.highlightColor)
                        return;

                    this.highlightColor = value;
                    this.owner.Wj7l = true;
                }
            }

            public bool Bold
            {
                get { return this.bold; }
                set
                {
                    if (value == this.bold)
                        return;

                    this.bold = value;
                    this.owner.Wj7l = true;
                }
            }

            public bool Italic
            {
                get { return this.italic; }
                set
                {
                    if (value == this.italic)
                        return;

                    this.italic = value;
                    this.owner.Wj7l = true;
                }
            }

            /// <summary>
            /// Gets or sets the opacity, kept between 0 and 1.
            /// </summary>
            public decimal Opacity
            {
                get { return this.opacity; }
                set
                {
                    // The comparison runs before clamping: with opacity 1, setting 1.5 passes it,
                    // clamps to 1 and still calls dndH and raises Wj7l; -0.2 becomes 0.
                    if (value == this.opacity)
                        return;

                    if (value > decimal.One)
                        this.opacity = decimal.One;
                    else if (value < decimal.Zero)
                        this.opacity = decimal.Zero;
                    else
                        this.opacity = value;

                    this.dndH();
                    this.owner.Wj7l = true;
                }
            }

            public undU(TjB0<KjBA> owner, string text, Bitmap icon, bool allowIconDispose)
            {
                this.owner = owner;
                // Throws unless the owner already has at least one column.
                if (this.owner.Lj7F.Count < 1)
                    throw new Exception(InH5.AnHh.KnQX(-745913582 ^ -2092294759 ^ BnLs.inLf.pn4Q.UnWX));

                this.Texts = new string[this.owner.Lj7F.Count];
                // Only column 0 gets text, set through sndF; the other entries stay null until set
                // elsewhere.
                this.sndF(0, text);
                this.Icons = new Bitmap[this.owner.Lj7F.Count];
                // The icon is stored only when it is non-null and QIES.RIEU.nIE0(icon, false)
                // returns false; iconDisposable[0] takes allowIconDispose either way.
                if (icon != null && !QIES.RIEU.nIE0(icon, false))
                    this.Icons[0] = icon;

                this.iconDisposable = new bool[this.owner.Lj7F.Count];
                this.iconDisposable[0] = allowIconDispose;
            }

            public void Dispose()
            {
                try
                {
                    if (this.Icons != null && this.iconDisposable != null)
                    {
                        // When the two arrays differ in length this throws into the catch below,
                        // which logs the exception, and no icon is disposed.
                        if (this.Icons.Length != this.iconDisposable.Length)
                            throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -1696551456 ^ BnLs.inLf.pn4Q.LnL5));

                        for (int i = 0; i < this.Icons.Length; i++)
                        {
                            // Only slots flagged disposable are handed to DisposeNeedSetNull; the
                            // other icons stay with whoever supplied them.
                            if (this.iconDisposable[i])
                                STD.DTu.DisposeNeedSetNull(this.Icons[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1771785018 ^ 732397368 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(590266369 ^ 945671302 ^ BnLs.inLf.pn4Q.qnWE), 143);
                }
            }

            public string AllText
            {
                get
                {
                    // Joins every column's text, including column 0; null or empty Texts gives "".
                    if (this.Texts == null || this.Texts.Length < 1)
                        return "";

                    return string.Join(InH5.AnHh.KnQX(1747777553 ^ 1900633564 ^ BnLs.inLf.pn4Q.cnWU), this.Texts, 0, this.Texts.Length);
                }
            }

            public string SubItemsText
            {
                get
                {
                    // Needs at least two entries; the join starts at index 1, so for {"A", "B",
                    // "C"} only B and C are joined.
                    if (this.Texts == null || this.Texts.Length < 2)
                        return "";

                    return string.Join(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -240668672 ^ BnLs.inLf.pn4Q.TnW9), this.Texts, 1, this.Texts.Length - 1);
                }
            }

            public Font Font
            {
                get
                {
                    // Font priority: the bold-italic font when both flags are set and it exists,
                    // then bold, then italic, then MjBi. For example, bold and italic with njBe
                    // null falls back to sjBy.
                    if (this.Bold && this.Italic && this.owner.njBe != null)
                        return this.owner.njBe;

                    if (this.Bold && this.owner.sjBy != null)
                        return this.owner.sjBy;

                    if (this.Italic && this.owner.XjB1 != null)
                        return this.owner.XjB1;

                    Font font = this.owner.MjBi;
                    // Throws when no base font is available rather than returning null.
                    if (font == null)
                        throw new Exception(InH5.AnHh.KnQX(-1176472409 ^ -1901190561 ^ BnLs.inLf.pn4Q.InWD));

                    return font;
                }
            }

            public Color ForeColor
            {
                get { return this.foreColor; }
                set
                {
                    // The check is made against the last assigned colour, not the shown foreColor,
                    // so the two can differ after dndH runs.
                    if (this.assignedForeColor == value)
                        return;

                    this.assignedForeColor = value;
                    this.dndH();
                    this.owner.Wj7l = true;
                }
            }

            public Color BackColor
            {
                get { return this.backColor; }
                set
                {
                    // The same pattern as ForeColor: the value is kept as assignedBackColor and
                    // the getter returns backColor, which this setter does not write.
                    if (this.assignedBackColor == value)
                        return;

                    this.assignedBackColor = value;
                    this.dndH();
                    this.owner.Wj7l = true;
                }
            }

            public bool IsSelected
            {
                get { return this.isSelected; }
                set
                {
                    if (this.isSelected == value)
                        return;

                    this.isSelected = value;
                    // Selection changes raise jj7X as well as the redraw flag Wj7l.
                    this.owner.jj7X = true;
                    this.owner.Wj7l = true;
                }
            }
        }
    }
}
