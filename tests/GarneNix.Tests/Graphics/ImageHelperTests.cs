using System;
using System.IO;
using ObjectConversion;
using PathChecks;
using Xunit;

namespace GarneNix.Tests.Graphics
{
    public class ImageHelperTests
    {
        [Fact]
        public void ValidatePath_ThrowsOnEmptyOrMissing_PassesOnExistingFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                file.ValidatePathTHROWS(true);
                Assert.Throws<ArgumentException>(() => "  ".ValidatePathTHROWS(false));
                Assert.Throws<FileNotFoundException>(() => (file + ".missing").ValidatePathTHROWS(true));
                (file + ".missing").ValidatePathTHROWS(false);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ToIntPtr_TakesBoxedHandlesAndNumbers_RefusesOthers()
        {
            Assert.Equal(new IntPtr(42), ((object)new IntPtr(42)).ToIntPtr());
            Assert.Equal(new IntPtr(7), ((object)7L).ToIntPtr());
            Assert.Equal(IntPtr.Zero, ((object)null).ToIntPtr());
            Assert.Throws<InvalidCastException>(() => ((object)"x").ToIntPtr());
        }
    }
}
