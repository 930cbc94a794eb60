using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ojB9
{
    // The list's parts under the names its other files call them by: the readable declarations
    // (src/ojB9/TjB0.BFListView.cs, TjB0.ColumnsAndItems.cs) hold the logic, these members forward to them.
    public partial class TjB0<KjBA> : Control
    {
        /// <summary>
        /// Where a point lies in the list (ListViewHitTest). Several files name the same place
        /// differently; the extra names stand for the same value.
        /// </summary>
        public enum bndn
        {
            /// <summary>Nothing: past the columns, or below the last row.</summary>
            Invalid_DONOTUSE = 0,
            jndx = Invalid_DONOTUSE,

            /// <summary>Inside a column (the header, or beside the row area).</summary>
            Header_DONOTUSE = 1,
            ColumnHeader = Header_DONOTUSE,
            JP4h = Header_DONOTUSE,

            /// <summary>The 6-pixel band around a column's right edge, where it is resized.</summary>
            Header_Divider = 2,
            ColumnResizeBorder = Header_Divider,
            FngC = Header_Divider,

            /// <summary>A row.</summary>
            Valid_DONOTUSE = 3,
            Item = Valid_DONOTUSE,
            OnItem = Valid_DONOTUSE,
            YnMF = Valid_DONOTUSE
        }

        /// <summary>How ResizeColumnsToFitAutomatically sizes the columns (AutoSizeColumnsMode).</summary>
        public enum fndY
        {
            /// <summary>Take the control's AutoSizeColumnsMode; when that is this value too, nothing is sized.</summary>
            EnUseControlProperty = 0,
            DoNotFill = 1,
            /// <summary>The mode a column sized by double-clicking its divider leaves behind, as a dragged one does.</summary>
            bndx = DoNotFill,
            AutomaticallyFillOtherColumnsIfAnyColumnIsMaxed = 2,
            /// <summary>UpdateScrollBars re-fits the columns when they overflow the width.</summary>
            AutoSizedNonFreeze_Background_IfPossible = 3,
            /// <summary>Each column is sized to its own text, with no fitting to the width.</summary>
            PhysicalNumberOfColumns = 4
        }

        /// <summary>Which grid lines the list draws (GridLinesMode); 0 draws none.</summary>
        public enum BFGridLinesMode
        {
            BothVerticalAndHorizontalLines = 1,
            NoVerticalLinesBetweenCells = 2,
            NoHorizontalLinesBetweenCells = 3
        }

        /// <summary>Which rows the filter lets through by their highlight (ShowHighlightedItemsMode); 0 lets every row through.</summary>
        public enum andT
        {
            OnlyHighlighted = 1,
            OnlyNotHighlighted = 2
        }

        /// <summary>Rows per page: the whole rows that fit the row area (VisibleItemCount).</summary>
        internal int FjK5 => VisibleItemCount;

        /// <summary>The row area: the content less the visible scroll bars (ItemAreaRectangle).</summary>
        internal Rectangle DjK1 => ItemAreaRectangle;

        /// <summary>The sort columns, first key first (SortColumns).</summary>
        internal List<int> UjKA => SortColumns;

        /// <summary>The border's width (BorderWidth).</summary>
        internal int UjKO => BorderWidth;

        /// <summary>The client width less the visible vertical scroll bar (AvailableClientWidth).</summary>
        internal int CjKJ => AvailableClientWidth;

        /// <summary>The header's height (HeaderHeight).</summary>
        internal int NjKB => HeaderHeight;

        /// <summary>The header's bounds (HeaderRectangle).</summary>
        internal Rectangle ajKi => HeaderRectangle;

        /// <summary>The rows' bounds, shifted by the horizontal scroll (ItemsRectangle).</summary>
        internal Rectangle OjKm => ItemsRectangle;

        /// <summary>Whether lines are drawn between rows (ShowsHorizontalGridLines).</summary>
        internal bool cjKe() => ShowsHorizontalGridLines();

        /// <summary>Rows shown before each filter match as context (ItemOffset).</summary>
        internal int sjKx => ItemOffset;

        /// <summary>Cleared while rows change in a batch, so repaints wait for the end (OptionFlag5).</summary>
        internal bool ejKp
        {
            set => OptionFlag5 = value;
        }

        /// <summary>Whether clicking a header sorts by it (OptionFlag1, on by default).</summary>
        internal bool IjKg => OptionFlag1;

        /// <summary>Whether Page Up and Page Down move the selection rather than only the view (OptionFlag2, on by default).</summary>
        internal bool djB8 => OptionFlag2;

        /// <summary>Whether a selected row takes the theme's pressed colour instead of a shade of its own (OptionFlag3).</summary>
        internal bool SjKC => OptionFlag3;

        /// <summary>Whether the advanced scroll bar draws its line at the top of the track (OptionFlag4).</summary>
        internal bool AjBG => OptionFlag4;

        public partial class undU
        {
            internal TjB0<KjBA> rndw => this.owner;

            internal string[] Rndp => this.Texts;

            internal Bitmap[] Rnde => this.Icons;

            internal bool[] Bnda => this.iconDisposable;

            /// <summary>The fore colour as assigned, before opacity.</summary>
            private Color sndP => this.assignedForeColor;

            /// <summary>The back colour as assigned, before opacity.</summary>
            private Color Qndz => this.assignedBackColor;

            /// <summary>The fore colour shown (ForeColor).</summary>
            private Color ondG
            {
                get => this.foreColor;
                set => this.foreColor = value;
            }

            /// <summary>The back colour shown (BackColor).</summary>
            private Color Gndb
            {
                get => this.backColor;
                set => this.backColor = value;
            }

            private decimal Sndo => this.Opacity;

            /// <summary>Sets the opacity (Opacity).</summary>
            internal void Inds(decimal opacity) => this.Opacity = opacity;

            internal bool PndQ() => this.Highlighted;

            internal Color LndW() => this.HighlightColor;

            internal Font Sndh() => this.Font;

            /// <summary>All the row's texts (AllText).</summary>
            internal string zndK() => this.AllText;

            /// <summary>The texts after the first column (SubItemsText).</summary>
            internal string Mnd7() => this.SubItemsText;

            internal Color gnd3() => this.ForeColor;

            internal Color FndZ() => this.BackColor;
        }

        public partial class Tn6L
        {
            /// <summary>The header text with its sort mark (DisplayText).</summary>
            internal string cn6s() => this.DisplayText;

            internal StringFormat Xn67() => this.HeaderStringFormat;

            /// <summary>A new cell format the caller disposes (CellStringFormat).</summary>
            internal StringFormat Wn6K() => this.CellStringFormat;

            internal int en6i => this.Index;

            internal ItemComparison fn60 => this.Comparer;

            internal HorizontalAlignment qn63 => this.Alignment;

            /// <summary>Whether the column's cells draw their icons (the flag the column was added with).</summary>
            internal bool Pn65 => this.Sortable;
        }

        public partial class un61
        {
            internal int In6G() => this.Count;

            internal int Rn6b() => this.TotalWidth;

            internal IEnumerable<Tn6L> qn6o => this.Columns;

            internal int in6V(int index) => this.GetColumnLeft(index);
        }

        internal partial class dnXB
        {
            private static object pYRc;
        }
    }
}
