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
            }
        }
    }
}
