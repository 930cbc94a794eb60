using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The app's scroll bar (ej8I.Aj8l): a wheel notch steps it 16 pixels (at 100 %), rolling away
    // from the user scrolls up, a press on the track pages towards it, and the value stays between
    // its smallest and largest value.
    public class ScrollBarTests
    {
        private static ej8I.Aj8l NewScrollBar(Control owner)
        {
            // Only the list that owns it makes one (internal constructor): an owner, vertical.
            return (ej8I.Aj8l)Activator.CreateInstance(typeof(ej8I.Aj8l), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { owner, true }, null);
        }

        private static void Wheel(ej8I.Aj8l bar, int delta)
        {
            typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, delta) });
        }

        private static void Press(ej8I.Aj8l bar, string handler, int y)
        {
            typeof(ej8I.Aj8l).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0) });
        }

        [Fact]
        public void TrackPressPagesOneThumbLengthTowardsThePress_AlsoAfterADrag()
        {
            using (var owner = new Control())
            using (var bar = NewScrollBar(owner))
            {
                // 200 high: arrows of 20 at each end, a track of 160 and, with a maximum of 1000,
                // the smallest thumb of 24, at 20..44 while the value is 0.
                bar.Bounds = new System.Drawing.Rectangle(0, 0, 20, 200);
                bar.Pj8Q = 0m;
                bar.dj8W = 1000m;

                Press(bar, "OnMouseDown", 150);
                Press(bar, "OnMouseUp", 150);
                Assert.Equal(24m, bar.Value);

                // A drag on the thumb ends with the release; the next track press pages again.
                Press(bar, "OnMouseDown", 30);
                Press(bar, "OnMouseUp", 30);
                Press(bar, "OnMouseDown", 150);
                Press(bar, "OnMouseUp", 150);
                Assert.Equal(48m, bar.Value);

                Press(bar, "OnMouseDown", 22);
                Press(bar, "OnMouseUp", 22);
                Assert.Equal(24m, bar.Value);
            }
        }

        [Fact]
        public void WheelStepsSixteenPerNotch_ValueStaysWithinItsBounds()
        {
            using (var owner = new Control())
            using (var bar = NewScrollBar(owner))
            {
                bar.Pj8Q = 0m;
                bar.dj8W = 100m;

                Wheel(bar, -120);
                Assert.Equal(16m, bar.Value);
                Wheel(bar, -240);
                Assert.Equal(48m, bar.Value);
                // Less than a notch scrolls nothing.
                Wheel(bar, 60);
                Assert.Equal(48m, bar.Value);

                Wheel(bar, -1200);
                Assert.Equal(100m, bar.Value);
                Wheel(bar, 1200);
                Assert.Equal(0m, bar.Value);

                bar.Value = 250m;
                Assert.Equal(100m, bar.Value);
                bar.Value = -5m;
                Assert.Equal(0m, bar.Value);
            }
        }
    }
}
