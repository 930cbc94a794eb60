/*
 * Checks that JsonUtil.MergeTHROWS folds later nodes into the first container, and that
 * XmlToJsonTHROWS throws on malformed XML.
 */
using System;
using ElvoRio;
using GarneNix.BattleFrontierUtil4;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class JsonUtilTests
    {
        private static BFJsonNode Node(string json) => new BFJsonNode(JToken.Parse(json));

        [Fact]
        public void Merge_LaterNodesWin_ArraysUnite_AndTheFirstContainerIsTheResult()
        {
            BFJsonNode first = Node("{\"name\":\"a\",\"size\":1,\"tags\":[\"x\",\"y\"],\"keep\":true}");
            // "size" is overwritten, "tags" gains only "z", an explicit null replaces true, and
            // "extra" is added.
            BFJsonNode merged = JsonUtil.MergeTHROWS(first, Node("{\"size\":2,\"tags\":[\"y\",\"z\"],\"keep\":null}"), Node("{\"extra\":\"e\"}"));

            Assert.Equal("a", merged.ReadValueString("name"));
            Assert.Equal(2, merged.ReadValueInt("size", 0));
            Assert.Equal("e", merged.ReadValueString("extra"));
            Assert.Equal(new[] { "x", "y", "z" }, ((JArray)merged.JTokenDONOTUSE["tags"]).ToObject<string[]>());
            Assert.Equal(JTokenType.Null, merged.JTokenDONOTUSE["keep"].Type);
            // The first node's token is changed in place and returned, not copied.
            Assert.Same(first.JTokenDONOTUSE, merged.JTokenDONOTUSE);
        }

        [Fact]
        public void Merge_OneNodeIsReturnedAsIs_AndAValueNodeIsRefused()
        {
            BFJsonNode only = Node("{\"a\":1}");
            // With a single node nothing is merged, so the same object comes back.
            Assert.Same(only, JsonUtil.MergeTHROWS(only));
            // A value node is refused whether it comes first or later.
            Assert.Throws<Exception>(() => JsonUtil.MergeTHROWS(Node("5"), Node("{\"a\":1}")));
            Assert.Throws<Exception>(() => JsonUtil.MergeTHROWS(Node("{\"a\":1}"), Node("\"text\"")));
        }

        [Fact]
        public void XmlToJson_BadXmlThrows()
        {
            Assert.Throws<qsp.Vsw>(() => JsonUtil.XmlToJsonTHROWS("  <a><b></a>  "));
        }
    }
}
