/*
 * Checks the text extension methods of BFAPIAppIDEnum. A description without parentheses gives the
 * whole text as both short name and detail, and ids outside the enum throw. For every id whose
 * description has the form "name (detail)", the short name must be the part before " (" and the
 * detail the trimmed part inside.
 */
using System;
using GarneNix3;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Windows
{
    public class AppIdTextTests
    {
        [Fact]
        public void AppIdText_WithoutParentheses_IsWhole_AndUnknownIdsThrow()
        {
            Assert.Equal("Unknown", default(BFAPIAppIDEnum).GetDescription());
            Assert.Equal("Test", BFAPIAppIDEnum.Test.GetShortName());
            Assert.Equal("Test", BFAPIAppIDEnum.Test.GetDetailText());
            Assert.Throws<Exception>(() => ((BFAPIAppIDEnum)987654).GetDescription());
            Assert.Throws<Exception>(() => ((BFAPIAppIDEnum)987654).GetShortName());
        }

        [Fact]
        public void AppIdText_ShortNameStopsBeforeTheParenthesis_DetailIsInside()
        {
            int checkedIds = 0;
            foreach (BFAPIAppIDEnum id in Enum.GetValues(typeof(BFAPIAppIDEnum)))
            {
                string description;
                try { description = id.GetDescription(); } catch (Exception) { continue; }
                // Example: for "Abc (def)", open is 3, the short name is "Abc" and Substring(5) is
                // "def)", which trims to "def". When open is 0, the description starts with " ("
                // and would give an empty name, so the check skips it.
                int open = description?.IndexOf(" (", StringComparison.Ordinal) ?? -1;
                if (open <= 0 || !description.EndsWith(")", StringComparison.Ordinal)) continue;
                Assert.Equal(description.Substring(0, open), id.GetShortName());
                Assert.Equal(description.Substring(open + 2).TrimEnd(')').Trim(), id.GetDetailText());
                checkedIds++;
            }
            // Ids that throw or have no parenthesised form are skipped, so this makes sure the
            // loop checked at least one id.
            Assert.True(checkedIds > 0);
        }
    }
}
