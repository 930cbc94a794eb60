/*
 * Builds a fixed dialog form and checks the window settings it starts with: a fixed single border,
 * no maximize box, auto-scroll with a 4-pixel margin, no padding, and no automatic scaling with
 * 96-dpi scale dimensions. Switching SizingMode to Sizable must then turn the sizable border and
 * the maximize box back on.
 */
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Start
{
    public class FixedThemedFormTests
    {
        [Fact]
        public void FixedThemedForm_IsFixedWithoutMaximize_ScrollsWithAMargin_AndReportsNoAutoScaling()
        {
            using (var form = new ThemedForms.Dialogs.FixedThemedForm(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "FixedThemedFormTest", false))
            {
                Assert.Equal(FormBorderStyle.FixedSingle, form.FormBorderStyle);
                Assert.False(form.MaximizeBox);
                Assert.Equal(ThemedForms.FormSizingMode.Fixed, form.SizingMode);
                Assert.True(form.AutoScroll);
                Assert.Equal(new System.Drawing.Size(4, 4), form.AutoScrollMargin);
                Assert.Equal(Padding.Empty, form.Padding);
                Assert.Equal(AutoScaleMode.None, form.AutoScaleMode);
                Assert.Equal(new System.Drawing.SizeF(96, 96), form.AutoScaleDimensions);

                form.SizingMode = ThemedForms.FormSizingMode.Sizable;
                // Read through the Form type, so the check sees the values the window itself holds
                // after the SizingMode setter ran.
                Assert.Equal(FormBorderStyle.Sizable, ((Form)form).FormBorderStyle);
                Assert.True(((Form)form).MaximizeBox);
            }
        }
    }
}
