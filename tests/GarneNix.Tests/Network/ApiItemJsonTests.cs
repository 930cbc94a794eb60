/*
 * Round-trips API item fields through the JSON writer and the BFJsonNode reader. One test writes
 * an object inside an "items" array holding a Guid, UTC ticks and a byte array, then reads each
 * value back. Another feeds malformed or missing values and expects empty results. A third maps
 * numeric item-type and license codes to enum members, with unknown codes giving NULL.
 */
using System;
using ElvoRio;
using Newtonsoft.Json.Linq;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Network
{
    public class ApiItemJsonTests
    {
        [Fact]
        public void SyncItem_WrittenAsTheRequestWritesIt_ReadsBackIdBytesAndUtcTime()
        {
            Guid id = Guid.NewGuid();
            DateTime modified = new DateTime(2024, 3, 5, 10, 20, 30, DateTimeKind.Utc);
            iI6N.iI6R result;
            // The writer hands back its result through the out parameter at construction; the JSON
            // is read from it only after the writer and its nested scopes have been disposed.
            using (vI6c.BI6n writer = new vI6c.BI6n(out result, BFJSONWriterFormattingEnum.Minified, true))
            {
                using (writer.StartPropertyArrayNeedDispose("items"))
                {
                    using (writer.StartObjectNeedDispose())
                    {
                        writer.nnDc("itemId", id);
                        writer.onDT("lastModifiedUTCTicks", modified.Ticks);
                        writer.tnDn("dataBytes", new byte[] { 0, 1, 254, 255 });
                    }
                }
            }

            // Vnz steps into the "items" property, and Children[0] is the single object written
            // above.
            BFJsonNode item = new BFJsonNode(JToken.Parse(result.BFGetJSON())).Vnz("items").Children[0];
            Assert.Equal(id, item.ReadValueGuid("itemId"));
            Assert.Equal(modified, item.ReadValueDateTimeFromLong("lastModifiedUTCTicks"));
            // Kind is checked separately because DateTime equality ignores Kind, so the previous
            // assertion would also pass for a Local or Unspecified value.
            Assert.Equal(DateTimeKind.Utc, item.ReadValueDateTimeFromLong("lastModifiedUTCTicks").Kind);
            Assert.Equal(new byte[] { 0, 1, 254, 255 }, item.ReadValueByteArray("dataBytes"));
        }

        [Fact]
        public void MissingOrBadValues_ReadAsEmpty()
        {
            BFJsonNode node = new BFJsonNode(JToken.Parse("{\"dataBytes\":\"not base64!\",\"ticks\":-5,\"ids\":[\"x\",\"" + Guid.Empty + "\"]}"));
            // Text that is not valid base64 reads as an empty array, the same as an absent
            // property.
            Assert.Empty(node.ReadValueByteArray("dataBytes"));
            Assert.Empty(node.ReadValueByteArray("missing"));
            // Negative ticks read as DateTime.MinValue rather than throwing, as does an absent
            // property.
            Assert.Equal(DateTime.MinValue, node.ReadValueDateTimeFromLong("ticks"));
            Assert.Equal(DateTime.MinValue, node.ReadValueDateTimeFromLong("missing"));
            // Both the unparseable "x" and the empty Guid string come back as Guid.Empty.
            Assert.All(node.Vnz("ids").Children, child => Assert.Equal(Guid.Empty, child.ValueAsGuid));
        }

        [Fact]
        public void ItemKindAndEdition_UnknownNumbersAreNull()
        {
            // Code 1 maps to VoiceBot_Profile and 99 to NULL; for licenses, 2 maps to ProTrial and
            // -1 to NULL.
            Assert.Equal(BFAPIItemTypeIDEnum.VoiceBot_Profile, G9H.L9r.U9L(1));
            Assert.Equal(BFAPIItemTypeIDEnum.NULL, G9H.L9r.U9L(99));
            Assert.Equal(BFLicenseProEnum.ProTrial, G9H.L9r.M9Q(2));
            Assert.Equal(BFLicenseProEnum.NULL, G9H.L9r.M9Q(-1));
        }
    }
}
