using GarneNix.Arrays;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // Byte arrays in log text go through Wma.tme.hks: decimal values joined by ", ".
    public class ByteListTextTests
    {
        [Fact]
        public void Bytes_AreWrittenInDecimal_JoinedByCommaSpace()
        {
            Assert.Equal("1, 200, 0", new byte[] { 1, 200, 0 }.ToStringBF());
        }

        [Fact]
        public void NullAndEmpty_BothGiveEmptyText()
        {
            Assert.Equal("", ((byte[])null).ToStringBF());
            Assert.Equal("", new byte[0].ToStringBF());
        }
    }
}
