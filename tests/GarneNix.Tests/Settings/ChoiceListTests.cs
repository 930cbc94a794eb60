/*
 * Tests two list helpers. gjQf is a value-and-text list whose lookup and selection calls take a
 * flag for matching case-insensitively. The process list returned by GQV must include this process
 * exactly once by its id.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace GarneNix.Tests.Settings
{
    public class ChoiceListTests
    {
        [Fact]
        public void TextValueList_MatchesValuesByTheAskedCaseRule_AndReportsNoValueWithoutASelection()
        {
            using (var list = new JjQs.gjQf())
            {
                list.AddItem("en-US", "English");
                list.AddItem("de-DE", "Deutsch");
                Assert.Null(list.SelectedValue);

                // With the flag false, "EN-us" does not match "en-US"; with true it does.
                Assert.Null(list.GetItemByValue("EN-us", false));
                Assert.Equal("English", list.GetItemByValue("EN-us", true).Text);

                list.SelectItemByValue("DE-de", true);
                Assert.Equal("de-DE", list.SelectedValue);
                // Selecting a value that is absent clears the selection rather than keeping de-DE.
                list.SelectItemByValue("fr-FR", true);
                Assert.Null(list.SelectedValue);

                list.SelectFirstItem();
                Assert.Equal("en-US", list.SelectedValue);
                list.ClearItems();
                // SelectFirstItem on an emptied list selects nothing, leaving ajLb at 0 and no
                // selected value.
                list.SelectFirstItem();
                Assert.Equal(0, list.ajLb);
                Assert.Null(list.SelectedValue);
            }
        }

        [Fact]
        public void ProcessList_HoldsThisProcessByItsId()
        {
            uint id = (uint)Process.GetCurrentProcess().Id;
            var processes = aIRq.lIRa.bIN6.GQV();
            Assert.NotNull(processes);
            Assert.Contains(processes, p => p.zINf == id);
            // Comparing the count with the number of distinct ids shows that no process id appears
            // twice.
            Assert.Equal(processes.Count, processes.Select(p => p.zINf).Distinct().Count());
        }
    }
}
