/*
 * Parses a binary table of entries, sets and groups from a reader in one pass. wnJA reads a header
 * of counts, then fixed-size group, set, entry and value records, then a shared index array, then
 * resolves text from a string area that follows the indices. Entries are built first, sets select
 * entries through the index array, and groups select sets through the same array, so that build
 * order is required. The three resolved lists are kept in private fields and exposed read-only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BinaryIO;
using Entries;
using EntryGroups;
using EntrySets;

namespace EntryFiles {

    public class EntryTableFile : NEKz.iEKb {
        public IReadOnlyList<EntryGroup> GetGroups() => groups;
        private void SetGroups (IReadOnlyList<EntryGroup> value) => groups = value; private IReadOnlyList<EntryGroup> groups;

        public IReadOnlyList<EntrySet> GetSets() => sets;
        private void SetSets (IReadOnlyList<EntrySet> value) => sets = value; private IReadOnlyList<EntrySet> sets;

        public IReadOnlyList<Entry> GetEntries() => entries;
        private void SetEntries (IReadOnlyList<Entry> value) => entries = value; private IReadOnlyList<Entry> entries;

        /// <summary>
        /// Returns true once all lists are built; malformed input surfaces as exceptions from the
        /// reader, from QEfF, or from out-of-range list indexing.
        /// </summary>
        protected override bool wnJA (BinaryReader reader) {
            var valueCount = reader.ReadUInt16();
            var entryCount = reader.ReadUInt16();
            var setCount = reader.ReadUInt16();
            var groupCount = reader.ReadUInt16();
            var indexCount = reader.ReadUInt16();
            // The sixth header field is read and discarded only to keep the position aligned with
            // the records.
            reader.ReadUInt16();

            var groupRecords = new List<GroupRecord>(groupCount);
            for (var i = 0; i < groupCount; i++) {
                // Each group record is 4 bytes: a start into the index array and a count.
                groupRecords.Add(new GroupRecord(reader.ReadUInt16(), reader.ReadUInt16()));
            }

            var setRecords = new List<SetRecord>(setCount);
            for (var i = 0; i < setCount; i++) {
                setRecords.Add(new SetRecord(reader.ReadUInt16(), reader.ReadUInt16()));
            }

            var entryRecords = new List<EntryRecord>(entryCount);
            for (var i = 0; i < entryCount; i++) {
                var record = new EntryRecord(reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16());
                // Entry records are 8 bytes; the fourth field must be zero or InvalidDataException
                // is thrown.
                reader.QEfF(0);
                entryRecords.Add(record);
            }

            var valueRecords = new List<ValueRecord>(valueCount);
            for (var i = 0; i < valueCount; i++) {
                // Value records are 12 bytes: three ignored ushorts around the type, then a 32-bit
                // string offset.
                reader.ReadUInt16();
                var type = (hENi.ResourceQualifierKind)reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadUInt16();
                valueRecords.Add(new ValueRecord(type, reader.ReadUInt32()));
            }

            var indices = new ushort[indexCount];
            for (var i = 0; i < indexCount; i++) {
                indices[i] = reader.ReadUInt16();
            }

            // With header size 12, the strings begin at 12 + 4·groups + 4·sets + 8·entries +
            // 12·values + 2·indices bytes from where parsing started.
            var stringBase = reader.BaseStream.Position;

            var entryList = new List<Entry>(entryCount);
            for (var i = 0; i < entryCount; i++) {
                var record = entryRecords[i];
                var value = valueRecords[record.ValueIndex];
                // The offset counts UTF-16 chars, so it is doubled into bytes: offset 5 seeks to
                // stringBase + 10. This needs a seekable stream.
                reader.BaseStream.Seek(stringBase + value.StringOffset * 2u, SeekOrigin.Begin);
                var text = reader.pEfS(Encoding.Unicode);
                // The entry's address is simply its position in the entry list.
                entryList.Add(new Entry((ushort)i, value.Type, record.Priority, record.Offset / 1000f, text));
            }
            SetEntries(entryList);

            var setList = new List<EntrySet>(setCount);
            for (var i = 0; i < setCount; i++) {
                var record = setRecords[i];
                var setEntries = new List<Entry>(record.Count);
                for (var j = 0; j < record.Count; j++) {
                    // A set with Start 3 and Count 2 takes entries at indices[3] and indices[4].
                    setEntries.Add(entryList[indices[record.Start + j]]);
                }
                setList.Add(new EntrySet((ushort)i, setEntries));
            }
            SetSets(setList);

            var groupList = new List<EntryGroup>(groupCount);
            for (var i = 0; i < groupCount; i++) {
                var record = groupRecords[i];
                var groupSets = new List<EntrySet>(record.Count);
                for (var j = 0; j < record.Count; j++) {
                    // Here the same index array selects sets rather than entries, which is why
                    // setList must already exist.
                    groupSets.Add(setList[indices[record.Start + j]]);
                }
                groupList.Add(new EntryGroup((ushort)i, groupSets));
            }
            SetGroups(groupList);

			// The stream is left just after the last string read, not at any fixed end of the
			// data.
			return true; }

        /// <summary>
        /// Raw record structs hold undecoded fields until the resolution passes turn them into
        /// objects.
        /// </summary>
        private struct GroupRecord {
            public ushort Start;
            public ushort Count;
            public GroupRecord (ushort start, ushort count) => (Start, Count) = (start, count);
        }

        private struct SetRecord {
            public ushort Start;
            public ushort Count;
            public SetRecord (ushort start, ushort count) => (Start, Count) = (start, count);
        }

        private struct EntryRecord {
            public ushort ValueIndex;
            public ushort Priority;
            public ushort Offset;
            public EntryRecord (ushort valueIndex, ushort priority, ushort offset) => (ValueIndex, Priority, Offset) = (valueIndex, priority, offset);
        }

        private struct ValueRecord {
            public hENi.ResourceQualifierKind Type;
            public uint StringOffset;
            public ValueRecord (hENi.ResourceQualifierKind type, uint stringOffset) => (Type, StringOffset) = (type, stringOffset);
        }
    }

}
