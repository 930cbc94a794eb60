using DIWe;
using Xunit;
using static ElvoRio.BFNativeEnums;

namespace GarneNix.Tests.Controls
{
    // The hot-key box (FjDY.GjDc) stores a combination as "CTRL + ALT + <key>" and reads the key
    // part back through DIWe.HIWp; these are the rules of that key text.
    public class HotKeyTextTests
    {
        [Fact]
        public void StoredKeyNumber_ParsesToItsKey_AndIsWrittenBackTheSame()
        {
            HIWp key = new HIWp(" 116 ");

            Assert.Equal(VirtualKeysEnum.VK_F5, key.VIWV);
            Assert.False(key.jIWt);
            Assert.Equal("116", key.EIWa());
            Assert.Equal(key.VIWV, new HIWp(key.EIWa()).VIWV);
        }

        [Theory]
        [InlineData("F5")]
        [InlineData("")]
        [InlineData(null)]
        [InlineData("-5")]
        public void TextThatIsNoKeyNumber_GivesNoKey_ShownAsEmpty(string text)
        {
            HIWp key = new HIWp(text);

            Assert.Equal((VirtualKeysEnum)0, key.VIWV);
            Assert.Equal("", key.EIWa());
        }
    }
}
