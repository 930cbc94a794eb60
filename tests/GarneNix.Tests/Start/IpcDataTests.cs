using System.Text;
using Xunit;

namespace GarneNix.Tests.Start
{
    // The messages of the named pipe IPC (KI1.WIy) as they go over the pipe: JSON in UTF-16, written
    // by iIe.WIp.QI8 and read with iIe.WIp.DIq's options.
    public class IpcDataTests
    {
        [Fact]
        public void ReplyTuple_RoundTripsWithItsValues()
        {
            // The reply is a (success, value) tuple; its parts are fields and must not be lost.
            var bytes = iIe.WIp.QI8((true, "answer"));

            var (success, value) = System.Text.Json.JsonSerializer.Deserialize<(bool, string)>(Encoding.Unicode.GetString(bytes), iIe.WIp.DIq());

            Assert.True(success);
            Assert.Equal("answer", value);
        }

        [Fact]
        public void Request_RoundTripsWithItsSender()
        {
            var request = new BFClientToolsIpc.BFIpcData<int> { DebugInfoForLogging = "sender 1" };

            var back = System.Text.Json.JsonSerializer.Deserialize<BFClientToolsIpc.BFIpcData<int>>(Encoding.Unicode.GetString(iIe.WIp.QI8(request)), iIe.WIp.DIq());

            Assert.Equal("sender 1", back.DebugInfoForLogging);
            Assert.Equal(request.IpcMode, back.IpcMode);
        }
    }
}
