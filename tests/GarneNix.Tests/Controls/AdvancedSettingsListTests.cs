using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The advanced settings list (Dx0.gxC): it opens (its icon is hidden art, kept as an empty
    // resource, so building the form does not fail for want of it), and OK closes it.
    public class AdvancedSettingsListTests
    {
        [Fact]
        public void ListOpensWithItsRows_OkClosesIt()
        {
            // Made as the settings forms make it: with the program's startup object, no owner.
            using (var form = new Dx0.gxC(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), null, false))
            {
                form.Show();
                var list = form.Controls.OfType<ListView>().Single();
                // No program has given it advanced options here, so there is no row.
                Assert.Empty(list.Items);

                ((Button)form.AcceptButton).PerformClick();
                Assert.False(form.Visible);
            }
        }
    }
}
