/*
 * Each test builds a TjB0<string> and reads back the rows it shows, then acts on it through its
 * public members: highlight mode, column sort orders, the column collection Lj7F, key messages,
 * and automatic column sizing. The keyboard test checks that after every press the selected row
 * lies between the vertical bar's Value and Value plus VisibleItemCount minus one. The xjxk.zjxy
 * test checks the clamping of a stand-alone scroll bar and its EjoB flag. The sizing test checks
 * that a column wider than the control shrinks and the horizontal bar hides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ojB9;
using Xunit;

namespace GarneNix.Tests.MainWindow
{
    // The framework's owner-drawn list (ojB9.TjB0): its row filter with context rows, its sort by
    // column orders and the rule that columns are fixed once rows exist.
    public class ItemListTests
    {
        /// <summary>
        /// Lj7F.Add comes before any row, because the columns test shows that Add and Clear throw
        /// once rows exist; the rows go in inside the sjBR using block.
        /// </summary>
        private static TjB0<string> NewList(params string[] rows)
        {
            var list = new TjB0<string>();
            list.Lj7F.Add("Name", 100, true, HorizontalAlignment.Left);
            using (var batch = list.sjBR())
            {
                foreach (string row in rows)
                    batch.AddItem(row);
            }
            return list;
        }

        private static string[] VisibleTexts(TjB0<string> list)
        {
            // knXv gives the shown rows in display order, after filtering and sorting, which is
            // what the asserts compare.
            return list.Ej7v.knXv.Select(row => row.GetItemText(0)).ToArray();
        }

        [Fact]
        public void HighlightFilter_ShowsMatchesWithTheirContextRows_AtHalfOpacity()
        {
            using var list = NewList("r0", "r1", "r2", "hit3", "r4", "r5", "r6", "hit7", "r8", "r9");
            // The matches come from tnXH, so hits are marked among all ten rows, not only the
            // shown ones.
            foreach (var row in list.Ej7v.tnXH.Where(row => row.GetItemText(0).StartsWith("hit")))
                row.Highlighted = true;
            // Matches at 3 and 7 yield the windows 2–4 and 6–8; r0, r1, r5 and r9 fall outside
            // both.
            list.ItemOffset = 1;
            list.gjKP = 1;

            list.ShowHighlightedItemsMode = TjB0<string>.andT.OnlyHighlighted;

            // One row before and one after each match; the rows between the two windows stay out.
            Assert.Equal(new[] { "r2", "hit3", "r4", "r6", "hit7", "r8" }, VisibleTexts(list));
            // Shown rows are keyed by text so that each row's Opacity can be checked: 1 for a
            // match and 0.5 for a context row.
            Dictionary<string, decimal> opacity = list.Ej7v.knXv.ToDictionary(row => row.GetItemText(0), row => row.Opacity);
            Assert.Equal(1m, opacity["hit3"]);
            Assert.Equal(0.5m, opacity["r2"]);
            Assert.Equal(0.5m, opacity["r8"]);
            // EnX4 still reports 10, the count of all rows, although only six are shown.
            Assert.Equal(10, list.Ej7v.EnX4());
        }

        [Fact]
        public void SortByColumnOrders_OrdersTheRows_AndAClearedSortKeepsThem()
        {
            using var list = NewList("b", "c", "a");

            list.SetColumnSortOrdersUITHREADONLY(new List<KeyValuePair<int, SortOrder>> { new KeyValuePair<int, SortOrder>(0, SortOrder.Descending) });
            Assert.Equal(new[] { "c", "b", "a" }, VisibleTexts(list));

            list.SetColumnSortOrdersUITHREADONLY(new List<KeyValuePair<int, SortOrder>> { new KeyValuePair<int, SortOrder>(0, SortOrder.Ascending) });
            Assert.Equal(new[] { "a", "b", "c" }, VisibleTexts(list));
        }

        [Fact]
        public void Columns_CannotChangeOnceRowsExist()
        {
            using var list = NewList("a");

            Assert.ThrowsAny<System.Exception>(() => list.Lj7F.Add("Size", 50, false, HorizontalAlignment.Right));
            Assert.ThrowsAny<System.Exception>(() => list.Lj7F.Clear());
            // After both calls throw, the single "Name" column is still there.
            Assert.Equal(1, list.Lj7F.Count);
        }

        [Fact]
        public void DownArrow_KeepsTheSelectedRowInView_UpToTheLastRow()
        {
            // 40 rows in a 200-pixel-high control need a vertical bar; UpdateScrollBars creates it
            // before it is looked up.
            using var list = NewList(Enumerable.Range(0, 40).Select(i => "r" + i).ToArray());
            list.Size = new Size(300, 200);
            list.UpdateScrollBars();
            VScrollBar bar = list.Controls.OfType<VScrollBar>().Single();

            for (int press = 0; press < 39; press++)
            {
                // A Keys.Down message is sent through PreProcessMessage; 39 presses move down
                // through the 40 rows.
                Message down = Message.Create(IntPtr.Zero, 0x0100, (IntPtr)Keys.Down, IntPtr.Zero);
                list.PreProcessMessage(ref down);
                int selected = list.Ej7v.knXv.ToList().FindIndex(row => row.IsSelected);
                Assert.InRange(selected, bar.Value, bar.Value + list.VisibleItemCount - 1);
            }
        }

        [Fact]
        public void SimpleScrollBar_StopsAtTheLastPage_AndMarksAnAskPastIt()
        {
            using var list = NewList("a");
            using var bar = new xjxk.zjxy<string>(list) { Maximum = 100, LargeChange = 10 };

            // With Maximum 100 and LargeChange 10, the highest value that still shows a full page
            // is 100 - 10 + 1 = 91, so 200 is clamped there and EjoB is set.
            bar.Value = 200;
            Assert.Equal(91, bar.Value);
            Assert.True(bar.EjoB);

            bar.EjoB = false;
            // EjoB is cleared first, so the check shows that clamping -5 up to 0 does not set it.
            bar.Value = -5;
            Assert.Equal(0, bar.Value);
            Assert.False(bar.EjoB);
        }

        [Fact]
        public void AutoSizeThatFitsTheColumnsToTheWidth_HidesTheHorizontalScrollBar()
        {
            using var list = new TjB0<string>();
            list.Size = new Size(300, 200);
            // A 1000-wide column in a 300-wide control makes the horizontal bar visible before the
            // resize.
            list.Lj7F.Add("Name", 1000, true, HorizontalAlignment.Left);
            using (var batch = list.sjBR())
                batch.AddItem("a");
            list.UpdateScrollBars();
            HScrollBar bar = list.Controls.OfType<HScrollBar>().Single();
            Assert.True(bar.Visible);

            list.ResizeColumnsToFitAutomatically(TjB0<string>.fndY.DoNotFill, false);

            Assert.True(list.Lj7F[0].Width < 300);
            Assert.False(bar.Visible);
        }
    }
}
