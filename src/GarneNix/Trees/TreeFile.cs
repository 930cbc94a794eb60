/*
 * Parses a binary tree of named groups and items into linked GroupEntry and ItemEntry objects. A
 * header with version, counts and a Unicode title and name is followed by a table of entry rows,
 * one child range per group, and a name pool split into a UTF-16 part and an ASCII part. The rows
 * are walked three times: once to create each entry with its name, once to link it to its parent,
 * and once to fill every group's child list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NEKz;
using BinaryIO;

namespace GarneNix.Trees;

public class TreeFile : iEKb
{
    private FileHeader version;
    private string title;
    private string name;
    private IReadOnlyList<GroupEntry> groups;
    private IReadOnlyList<ItemEntry> items;

    public FileHeader Version
    {
        get => version;
        private set => version = value;
    }

    public string Title
    {
        get => title;
        private set => title = value;
    }

    public string Name
    {
        get => name;
        private set => name = value;
    }

    public IReadOnlyList<GroupEntry> Groups
    {
        get => groups;
        private set => groups = value;
    }

    public IReadOnlyList<ItemEntry> Items
    {
        get => items;
        private set => items = value;
    }

    protected override bool wnJA(BinaryReader br)
    {
        // An empty stream is accepted as an empty tree: no header or title, and empty lists rather
        // than null.
        if (br.BaseStream.Length == 0)
        {
            Version = null;
            Title = null;
            Name = null;
            Groups = Array.Empty<GroupEntry>();
            Items = Array.Empty<ItemEntry>();
            return true;
        }

        BinaryReaderExtensions.QEfF(br, 1);
        ushort titleLength = br.ReadUInt16();
        ushort nameLength = br.ReadUInt16();
        BinaryReaderExtensions.QEfF(br, 0);

        ushort major = br.ReadUInt16();
        ushort minor = br.ReadUInt16();
        BinaryReaderExtensions.AEfv(br, 0u);
        uint build = br.ReadUInt32();
        uint groupCount = br.ReadUInt32();
        uint itemCount = br.ReadUInt32();

        // Version, Title and Name are set before the checks that follow, but Groups and Items only
        // at the end, so a throw leaves new header values beside the previous lists.
        Version = new FileHeader(major, minor, build, groupCount, itemCount);

        Title = BinaryReaderExtensions.pEfS(br, Encoding.Unicode);
        Name = BinaryReaderExtensions.pEfS(br, Encoding.Unicode);
        // Each stored length is one more than the string read: a title "Root" needs titleLength 5.
        if (Title.Length != titleLength - 1)
        {
            throw new InvalidDataException();
        }

        if (Name.Length != nameLength - 1)
        {
            throw new InvalidDataException();
        }

        BinaryReaderExtensions.QEfF(br, 0);
        br.ReadUInt16();
        BinaryReaderExtensions.QEfF(br, 0);
        BinaryReaderExtensions.AEfv(br, groupCount + itemCount);
        BinaryReaderExtensions.AEfv(br, groupCount);
        BinaryReaderExtensions.AEfv(br, itemCount);
        uint unicodeLength = br.ReadUInt32();
        br.ReadUInt32();

        int capacity = (int)(groupCount + itemCount);
        var entries = new List<RawEntry>(capacity);
        // Rows are kept as read, because links can only be made once every entry object exists.
        for (int i = 0; i < groupCount + itemCount; i++)
        {
            ushort parentIndex = br.ReadUInt16();
            ushort entryNameLength = br.ReadUInt16();
            br.ReadUInt16();
            br.ReadByte();
            byte flags = br.ReadByte();
            // The low four flag bits extend the 16-bit offset to 20 bits: flags 0x23 with a low
            // word 0x0010 give offset 0x30010 for an ASCII item name (0x20 set, 0x10 clear).
            uint nameOffset = br.ReadUInt16() | ((flags & 15u) << 16);
            ushort index = br.ReadUInt16();
            bool isGroup = (flags & 0x10) != 0;
            bool isAscii = (flags & 0x20) != 0;
            entries.Add(new RawEntry(parentIndex, entryNameLength, isGroup, isAscii, nameOffset, index));
        }

        // Range i belongs to the group at array index i, by position; its children are Count rows
        // starting at row Start.
        var ranges = new List<ChildRange>((int)groupCount);
        for (int i = 0; i < groupCount; i++)
        {
            ushort key = br.ReadUInt16();
            ushort count = br.ReadUInt16();
            ushort start = br.ReadUInt16();
            BinaryReaderExtensions.QEfF(br, 0);
            ranges.Add(new ChildRange(key, count, start));
        }

        for (int i = 0; i < itemCount; i++)
        {
            br.ReadUInt16();
        }

        long unicodeStart = br.BaseStream.Position;
        // Unicode offsets count characters and ASCII offsets count bytes: with the pool at 500 and
        // unicodeLength 100, the ASCII part starts at 700, and Unicode offset 3 is byte 506.
        long asciiStart = br.BaseStream.Position + unicodeLength * 2u;

        GroupEntry[] groupArray = new GroupEntry[groupCount];
        ItemEntry[] itemArray = new ItemEntry[itemCount];
        for (int i = 0; i < groupCount + itemCount; i++)
        {
            RawEntry entry = entries[i];
            long offset = entry.IsAscii
                ? asciiStart + entry.NameOffset
                : unicodeStart + entry.NameOffset * 2u;
            br.BaseStream.Seek(offset, SeekOrigin.Begin);

            string entryName;
            // A zero length skips the read, so an empty name needs no pool bytes.
            if (entry.NameLength == 0)
            {
                entryName = string.Empty;
            }
            else
            {
                entryName = BinaryReaderExtensions.pEfS(br, entry.IsAscii ? Encoding.ASCII : Encoding.Unicode);
            }

            ushort index = entry.Index;
            // Index picks a slot in the group or item array according to IsGroup; an out-of-range
            // or already filled slot throws, so each slot is filled at most once.
            if (index >= (entry.IsGroup ? groupArray.Length : itemArray.Length))
            {
                throw new InvalidDataException();
            }

            if (!entry.IsGroup)
            {
                if (itemArray[index] != null)
                {
                    throw new InvalidDataException();
                }

                itemArray[index] = new ItemEntry(index, null, entryName);
            }
            else
            {
                if (groupArray[index] != null)
                {
                    throw new InvalidDataException();
                }

                groupArray[index] = new GroupEntry(index, null, entryName);
            }
        }

        for (int i = 0; i < groupCount + itemCount; i++)
        {
            ushort index = entries[i].Index;
            // ParentIndex names a row of the entry table, not a group; the parent's group index is
            // read from that row's Index.
            if (entries[i].ParentIndex >= entries.Count)
            {
                throw new InvalidDataException();
            }

            ushort parent = entries[entries[i].ParentIndex].Index;
            // An Index of 65535 on the parent row marks a top-level entry, whose Parent stays
            // null.
            if (parent == 65535)
            {
                continue;
            }

            if (parent >= groupArray.Length)
            {
                throw new InvalidDataException();
            }

            if (!entries[i].IsGroup)
            {
                itemArray[index].Parent = groupArray[parent];
            }
            else if (parent != index)
            {
                groupArray[index].Parent = groupArray[parent];
            }
        }

        for (int i = 0; i < groupCount; i++)
        {
            // Start and Count are widened to int, so their sum cannot wrap.
            if (ranges[i].Start + ranges[i].Count > entries.Count)
            {
                throw new InvalidDataException();
            }

            var children = new List<Entry>(ranges[i].Count);
            for (int j = 0; j < ranges[i].Count; j++)
            {
                RawEntry child = entries[ranges[i].Start + j];
                if (!child.IsGroup)
                {
                    children.Add(itemArray[child.Index]);
                }
                else
                {
                    children.Add(groupArray[child.Index]);
                }
            }

            groupArray[i].Children = children;
        }

        Groups = groupArray;
        Items = itemArray;

        return true;
    }

    private struct RawEntry(ushort a, ushort b, bool c, bool d, uint e, ushort f)
    {
        public ushort ParentIndex = a;
        public ushort NameLength = b;
        public bool IsGroup = c;
        public bool IsAscii = d;
        public uint NameOffset = e;
        public ushort Index = f;
    }

    /// <summary>
    /// One group's slice of the entry table: Count rows beginning at row Start.
    /// </summary>
    private struct ChildRange(ushort a, ushort b, ushort c)
    {
        public ushort Key = a;
        public ushort Count = b;
        public ushort Start = c;
    }
}
