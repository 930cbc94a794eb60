/*
 * Tests the small JSON object model: indexing a missing key returns a placeholder that joins its
 * parent only when a value is written through it, and arrays replace in-range indices, append
 * out-of-range ones and ignore removes outside their range.
 */
using hIYJ;
using mIY3;
using TinyJSONArray;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Data
{
    public class TinyJsonTests
    {
        [Fact]
        public void LazyEntries_AreAddedOnlyWhenWrittenThrough()
        {
            var root = new wIY7();
            // Chained indexing through missing keys builds nothing, so the count stays 0.
            var untouched = root["a"]["b"]["c"];
            Assert.Equal(0, root.Count);

            // Writing 5 through the two-level placeholder adds "a" with its "b" to the root at
            // once.
            root["a"]["b"].Vnuy(5);
            Assert.Equal(1, root.Count);
            Assert.Equal(5, root["a"]["b"].XnuZ());
            Assert.Equal("{\"a\":{\"b\":5}}", root.ToString());

            // Reading a number through a missing entry writes 0 there.
            Assert.Equal(0, root["n"].XnuZ());
            Assert.Equal("{\"a\":{\"b\":5},\"n\":0}", root.lnu3(BFJSONWriterFormattingEnum.None));
        }

        [Fact]
        public void LazyArray_CollectsWhatIsAddedToIt()
        {
            var root = new wIY7();
            // pnup makes the placeholder an attached array, so later lookups return this same
            // instance.
            JSONArray list = root["list"].pnup();
            list.Add(new hIY5(true));
            list.Add(new hIY5("x\"y"));
            Assert.True(root["list"][0].Knu1());
            Assert.Equal("\"x\\\"y\"", root["list"][1].ToString());
            Assert.Same(list, root["list"]);
            Assert.Equal(2, root["list"].Count);
        }

        [Fact]
        public void Array_ReplacesInRange_AppendsOtherwise_AndIgnoresBadRemoves()
        {
            var array = new JSONArray();
            array[0] = new hIY5(1);
            // Indices -3 and 7 both lie outside the array, so each appends, giving [1,2,3];
            // writing index 1 then replaces 2 with 9.
            array[-3] = new hIY5(2);
            array[7] = new hIY5(3);
            array[1] = new hIY5(9);
            Assert.Equal(3, array.Count);
            Assert.Equal(1, array[0].XnuZ());
            Assert.Equal(9, array[1].XnuZ());
            Assert.Equal(3, array[2].XnuZ());

            // 5 and -1 are out of range and change nothing; removing index 0 later shifts 9 to the
            // front.
            array.Remove(5);
            array.Remove(-1);
            Assert.Equal(3, array.Count);
            array.Remove(0);
            Assert.Equal(9, array[0].XnuZ());

            // Out of range reads give a placeholder that appends when written through.
            array[10]["k"].bnuw(true);
            // After the removal the array held two items, so the appended object lands at index 2.
            Assert.Equal(3, array.Count);
            Assert.True(array[2]["k"].Knu1());
        }
    }
}
