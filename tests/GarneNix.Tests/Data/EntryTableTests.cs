/*
 * Builds a tiny qualifier table by hand and checks that EntryTableFile reads it. Entries point at
 * typed string values, and sets and groups pick their members through one shared index array. A
 * non-zero final word in an entry record makes the parse fail.
 */
using System.IO;
using System.Text;
using EntryFiles;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class EntryTableTests
    {
        // Header (values, entries, sets, groups, indices, reserved), group records, set records,
        // entry records (value index, priority, offset, 0), value records (-, type, -, -, string
        // offset), the index array, then the UTF-16 string pool.
        private static byte[] Table(ushort entryTrailer = 0)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            foreach (ushort v in new ushort[] { 2, 2, 1, 1, 3, 0 }) w.Write(v);
            w.Write((ushort)2); w.Write((ushort)1);                  // group 0: index 2, one set
            w.Write((ushort)0); w.Write((ushort)2);                  // set 0: indices 0..1
            w.Write((ushort)0); w.Write((ushort)700); w.Write((ushort)2500); w.Write(entryTrailer);
            w.Write((ushort)1); w.Write((ushort)300); w.Write((ushort)0); w.Write((ushort)0);
            // String offsets count characters: "en-US" plus its terminator is 6 characters, so
            // "200" starts at 6.
            w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write(0u);   // Language, "en-US"
            w.Write((ushort)0); w.Write((ushort)2); w.Write((ushort)0); w.Write((ushort)0); w.Write(6u);   // Scale, "200"
            // Set 0 takes positions 0 and 1 of this array, which are entries 0 and 1; group 0
            // takes position 2, whose 0 names set 0.
            foreach (ushort v in new ushort[] { 0, 1, 0 }) w.Write(v);
            w.Write(Encoding.Unicode.GetBytes("en-US\0200\0"));
            w.Flush();
            return ms.ToArray();
        }

        [Fact]
        public void EntryTable_ReadsEntriesSetsAndGroupsThroughTheSharedIndexArray()
        {
            var file = new EntryTableFile();
            using (var reader = new BinaryReader(new MemoryStream(Table()), Encoding.ASCII))
            {
                Assert.True(file.Parse(reader));
            }

            Assert.Equal(2, file.GetEntries().Count);
            var first = file.GetEntries()[0];
            Assert.Equal(hENi.ResourceQualifierKind.Language, first.Type);
            Assert.Equal("en-US", first.Value);
            Assert.Equal(700, first.Priority);
            // The stored offset 2500 reads as 2.5, which is a division by 1000.
            Assert.Equal(2.5f, first.GetOffset());
            Assert.Equal(hENi.ResourceQualifierKind.Scale, file.GetEntries()[1].Type);
            Assert.Equal("200", file.GetEntries()[1].Value);

            var set = Assert.Single(file.GetSets());
            // This is the same instance, not an equal copy: the set holds references to the parsed
            // entries.
            Assert.Same(file.GetEntries()[1], set.GetEntries()[1]);
            var group = Assert.Single(file.GetGroups());
            Assert.Same(set, group.GetSets()[0]);
        }

        [Fact]
        public void EntryTable_RefusesANonZeroEntryTrailer()
        {
            using (var reader = new BinaryReader(new MemoryStream(Table(entryTrailer: 1))))
            {
                // Only the last word of the first entry record differs, so that word alone causes
                // the refusal.
                Assert.Throws<InvalidDataException>(() => new EntryTableFile().Parse(reader));
            }
        }
    }
}
