using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The real-time list view (pj50.BFRealTimeSelectPrimarySyncListView over Gj7P.ej7o): a check
    // change reaches the callback given to SetupRealTime, except in the selection-only mode.
    public class RealTimeSelectListViewTests
    {
        [Fact]
        public void CheckChangeReachesTheCallback_ExceptInSelectionOnlyMode()
        {
            using (var form = new Form())
            using (var list = new pj50.BFRealTimeSelectPrimarySyncListView<string> { CheckBoxes = true })
            {
                form.Controls.Add(list);
                form.Show();
                var first = new Gj7P.ej7o<string>.AnT0("first");
                var second = new Gj7P.ej7o<string>.AnT0("second");
                list.Items.Add(first);
                list.Items.Add(second);
                var told = new List<string>();

                list.SetupRealTime(_ => { }, item => told.Add(item.Text), false);
                second.Checked = true;
                Assert.Equal(new[] { "second" }, told);

                // Selection-only mode skips the check callback.
                list.bFOnlyFireItemSelectedChangedSetup = true;
                second.Checked = false;
                Assert.Equal(new[] { "second" }, told);
            }
        }
    }
}
