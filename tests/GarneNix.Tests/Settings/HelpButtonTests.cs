using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Settings
{
    public class HelpButtonTests
    {
        [Fact]
        public void HelpLinks_WithoutSetupOrTag_FallBackToTheHomeLink()
        {
            using (var button = new global::Common.BFHelpButton_Controls())
            {
                // No tag, no delegate and no startup object to look one up: the getter's error
                // path gives the fixed home link, and the discussions link falls back to it.
                Assert.Equal(LinkTagID.calrorel_home_bfs, button.LinkOnlineHelp);
                Assert.Equal(LinkTagID.calrorel_home_bfs, button.LinkDiscussions);
            }
        }
    }
}
