/*
 * Tests the settings tab control with a stub page whose three overrides report whether its tab is
 * needed, count selections and allow or refuse leaving. Pages are added with XjbT. qjbQ lists the
 * pages that were kept, and qjbo is the selected page.
 */
using System.Collections.Generic;
using Xunit;

namespace GarneNix.Tests.Settings
{
    /// <summary>The settings pages' tab control (mjbn.LjbE): which pages it takes, selection and order.</summary>
    public class SettingsTabControlTests
    {
        sealed class Page : mjbn.LjbE.zngW
        {
            /// <summary>
            /// Each flag drives one override, so a test can set per page whether it is needed and
            /// whether it may be left.
            /// </summary>
            public bool Needed = true, MayLeave = true;
            public int SelectedCount;
            public override bool HandlerIsTabNeeded() => Needed;
            public override void HandlerPageSelected() => SelectedCount++;
            public override bool cnhj() => MayLeave;
        }

        [Fact]
        public void Pages_NotNeededAreLeftOut_SelectionRunsTheHandlerOnce_DisabledOrVetoedPagesKeepTheSelection()
        {
            using (var tabs = new mjbn.LjbE())
            {
                Page a = new Page(), b = new Page(), c = new Page { Needed = false }, d = new Page();
                foreach (Page p in new[] { a, b, c, d })
                    tabs.XjbT(p);
                // c reported that it was not needed, so it is left out while the order of the
                // others is kept.
                Assert.Equal(new mjbn.LjbE.zngW[] { a, b, d }, new List<mjbn.LjbE.zngW>(tabs.qjbQ));

                tabs.SelectPage(a);
                // Selecting the page that is already selected does not run its handler again.
                tabs.SelectPage(a);
                Assert.Equal(1, a.SelectedCount);
                Assert.True(a.FngA);

                // A disabled page is not selected; a page that refuses to be left keeps the selection.
                d.nngN = false;
                tabs.SelectPage(d);
                a.MayLeave = false;
                tabs.SelectPage(b);
                // a stays selected, and neither b nor d saw a selection, since d was disabled and
                // a refused to be left.
                Assert.Same(a, tabs.qjbo);
                Assert.Equal(0, b.SelectedCount + d.SelectedCount);

                // a at index 0 and d at index 2 exchange places.
                tabs.SwapPageLocations(a, d);
                Assert.Equal(2, tabs.GetPageIndex(a));
                Assert.Equal(0, tabs.GetPageIndex(d));
            }
        }

        [Fact]
        public void RemovingTheSelectedFirstPage_SelectsTheNextEnabledPage()
        {
            using (var tabs = new mjbn.LjbE())
            {
                Page a = new Page(), b = new Page();
                tabs.XjbT(a);
                tabs.XjbT(b);
                tabs.SelectPage(a);

                // Removing the selected first page moves the selection to b, which becomes
                // selected and current.
                tabs.RemovePage(a);

                Assert.True(b.FngA);
                Assert.Same(b, tabs.qjbo);
            }
        }
    }
}
