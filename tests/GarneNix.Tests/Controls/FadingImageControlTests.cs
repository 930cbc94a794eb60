using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The fading image (GarneNix.UserControls.FadingImageControl): with no live image or no
    // duration a new image shows at once; over a live image it fades in, starting from alpha 0; a
    // null image drops the fade and keeps the live image. A paint blends the new image over the
    // live one by the fade alpha.
    public class FadingImageControlTests
    {
        private static T Field<T>(GarneNix.UserControls.FadingImageControl control, string name)
        {
            return (T)typeof(GarneNix.UserControls.FadingImageControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        [Fact]
        public void FirstImageShowsAtOnce_NextFadesIn_NullDropsTheFade()
        {
            using (var control = new GarneNix.UserControls.FadingImageControl())
            using (var first = new Bitmap(4, 4))
            using (var second = new Bitmap(4, 4))
            {
                control.SetImage(first, 500);
                Bitmap live = Field<Bitmap>(control, "liveImage");
                Assert.NotNull(live);
                // The caller's bitmap is copied, never held.
                Assert.NotSame(first, live);
                Assert.Null(Field<Bitmap>(control, "fadingImage"));

                control.SetImage(second, 60000);
                Assert.Same(live, Field<Bitmap>(control, "liveImage"));
                Assert.NotNull(Field<Bitmap>(control, "fadingImage"));
                Assert.True(Field<decimal>(control, "fadeAlpha") < 1m);

                control.SetImage(null, 500);
                Assert.Null(Field<Bitmap>(control, "fadingImage"));
                Assert.Same(live, Field<Bitmap>(control, "liveImage"));

                // A duration of 0 replaces the live image directly.
                control.SetImage(second, 0);
                Assert.NotSame(live, Field<Bitmap>(control, "liveImage"));
                Assert.Null(Field<Bitmap>(control, "fadingImage"));
            }
        }

        [Fact]
        public void PaintBlendsTheNewImageOverTheLiveOneByTheFadeAlpha()
        {
            using (var control = new GarneNix.UserControls.FadingImageControl())
            using (var red = new Bitmap(4, 4))
            using (var blue = new Bitmap(4, 4))
            using (var target = new Bitmap(20, 20))
            using (var graphics = System.Drawing.Graphics.FromImage(target))
            {
                using (var g = System.Drawing.Graphics.FromImage(red)) g.Clear(Color.Red);
                using (var g = System.Drawing.Graphics.FromImage(blue)) g.Clear(Color.Blue);
                control.Size = new Size(20, 20);
                control.SetImage(red, 0);
                control.SetImage(blue, 60000);
                // Halfway through the fade.
                typeof(GarneNix.UserControls.FadingImageControl).GetField("fadeAlpha", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, 0.5m);
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 20, 20)) });
                Color middle = target.GetPixel(10, 10);
                Assert.InRange(middle.R, 120, 135);
                Assert.InRange(middle.B, 120, 135);
            }
        }
    }
}
