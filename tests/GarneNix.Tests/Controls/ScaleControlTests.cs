using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The scale control (dEuI.AEWz): its items stand at equal spacing left to right, a press picks
    // the item whose band holds the mouse X, and a value that is not in the list falls back to the
    // first item.
    public class ScaleControlTests
    {
        private sealed class Scale : dEuI.AEWz<int>
        {
            public void PaintOnce()
            {
                using (var bitmap = new Bitmap(Width, Height))
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
            }

            public void PressAt(int x) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, Height / 2, 0));
        }

        [Fact]
        public void PressPicksTheItemWhoseBandHoldsTheMouse_PastTheLastBandTheLastItem()
        {
            using (var scale = new Scale { Size = new Size(248, 40) })
            {
                scale.Setup("Speed", "x", new List<int> { 1, 2, 3, 4, 5 }, null, false);
                int changes = 0;
                scale.SelectionChanged += () => changes++;
                // Paint lays the items out: 14 px in from each side, (248 - 28) / 4 = 55 apart,
                // so the bands end at 41.5, 96.5, 151.5 and 206.5.
                scale.PaintOnce();

                scale.PressAt(0);
                Assert.Equal(1, scale.SelectedItem);
                scale.PressAt(41);
                Assert.Equal(1, scale.SelectedItem);
                scale.PressAt(42);
                Assert.Equal(2, scale.SelectedItem);
                scale.PressAt(124);
                Assert.Equal(3, scale.SelectedItem);
                scale.PressAt(206);
                Assert.Equal(4, scale.SelectedItem);
                scale.PressAt(247);
                Assert.Equal(5, scale.SelectedItem);
                Assert.Equal(6, changes);
            }
        }

        [Fact]
        public void Selecting_KeepsItemsOnce_UnknownValueFallsBackToTheFirst_EmptyListGivesDefault()
        {
            using (var scale = new Scale { Size = new Size(248, 40) })
            {
                scale.Setup("", "", new List<int> { 10, 20, 20, 30 }, null, false);
                scale.SelectItemNoEventsFire(30);
                Assert.Equal(30, scale.SelectedItem);

                scale.SelectItemNoEventsFire(99);
                Assert.Equal(10, scale.SelectedItem);

                scale.Setup("", "", new List<int>(), null, false);
                Assert.Equal(0, scale.SelectedItem);
            }
        }
    }
}
