/*
 * Parses a directory table from the body that the base Parse hands to wnJA: a list of archive
 * indices, then a fixed-size record per directory and file, a child-range table per directory, and
 * two name pools, one UTF-16 and one ASCII. Records are first collected, then turned into
 * GroupEntry and ItemEntry objects by index, then linked to parents, and finally each directory
 * receives its children. Counts read from the data are checked against the bytes left before any
 * large allocation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GarneNix.Trees;

namespace rEK1
{
    public partial class DirectoryEntry : NEKz.iEKb
    {
        private uint[] archiveIndices = null!;
        private IReadOnlyList<GroupEntry> entries = null!;
        private IReadOnlyList<ItemEntry> validEntries = null!;
        internal static DirectoryEntry? Instance;

        /// <summary>
        /// The signature is the one NEKz.iEKb.Fixed (NEKz/File.cs) matches to pick this class (the same hidden
        /// string); the base constructor wants it 16 characters long.
        /// </summary>
        internal DirectoryEntry(KEsq.TEsa type)
            : base(InH5.AnHh.KnQX(-385063868 ^ -1323265049 ^ BnLs.inLf.pn4Q.Xn4b), type)
        {
        }

        public uint[] ArchiveIndices() => archiveIndices;

        private void ArchiveIndices(uint[] value) => archiveIndices = value;

        public IReadOnlyList<GroupEntry> Entries() => entries;

        private void Entries(IReadOnlyList<GroupEntry> value) => entries = value;

        public IReadOnlyList<ItemEntry> ValidEntries() => validEntries;

        private void ValidEntries(IReadOnlyList<ItemEntry> value) => validEntries = value;

        protected override bool wnJA(BinaryReader br)
        {
            uint fileCount = br.ReadUInt32();
            BinaryIO.BinaryReaderExtensions.AEfv(br, (uint)(br.BaseStream.Length - 8L));
            // Each index takes 4 bytes, so a count larger than the remaining bytes divided by 4 is
            // rejected before the array is allocated.
            if (fileCount > (br.BaseStream.Length - br.BaseStream.Position) / 4)
                throw new InvalidDataException();

            uint[] indices = new uint[(int)fileCount];
            for (int i = 0; i < fileCount; i++)
                indices[i] = br.ReadUInt32();
            ArchiveIndices(indices);

            br.ReadUInt16();
            BinaryIO.BinaryReaderExtensions.QEfF(br, 0);
            br.ReadUInt32();
            uint directoryCount = br.ReadUInt32();
            BinaryIO.BinaryReaderExtensions.AEfv(br, fileCount);
            uint wideNameLength = br.ReadUInt32();
            br.ReadUInt32();
            // Each record takes 12 bytes; with 2 directories and 3 files, at least 60 bytes must
            // remain.
            if ((long)directoryCount + fileCount > (br.BaseStream.Length - br.BaseStream.Position) / 12)
                throw new InvalidDataException();

            List<Tuple<ushort, ushort, uint, uint, ushort>> records = new List<Tuple<ushort, ushort, uint, uint, ushort>>();
            for (int i = 0; i < directoryCount + fileCount; i++)
            {
                ushort parent = br.ReadUInt16();
                ushort hasName = br.ReadUInt16();
                uint flags = br.ReadUInt32();
                // The name offset has 20 bits: the low 16 come from the field and bits 24 to 27 of
                // flags supply the high 4, so flags 0x03000000 with 0x0010 gives 0x30010.
                uint nameOffset = br.ReadUInt16() | (flags >> 24 & 15u) << 16;
                ushort index = br.ReadUInt16();
                records.Add(new Tuple<ushort, ushort, uint, uint, ushort>(parent, hasName, flags, nameOffset, index));
            }

            List<Tuple<ushort, ushort, ushort>> children = new List<Tuple<ushort, ushort, ushort>>();
            for (int i = 0; i < directoryCount; i++)
            {
                ushort first = br.ReadUInt16();
                ushort childCount = br.ReadUInt16();
                ushort firstChild = br.ReadUInt16();
                BinaryIO.BinaryReaderExtensions.QEfF(br, 0);
                children.Add(new Tuple<ushort, ushort, ushort>(first, childCount, firstChild));
            }

            // These per-file 16-bit values are skipped so that the stream sits at the start of the
            // UTF-16 name pool.
            for (int i = 0; i < fileCount; i++)
                br.ReadUInt16();

            long wideNamesStart = br.BaseStream.Position;
            // wideNameLength counts UTF-16 units, so the ASCII pool starts twice that many bytes
            // later.
            long asciiNamesStart = br.BaseStream.Position + wideNameLength * 2u;

            GroupEntry[] directories = new GroupEntry[(int)directoryCount];
            ItemEntry[] files = new ItemEntry[(int)fileCount];
            for (int i = 0; i < directoryCount + fileCount; i++)
            {
                // Flag bit 0x20000000 selects the ASCII pool, where offsets are in bytes;
                // otherwise offsets are in 2-byte units of the UTF-16 pool.
                bool ascii = (records[i].Item3 & 536870912u) != 0u;
                long namesStart = ascii ? asciiNamesStart : wideNamesStart;
                br.BaseStream.Seek(namesStart + (long)(ulong)records[i].Item4 * (ascii ? 1 : 2), SeekOrigin.Begin);

                string name = records[i].Item2 == 0
                    ? string.Empty
                    : BinaryIO.BinaryReaderExtensions.pEfS(br, ascii ? Encoding.ASCII : Encoding.Unicode);

                ushort index = records[i].Item5;
                // Bit 0x10000000 marks a directory; each index must be in range and used once
                // within its kind, else the data is rejected.
                if ((records[i].Item3 & 268435456u) == 0u)
                {
                    if (index >= files.Length || files[index] != null)
                        throw new InvalidDataException();
                    files[index] = new ItemEntry(index, null, name);
                }
                else
                {
                    if (index >= directories.Length || directories[index] != null)
                        throw new InvalidDataException();
                    directories[index] = new GroupEntry(index, null, name);
                }
            }

            for (int i = 0; i < directoryCount + fileCount; i++)
            {
                ushort index = records[i].Item5;
                bool isDirectory = (records[i].Item3 & 268435456u) != 0u;
                ushort parent = records[i].Item1;
                // The parent field is a record position, translated to that record's own index;
                // 0xFFFF at either step means no parent.
                if (parent == 0xFFFF)
                    continue;
                if (parent >= records.Count)
                    throw new InvalidDataException();
                parent = records[parent].Item5;
                if (parent == 0xFFFF)
                    continue;
                if (parent >= directories.Length)
                    throw new InvalidDataException();

                if (isDirectory)
                {
                    // A directory whose parent resolves to its own index is left without a parent
                    // rather than made its own ancestor.
                    if (parent != index)
                        directories[index].Parent = directories[parent];
                }
                else
                {
                    files[index].Parent = directories[parent];
                }
            }

            for (int i = 0; i < directoryCount; i++)
            {
                // Every directory slot must have been filled by some record, otherwise the data is
                // rejected.
                if (directories[i] == null)
                    throw new InvalidDataException();
                Entry[] childEntries = new Entry[children[i].Item2];
                for (int j = 0; j < childEntries.Length; j++)
                {
                    // Children are the consecutive records starting at the third child-table
                    // value; their indices are already in range because the naming loop checked
                    // every record.
                    int recordIndex = children[i].Item3 + j;
                    if (recordIndex >= records.Count)
                        throw new InvalidDataException();
                    Tuple<ushort, ushort, uint, uint, ushort> child = records[recordIndex];
                    if ((child.Item3 & 268435456u) == 0u)
                        childEntries[j] = files[child.Item5];
                    else
                        childEntries[j] = directories[child.Item5];
                }
                directories[i].Children = childEntries;
            }

            // Entries holds the directories and ValidEntries the files, both in index order.
            Entries(directories);
            ValidEntries(files);
            return true;
        }

        internal static bool IsInstanceNull() => Instance == null;

        internal static DirectoryEntry GetInstance() => Instance!;
    }
}
