/*
 * Tests PacketCompression on JSON packets made by JsonOfSize. Compress sends a payload of about
 * 9000 bytes plain and one of about 20000 as ZIP, reporting the mode it used and both sizes.
 * CompressWithModes limits the choice, here to GZIP. Decompress and DecompressWithMode turn the
 * bytes back into text and a parsed node, trimming plain text first. Empty packets, empty data, a
 * combined mode and bytes that are not a valid archive are each refused.
 */
using System;
using System.Text;
using ElvoRio;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Network
{
    public class PacketCompressionTests
    {
        /// <summary>
        /// A minimal IBFPacket whose JSON is exactly the string it was built with.
        /// </summary>
        private sealed class Packet : IBFPacket
        {
            private readonly string json;
            public Packet(string json) { this.json = json; }
            public string BFGetJSON() => this.json;
        }

        /// <summary>
        /// Appends item objects until the text reaches minimumBytes characters, then closes the
        /// array, so the result is valid JSON a little longer than asked. The check counts
        /// characters, not bytes, and each item's é takes two bytes in UTF-8.
        /// </summary>
        private static string JsonOfSize(int minimumBytes)
        {
            var builder = new StringBuilder("{\"items\":[");
            int i = 0;
            while (builder.Length < minimumBytes)
            {
                if (i > 0) builder.Append(',');
                builder.Append("{\"id\":").Append(i).Append(",\"name\":\"item ").Append(i).Append(" \u00e9\"}");
                i++;
            }
            return builder.Append("]}").ToString();
        }

        [Fact]
        public void LargePacket_GoesOutAsZip_AndComesBackAsTheSameJson()
        {
            string json = JsonOfSize(20000);

            byte[] sent = PacketCompression.Compress(new Packet(json), out BFAPICompressionModesEnum used, out int originalSize, out int compressedSize);
            BFJsonNode node = PacketCompression.Decompress(sent, used, out string text);

            Assert.Equal(BFAPICompressionModesEnum.ZIP, used);
            // originalSize is the UTF-8 byte count, which is larger than json.Length because of
            // the two-byte é in every item.
            Assert.Equal(Encoding.UTF8.GetByteCount(json), originalSize);
            // compressedSize equals the length of the returned array, and the repetitive JSON must
            // come out smaller than it went in.
            Assert.Equal(sent.Length, compressedSize);
            Assert.True(compressedSize < originalSize);
            Assert.Equal(json, text);
            // The parsed node prints back as exactly the original text.
            Assert.Equal(json, node.ToString());
        }

        [Fact]
        public void GzipOnlyRequest_RoundTripsThroughGzip()
        {
            string json = JsonOfSize(12000);

            // The discards drop the two sizes, which this test does not check.
            byte[] sent = PacketCompression.CompressWithModes(BFAPICompressionModesEnum.GZIP, new Packet(json), out BFAPICompressionModesEnum used, out _, out _);
            PacketCompression.DecompressWithMode(sent, used, out string text);

            Assert.Equal(BFAPICompressionModesEnum.GZIP, used);
            // 0x1f is the first byte of every gzip stream, so the bytes really are gzip and not
            // ZIP or plain text.
            Assert.Equal(0x1f, sent[0]);
            Assert.Equal(json, text);
        }

        [Fact]
        public void PayloadBelow10000Bytes_IsSentPlain_AndPlainIsTrimmedAndParsed()
        {
            string json = JsonOfSize(9000);

            byte[] sent = PacketCompression.Compress(new Packet(json), out BFAPICompressionModesEnum used, out int originalSize, out int compressedSize);

            Assert.Equal(BFAPICompressionModesEnum.None, used);
            // When nothing is compressed, both sizes are equal and the sent bytes are the UTF-8
            // JSON itself.
            Assert.Equal(originalSize, compressedSize);
            Assert.Equal(json, Encoding.UTF8.GetString(sent));

            // Leading spaces and a trailing CR LF are trimmed from plain text before it is parsed.
            BFJsonNode node = PacketCompression.Decompress(Encoding.UTF8.GetBytes("  {\"a\":1}\r\n"), BFAPICompressionModesEnum.None, out string text);
            Assert.Equal("{\"a\":1}", text);
            Assert.Equal(1, node.ReadValueInt("a", 0));
        }

        [Fact]
        public void Refusals_EmptyPacketEmptyDataUnknownModeAndBrokenZip()
        {
            Assert.ThrowsAny<Exception>(() => PacketCompression.Compress(new Packet(""), out _, out _, out _));
            Assert.ThrowsAny<Exception>(() => PacketCompression.Decompress(new byte[0], BFAPICompressionModesEnum.None, out _));
            byte[] plain = Encoding.UTF8.GetBytes("{}");
            // GZIP and ZIP combined is not a single mode that Decompress can apply, so the call
            // throws.
            Assert.ThrowsAny<Exception>(() => PacketCompression.Decompress(plain, BFAPICompressionModesEnum.GZIP | BFAPICompressionModesEnum.ZIP, out _));
            Exception broken = Assert.ThrowsAny<Exception>(() => PacketCompression.Decompress(plain, BFAPICompressionModesEnum.ZIP, out _));
            // The failure message ends with the received bytes in base64, here those of "{}".
            Assert.EndsWith(Convert.ToBase64String(plain), broken.Message);
        }
    }
}
