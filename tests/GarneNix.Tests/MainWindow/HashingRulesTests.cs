/*
 * The first class checks the results of rIjc.XIjn: CRC32 of a string, CRC64 of a byte range
 * against the same bytes hashed alone, and UIjd and sIjX turning down strings of the wrong length
 * or null. The second class checks CRC.CsvToTable. ParseRow keeps a quoted separator inside its
 * field and trims the fields. ProcessCsvTHROWS takes a separator as its fourth argument and, with
 * a header count, leaves either an empty result or an exception.
 */
using System.Text;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.MainWindow
{
    public class HashingRulesTests
    {
        [Fact]
        public void Crc32OfText_IsTheStandardCrcOfItsUtf16Bytes()
        {
            // "a" is hashed as the UTF-16LE bytes 61 00; zlib.crc32(b"a\x00") = 0x3D3F4819.
            Assert.True(rIjc.XIjn.GetHashCRC32("a", out uint crc));
            Assert.Equal(0x3D3F4819u, crc);
            // No input bytes give a CRC32 of 0.
            Assert.True(rIjc.XIjn.GetHashCRC32("", out uint empty));
            Assert.Equal(0u, empty);
        }

        [Fact]
        public void Crc64OfARange_CoversLengthBytesFromTheStart()
        {
            byte[] data = Encoding.ASCII.GetBytes("xxhello-world");
            byte[] slice = Encoding.ASCII.GetBytes("hello");
            // Offset 2 with length 5 picks "hello" out of "xxhello-world", so both calls hash the
            // same five bytes.
            Assert.True(rIjc.XIjn.GetHashCRC64(data, 2, 5, out ulong ofRange));
            Assert.True(rIjc.XIjn.GetHashCRC64(slice, out ulong ofSlice));
            Assert.Equal(ofSlice, ofRange);
        }

        [Fact]
        public void Md5AndSha256Checks_RefuseWrongLengthsAndNull()
        {
            // 31 and 63 are one character short of 32 and 64.
            Assert.False(rIjc.XIjn.UIjd(new string('a', 31)));
            Assert.False(rIjc.XIjn.sIjX(new string('a', 63)));
            Assert.False(rIjc.XIjn.UIjd(null));
        }
    }
}

namespace GarneNix.Tests.MainWindow
{
    public class CsvToTableTests
    {
        [Fact]
        public void QuotedSeparatorsStayInTheField_AndFieldsAreTrimmed()
        {
            var row = CRC.CsvToTable.ParseRow(3, " a , \"b,c\" ,d");
            Assert.Equal(3, row.RowNo);
            Assert.Equal(new[] { "a", "b,c", "d" }, row.Fields);
            // With ';' as the separator, "x;y" splits into two fields; the 0 means no line is
            // taken as a header.
            Assert.Equal(new[] { "x", "y" }, CRC.CsvToTable.ProcessCsvTHROWS("x;y", 0, true, ';')[0].Fields);
        }

        [Fact]
        public void OnlyHeaderRows_ThrowWhenDataIsRequired()
        {
            // With 1 header line, the single line is used up and no data is left; true makes that
            // an exception, while false in the next line gives an empty result.
            Assert.Throws<System.Exception>(() => CRC.CsvToTable.ProcessCsvTHROWS("name,value", 1, true));
            Assert.Empty(CRC.CsvToTable.ProcessCsvTHROWS("name,value", 1, false));
        }
    }
}
