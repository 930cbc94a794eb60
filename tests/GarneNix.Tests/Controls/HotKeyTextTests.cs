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

namespace GarneNix.Tests.Controls
{
    using System.Linq;
    using ElvoRio;

    // The hot-key box itself: a stored combination is shown as its key's name in the box and its
    // modifiers pressed in on the modifier keys; Remove clears both.
    public class HotKeyBoxTests
    {
        [Fact]
        public void StoredCombination_ShowsItsKeyAndModifiers_RemoveClearsThem()
        {
            using (var box = new FjDY.GjDc())
            {
                box.Setup(null, BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum.ShowRequired, BFPublicEnums.BFHotKeyHelpersInputModeEnum.MouseOnly, BFPublicEnums.BFHotKeyHelpersCheckReservedModeEnum.AllowAnything, "CTRL + SHIFT + 1", "Hot key", "Remove");

                var text = box.Controls.OfType<oEd7.BFTextBox>().Single();
                var modifiers = box.Controls.OfType<kj0H.cj0r>().Single();
                // Key number 1 is the left mouse button, which has a fixed name.
                Assert.Equal(VALBEBEX.HotKeyHelpers.USQ(new DIWe.HIWp(VirtualKeysEnum.VK_LBUTTON, false)), text.Text);
                Assert.True(modifiers.DjAY);
                Assert.True(modifiers.gjAd);
                Assert.False(modifiers.RjA6);
                Assert.False(modifiers.jjAX);

                box.Controls.OfType<ujYt.djYV>().Single(b => b.Text == "Remove").PerformClick();
                Assert.Equal("", text.Text);
                Assert.False(modifiers.DjAY || modifiers.gjAd || modifiers.RjA6 || modifiers.jjAX);
            }
        }
    }
}
