/*
 * Checks the Edid parser against a hand-built 128-byte base block. Block fills the header, vendor,
 * product, serial, date, version, display parameters, established and standard timings, and four
 * 18-byte descriptors. It then sets the last byte so that all 128 bytes sum to a multiple of 256.
 * The tests read the fields back, check equality and hashing, and check how the version decides
 * the aspect of a standard timing. They also expect a short block, a broken header, a wrong
 * checksum or minor version 0 to throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarneNix.Display;
using Xunit;

namespace GarneNix.Tests.Windows
{
    public class EdidTests
    {
        /// <summary>A 1.4 base block of a 27" digital monitor, with a valid checksum.</summary>
        private static byte[] Block(byte minorVersion = 4, byte standardTimingAspectByte = 0xC0)
        {
            var b = new byte[128];
            new byte[] { 0, 255, 255, 255, 255, 255, 255, 0 }.CopyTo(b, 0);
            b[8] = 0x10; b[9] = 0xAC;                               // "DEL"
            b[10] = 0xC2; b[11] = 0xA0;                             // product 0xA0C2
            BitConverter.GetBytes(0x12345678u).CopyTo(b, 12);       // serial
            b[16] = 10; b[17] = 30;                                 // week 10 of 2020
            b[18] = 1; b[19] = minorVersion;
            b[20] = 0xA5;                                           // digital input
            b[21] = 53; b[22] = 30;                                 // 53 x 30 cm
            // EDID stores gamma as gamma × 100 − 100, so 120 stands for 2.2.
            b[23] = 120;                                            // gamma 2.2
            b[24] = 0x2A;                                           // active-off, RGB 4:4:4 + YCrCb 4:4:4, preferred timing
            b[35] = 0x21; b[36] = 0x08;                             // 640x480@60, 800x600@60, 1024x768@60
            b[38] = 0x81; b[39] = standardTimingAspectByte;         // 1280 wide, 60 Hz
            for (int i = 40; i < 54; i++) b[i] = 0x01;              // unused standard timings
            // Bytes 54–55 are the little-endian pixel clock 0x3A02, which is 14850 in units of 10
            // kHz and gives 148500 kHz. Width is 0x80 plus the upper nibble 7 of byte 58, giving
            // 0x780 = 1920. Height is 0x38 plus the upper nibble 4 of byte 61, giving 0x438 =
            // 1080.
            new byte[] { 0x02, 0x3A, 0x80, 0x18, 0x71, 0x38, 0x2D, 0x40 }.CopyTo(b, 54); // 1920x1080, 148.5 MHz
            Text(b, 72, 0xFC, "DELL U2720Q");
            b[90 + 3] = 0x10;                                       // dummy descriptor
            Text(b, 108, 0xFF, "ABC123");
            // If the first 127 bytes sum to S, this byte is 256 − S % 256, which brings the total
            // to a multiple of 256. When S % 256 is 0 the result is 256, and the byte cast turns
            // it into 0.
            b[127] = (byte)(256 - b.Take(127).Sum(x => x) % 256);
            return b;
        }

        /// <summary>
        /// Writes a text descriptor: the tag goes in its fourth byte, and the 13 text bytes are
        /// filled with spaces before the text and a newline are copied in. Text longer than 12
        /// characters would spill into the next descriptor.
        /// </summary>
        private static void Text(byte[] b, int offset, byte tag, string text)
        {
            b[offset + 3] = tag;
            for (int i = 5; i < 18; i++) b[offset + i] = 0x20;
            Encoding.ASCII.GetBytes(text + "\n").CopyTo(b, offset + 5);
        }

        [Fact]
        public void EdidBytes_AreReadIntoTheirFields()
        {
            var edid = new Edid(Block());

            Assert.Equal("DEL", edid.GetManufacturerId());
            Assert.Equal(0xA0C2u, edid.GetProductCode());
            Assert.Equal(0x12345678u, edid.SerialNumber);
            Assert.Equal(10u, edid.ManufactureWeek);
            Assert.Equal(2020u, edid.ManufactureYear);
            Assert.Equal(new Version(1, 4), edid.GetVersion());
            Assert.Equal(0u, edid.GetExtensionCount());
            Assert.Empty(edid.GetExtensions());

            var details = edid.GetDetails();
            Assert.True(details.IsDigital());
            Assert.Equal(PEhf.eEhN.RGB444YCrCb444, details.GetDigitalDisplayType());
            Assert.Throws<Exception>(() => details.GetAnalogDisplayType());
            Assert.Equal(53u, details.GetHorizontalSize());
            Assert.Equal(30u, details.GetVerticalSize());
            // The diagonal is √(53² + 30²) ≈ 60.9 cm, about 23.98 inches; the test expects 24.0.
            Assert.Equal(24.0, details.GetDiagonalInches());
            Assert.Equal(2.2, details.GetGamma(), 6);
            Assert.True(details.IsActiveOffSupported());
            Assert.False(details.IsStandbySupported());
            Assert.True(details.IsNativeFormatPreferred());

            var timings = edid.GetTimings().Select(t => $"{t.Width}x{t.Height}@{t.RefreshRate}").ToList();
            // The order is asserted exactly: three established timings, then the standard timing.
            // That timing is (0x81 + 31) × 8 = 1280 wide, and aspect bits 11 (16:9) give 720 high.
            Assert.Equal(new[] { "800x600@60", "640x480@60", "1024x768@60", "1280x720@60" }, timings);

            var descriptors = edid.GetDescriptors().ToList();
            // The descriptor with tag 0x10 is a dummy, so four descriptors yield three.
            Assert.Equal(3, descriptors.Count);
            Assert.True(descriptors[0].IsDetailedTiming);
            Assert.Equal(1920u, descriptors[0].Width);
            Assert.Equal(1080u, descriptors[0].Height);
            Assert.Equal(148500u, descriptors[0].PixelClockKHz);
            Assert.Equal("DELL U2720Q", descriptors[1].Text);
            Assert.Equal("ABC123", descriptors[2].Text);

            Assert.Equal(edid, new Edid(Block()));
            // Block(3) differs only in the minor version byte and the checksum, so equality must
            // depend on the bytes.
            Assert.NotEqual(edid, new Edid(Block(3)));
        }

        [Fact]
        public void EqualBlocks_AreFoundInAHashSet()
        {
            // Equal blocks must also give equal hash codes, or the set would miss the match.
            Assert.Contains(new Edid(Block()), new HashSet<Edid> { new Edid(Block()) });
        }

        [Fact]
        public void StandardTimingAspectZero_IsSquareBeforeVersion13_And16By10From13()
        {
            // With aspect bits 00, a width of 1280 gives 1280 high (1:1) under version 1.2 and 800
            // high (16:10) under version 1.4.
            var old = new Edid(Block(2, 0x00)).GetTimings().Last();
            Assert.Equal(1280u, old.Height);
            var current = new Edid(Block(4, 0x00)).GetTimings().Last();
            Assert.Equal(800u, current.Height);
        }

        [Fact]
        public void BadBlocks_AreRefused()
        {
            // 127 bytes is one byte short of a base block.
            Assert.Throws<Exception>(() => new Edid(new byte[127]));

            var header = Block();
            // Byte 1 should be 255, so the header no longer matches.
            header[1] = 0;
            Assert.Throws<Exception>(() => new Edid(header));

            var checksum = Block();
            // Adding one makes the sum 1 modulo 256.
            checksum[127]++;
            Assert.Throws<Exception>(() => new Edid(checksum));

            // Minor version 0 makes the version 1.0.
            Assert.Throws<Exception>(() => new Edid(Block(0)));
        }
    }
}
