/*
 * Tests TreeFile parsing on a hand-built binary image: a header with title, name and version, a
 * table of entry records, a section linking groups to their children, and two name pools, one
 * UTF-16 and one ASCII. The tests check that names resolve from the pool each entry's flag picks,
 * that parents and child lists link up, that a wrong title length is refused, and that an empty
 * stream parses as an empty tree.
 */
using System.IO;
using System.Text;
using GarneNix.Trees;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class TreeFileTests
    {
        /// <summary>
        /// Each entry is 12 bytes: parent, name length, two zero fields, a flags byte where 0x10
        /// marks a group and 0x20 an ASCII name, then the name offset and an index.
        /// </summary>
        private static void Entry(BinaryWriter w, ushort parent, ushort nameLength, bool group, bool ascii, ushort nameOffset, ushort index)
        {
            w.Write(parent); w.Write(nameLength); w.Write((ushort)0); w.Write((byte)0);
            w.Write((byte)((group ? 0x10 : 0) | (ascii ? 0x20 : 0)));
            w.Write(nameOffset); w.Write(index);
        }

        // A root group, a group "files" under it, and two items in "files": "a.txt" named in the
        // ASCII pool, "b.bin" in the UTF-16 pool.
        private static byte[] Tree(ushort titleLength = 6)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // The title length 6 matches "Title\0", the first six UTF-16 characters written below;
            // passing 9 breaks that match.
            w.Write((ushort)1); w.Write(titleLength); w.Write((ushort)4); w.Write((ushort)0);
            w.Write((ushort)3); w.Write((ushort)7); w.Write(0u); w.Write(1234u); w.Write(2u); w.Write(2u);
            w.Write(Encoding.Unicode.GetBytes("Title\0App\0"));
            w.Write((ushort)0); w.Write((ushort)9); w.Write((ushort)0);
            w.Write(4u); w.Write(2u); w.Write(2u); w.Write(12u); w.Write(0u);
            Entry(w, 0, 0, true, false, 0, 0);
            // "files\0" fills characters 0 to 5 of the UTF-16 pool, so "b.bin" starts at 6, while
            // "a.txt" starts at 0 of the separate ASCII pool.
            Entry(w, 0, 6, true, false, 0, 1);
            Entry(w, 1, 6, false, true, 0, 0);
            Entry(w, 1, 6, false, false, 6, 1);
            w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)0);
            w.Write((ushort)1); w.Write((ushort)2); w.Write((ushort)2); w.Write((ushort)0);
            w.Write((ushort)0); w.Write((ushort)0);
            w.Write(Encoding.Unicode.GetBytes("files\0b.bin\0"));
            w.Write(Encoding.ASCII.GetBytes("a.txt\0"));
            w.Flush();
            return ms.ToArray();
        }

        [Fact]
        public void Tree_ReadsHeaderNamesParentsAndChildren()
        {
            var tree = new TreeFile();
            using (var reader = new BinaryReader(new MemoryStream(Tree()), Encoding.ASCII))
            {
                Assert.True(tree.Parse(reader));
            }

            Assert.Equal("Title", tree.Title);
            Assert.Equal("App", tree.Name);
            Assert.Equal(3, tree.Version.Major);
            Assert.Equal(1234u, tree.Version.Build);
            Assert.Equal(2, tree.Groups.Count);
            Assert.Null(tree.Groups[0].Parent);
            Assert.Same(tree.Groups[0], tree.Groups[1].Parent);
            Assert.Equal("files", tree.Groups[1].Name);
            Assert.Equal("a.txt", tree.Items[0].Name);
            Assert.Equal("b.bin", tree.Items[1].Name);
            Assert.Same(tree.Groups[1], tree.Items[1].Parent);
            // Items keep their file order under their group.
            Assert.Equal(new Entry[] { tree.Items[0], tree.Items[1] }, tree.Groups[1].Children);
            // The root's only child is the "files" group.
            Assert.Same(tree.Groups[1], Assert.Single(tree.Groups[0].Children));
        }

        [Fact]
        public void Tree_RefusesATitleOfAnotherLength_AndAnEmptyStreamIsAnEmptyTree()
        {
            using (var reader = new BinaryReader(new MemoryStream(Tree(titleLength: 9))))
            {
                Assert.Throws<InvalidDataException>(() => new TreeFile().Parse(reader));
            }

            var empty = new TreeFile();
            // An empty stream parses as success, with no groups and a null title.
            Assert.True(empty.Parse(new BinaryReader(new MemoryStream())));
            Assert.Empty(empty.Groups);
            Assert.Null(empty.Title);
        }
    }
}
