using System;
using Xunit;
using YFi;

namespace GarneNix.Tests.Windows
{
    public class ProcessAffinityTests
    {
        [Fact]
        public void Affinity_WhereTheProcessCannotBeRead_IsReportedAsTextAndNotAllCores()
        {
            // No Windows here: opening the process fails, and the failure comes back as text.
            string text = OF3.GetCPUAffinity(aIRq.lIRa.GetProcessIdCurrent(), "test", out bool allCores);
            Assert.False(allCores);
            Assert.False(string.IsNullOrEmpty(text));
            OF3.SetCPUAffinity_AllCPUs("test");
        }
    }
}
