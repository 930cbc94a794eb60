/*
 * Checks the archive helpers: zip archives built from named in-memory files and read back from
 * bytes or Base64, a written file's refusal to leave its target folder, and the obsolete gzip
 * helpers. Each zip case feeds one helper's output into its counterpart, so a pass shows that both
 * sides agree on names and contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ArchiveTools;
using ArchiveFiles;
using TortaVikMain.CryptographyTortaVik;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class ArchiveTests
    {
        [Fact]
        public void Zip_RoundTrip_KeepsNamesAndContents_AndTrimsLeadingSeparators()
        {
            // The first name starts with a slash, a space and a backslash, which must all be gone
            // after the round trip; the second file has null contents.
            var files = new List<ByteArrayFile>
            {
                new ByteArrayFile("/ \\list.sfv", Encoding.ASCII.GetBytes("a.bin 1234ABCD")),
                new ByteArrayFile("sub/empty.txt", null),
            };
            Assert.True(ZipArchiveHelper.CreateZipArchive(files, out byte[] zip));
            Assert.True(ZipArchiveHelper.ExtractZipArchiveFromBytes(zip, out List<ByteArrayFile> back));
            Assert.Equal(2, back.Count);
            Assert.Equal("list.sfv", back[0].Filename);
            Assert.Equal("a.bin 1234ABCD", Encoding.ASCII.GetString(back[0].FileContents));
            // A file added with null contents comes back as a file without contents, not as a
            // failure.
            Assert.False(back[1].HasContents());

            string base64 = ZipArchiveHelper.CreateZipArchiveBase64("one.txt", new byte[] { 1, 2, 3 });
            Assert.True(ZipArchiveHelper.ExtractZipArchiveFromBase64String(base64, out back));
            Assert.Equal(new byte[] { 1, 2, 3 }, back[0].FileContents);
        }

        [Fact]
        public void Zip_BadInput_GivesFalseAndAnEmptyList()
        {
            // Both failures still hand back an empty list rather than null, so the result can be
            // enumerated without a null check.
            Assert.False(ZipArchiveHelper.ExtractZipArchiveFromBase64String("not base64 ***", out List<ByteArrayFile> files));
            Assert.Empty(files);
            Assert.False(ZipArchiveHelper.ExtractZipArchiveFromBytes(new byte[] { 1, 2, 3, 4 }, out files));
            Assert.Empty(files);
        }

        [Fact]
        public void WriteToFile_RefusesANameThatClimbsOutOfTheFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "data-zip-" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(folder);
                Assert.True(new ByteArrayFile("a/b.txt", new byte[] { 7 }).WriteToFile(folder));
                Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Path.Combine(folder, "a", "b.txt")));
                // This name resolves to the parent of the folder, so the write is refused; the
                // next check confirms that nothing landed there.
                Assert.False(new ByteArrayFile("x/../../escaped.txt", new byte[] { 1 }).WriteToFile(folder));
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(folder), "escaped.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

#pragma warning disable CS0618
        [Fact]
        public void GZip_RoundTrip_AndEmptyOrBrokenInputGivesNull()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('x', 5000) + "end");
            byte[] packed = Compression.CompressDONOTUSE(data);
            Assert.True(packed.Length < data.Length);
            // A gzip stream starts with the magic bytes 1F 8B.
            Assert.Equal(new byte[] { 0x1F, 0x8B }, new[] { packed[0], packed[1] });
            Assert.Equal(data, Compression.DecompressDONOTUSE(packed));
            Assert.Equal(data, Compression.DecompressFromBase64DONOTUSE(Compression.CompressAsBase64DONOTUSE(data)));
            // Empty input to compress, bytes that are not gzip and an empty Base64 string all give
            // null instead of throwing.
            Assert.Null(Compression.CompressDONOTUSE(new byte[0]));
            Assert.Null(Compression.DecompressDONOTUSE(new byte[] { 1, 2, 3 }));
            Assert.Null(Compression.DecompressFromBase64DONOTUSE(""));
        }
#pragma warning restore CS0618
    }
}
