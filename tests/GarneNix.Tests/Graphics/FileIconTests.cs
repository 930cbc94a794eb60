using ElvoRio;
using QIES;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    public class FileIconTests
    {
        // RIEU.FileAndWindowIcons: the file icon lookup never throws; a file that isn't there gives an empty
        // wrapper, and the exception's details come back in debugInfo.
        [Fact]
        public void MissingFile_GivesEmptyIcon_AndTheExceptionInDebugInfo()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no-such-dir-" + System.Guid.NewGuid().ToString("N"), "app.exe");

            var icon = RIEU.GetIconFromFileAsBitmapNullable(null, path, 32, "", BFPublicEnums.WindowsColourThemeEnum.Light, false, "test", out string debugInfo);

            Assert.NotNull(icon);
            Assert.True(icon.IsEmpty());
            Assert.Contains("FileNotFoundException", debugInfo);
        }
    }
}
