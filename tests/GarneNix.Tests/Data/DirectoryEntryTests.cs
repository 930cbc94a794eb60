/*
 * Builds a small binary directory listing by hand and checks that DirectoryEntry parses it into
 * archive indices, directories and files, with names from two string pools and with parent and
 * child links. The same builder makes the variants: a root whose parent field is 0xFFFF, and two
 * files that share one index.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using GarneNix.Trees;
using rEK1;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class DirectoryEntryTests
    {
        /// <summary>
        /// Flag bits for a record: Directory marks a folder, and Ascii takes the name from the
        /// ASCII pool instead of the UTF-16 pool.
        /// </summary>
        private const uint Directory = 0x10000000, Ascii = 0x20000000;

        private static void Record(BinaryWriter w, ushort parent, ushort hasName, uint flags, ushort nameOffset, ushort index)
        {
            w.Write(parent); w.Write(hasName); w.Write(flags); w.Write(nameOffset); w.Write(index);
        }

        // An unnamed root directory holding directory "sub" and file "b.bin" (UTF-16 pool), and
        // "a.txt" (ASCII pool) in "sub". Parent fields are record positions.
        private static byte[] Listing(ushort indexOfA = 1, ushort rootParent = 0)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            w.Write((ushort)0); w.Write((ushort)0); w.Write(0u);
            w.Write(2u); w.Write(2u); w.Write(10u); w.Write(0u);
            Record(w, rootParent, 0, Directory, 0, 0);
            // The UTF-16 pool holds "sub" at character 0 and "b.bin" at character 4, after "sub"
            // and its terminator, which is why the next record uses offset 4.
            Record(w, 0, 1, Directory, 0, 1);
            Record(w, 0, 1, 0, 4, 0);
            // The file under "sub" names parent position 1 and, by default, index 1; passing 0
            // gives it the same index as "b.bin".
            Record(w, 1, 1, Ascii, 0, indexOfA);
            w.Write((ushort)0); w.Write((ushort)2); w.Write((ushort)1); w.Write((ushort)0);
            w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)3); w.Write((ushort)0);
            w.Write((ushort)0); w.Write((ushort)0);
            w.Write(Encoding.Unicode.GetBytes("sub\0b.bin\0"));
            w.Write(Encoding.ASCII.GetBytes("a.txt\0"));
            w.Flush();

            var all = new MemoryStream();
            var head = new BinaryWriter(all);
            head.Write(2u);
            // The length covers the body plus the 8 bytes of the two index words, 7 and 9, which
            // ArchiveIndices later returns.
            head.Write((uint)(8 + body.Length));
            head.Write(7u); head.Write(9u);
            head.Write(body.ToArray());
            head.Flush();
            return all.ToArray();
        }

        /// <summary>
        /// The constructor is not public, so reflection builds the object and passes the default
        /// value for its one argument.
        /// </summary>
        private static DirectoryEntry New() => (DirectoryEntry)Activator.CreateInstance(typeof(DirectoryEntry),
            BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { default(KEsq.TEsa) }, null);

        [Fact]
        public void Directory_ReadsIndicesNamesParentsAndChildren()
        {
            var dir = New();
            using (var reader = new BinaryReader(new MemoryStream(Listing()), Encoding.ASCII))
            {
                Assert.True(dir.Parse(reader));
            }

            Assert.Equal(new uint[] { 7, 9 }, dir.ArchiveIndices());
            // Entries holds the directories and ValidEntries holds the files, each in record
            // order.
            GroupEntry root = dir.Entries()[0], sub = dir.Entries()[1];
            Assert.Equal("", root.Name);
            Assert.Null(root.Parent);
            Assert.Equal("sub", sub.Name);
            Assert.Same(root, sub.Parent);
            Assert.Equal("b.bin", dir.ValidEntries()[0].Name);
            Assert.Equal("a.txt", dir.ValidEntries()[1].Name);
            Assert.Same(sub, dir.ValidEntries()[1].Parent);
            Assert.Equal(new Entry[] { sub, dir.ValidEntries()[0] }, root.Children);
            Assert.Same(dir.ValidEntries()[1], Assert.Single(sub.Children));
        }

        [Fact]
        public void Directory_TakesARootWhoseParentFieldIsTheNoParentMarker()
        {
            var dir = New();
            // The first test uses 0 and this one uses 0xFFFF, and both values leave the root
            // without a parent.
            using (var reader = new BinaryReader(new MemoryStream(Listing(rootParent: 0xFFFF)), Encoding.ASCII))
            {
                Assert.True(dir.Parse(reader));
            }

            Assert.Null(dir.Entries()[0].Parent);
            Assert.Same(dir.Entries()[0], dir.Entries()[1].Parent);
        }

        [Fact]
        public void Directory_RefusesTwoFilesWithOneIndex()
        {
            using (var reader = new BinaryReader(new MemoryStream(Listing(indexOfA: 0))))
            {
                Assert.Throws<InvalidDataException>(() => New().Parse(reader));
            }
        }
    }
}
