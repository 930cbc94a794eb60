/*
 * Checks that HanderBase's address check refuses an empty string.
 */
using HanderTools;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class HanderBaseTests
    {
        [Fact]
        public void CheckEmailAddress_RefusesAnEmptyAddress()
        {
            Assert.False(HanderBase.CheckEmailAddress(""));
        }
    }
}
