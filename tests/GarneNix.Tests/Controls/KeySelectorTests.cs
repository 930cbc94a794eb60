using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The lock-key picker (ElvoRio.Controls.KeySelector): Setup reads "|"-separated key names
    // ignoring case, skips unknown ones and only ever sets flags; Reset clears them.
    public class KeySelectorTests
    {
        [Fact]
        public void SetupReadsKnownKeys_ResetClearsThem()
        {
            using (var keys = new ElvoRio.Controls.KeySelector())
            {
                keys.Setup("CAPSLOCK| insert |F13");
                Assert.True(keys.CapsLockSelected);
                Assert.True(keys.InsertSelected);
                Assert.False(keys.NumLockSelected);
                Assert.False(keys.ScrollLockSelected);

                // A second Setup adds to the choice; it does not replace it.
                keys.Setup("numlock");
                Assert.True(keys.CapsLockSelected && keys.NumLockSelected);

                keys.Reset();
                Assert.False(keys.CapsLockSelected || keys.InsertSelected || keys.NumLockSelected || keys.ScrollLockSelected);

                // Each of the four keys is drawn as an image the size of its box.
                var boxes = keys.Controls.OfType<PictureBox>().ToList();
                Assert.Equal(4, boxes.Count);
                Assert.All(boxes, b => Assert.Equal(b.Size, b.Image.Size));
            }
        }
    }
}
