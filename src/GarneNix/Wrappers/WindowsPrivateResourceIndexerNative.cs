/*
 * Turns the raw content of each section of a resource index file into objects. Section.Create
 * picks a parser by the section's 16-character identifier and gives it a reader over that
 * section's content bytes. The parsers read fixed headers, then tables of indices, then string or
 * name data found by offsets past those tables, and they link entries to each other by index. The
 * resource map parser calls back into RFileInfo.GetSection for its decision info section, so that
 * section is parsed first. The resource map and data item parsers add the section's content offset
 * to their own positions to get file positions. The reference structs carry indices between
 * sections, and QualifierValueAndNamedResource and QualifierFactory hold and normalise a
 * candidate's path and qualifier values.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GarneNix.Wrappers
{
    /// <summary>
    /// The parts of a package resource index file (resources.pri) that RFileInfo reads: the
    /// descriptor, hierarchical schema (resource names), decision info (qualifiers), resource map
    /// (candidates per resource), referenced file and data item sections.
    /// </summary>
    public static class WindowsPrivateResourceIndexerNative
    {
        #region References
        /// <summary>A section of the file, by its place in the table of contents.</summary>
        public readonly struct SectionRef
        {
            /// <summary>
            /// Index into RFileInfo's table of contents; GetSection throws InvalidDataException
            /// when it is negative or past the last entry.
            /// </summary>
            public SectionRef(int index) { Index = index; }
            public int Index { get; }
        }

        /// <summary>An item of a hierarchical schema section.</summary>
        public readonly struct ResourceMapItemRef
        {
            /// <summary>
            /// ItemIndex indexes the Items array of the schema section that SchemaSection points
            /// at; ResourceMapSection builds these from its own SchemaSection and the item index it
            /// computes for each group.
            /// </summary>
            public ResourceMapItemRef(SectionRef schemaSection, int itemIndex) { SchemaSection = schemaSection; ItemIndex = itemIndex; }
            public SectionRef SchemaSection { get; }
            public int ItemIndex { get; }
        }

        /// <summary>A file of the referenced file section(s).</summary>
        public readonly struct NamedResourceKey
        {
            /// <summary>
            /// FileIndex is zero-based: the resource map stores source file numbers from 1 and
            /// subtracts 1. RFileInfo.GetNamedResource tries the referenced file sections in
            /// descriptor order and uses the first whose Files list is long enough.
            /// </summary>
            public NamedResourceKey(int fileIndex) { FileIndex = fileIndex; }
            public int FileIndex { get; }
        }

        /// <summary>A string or blob of a data item section.</summary>
        public readonly struct EmbeddedDataKey
        {
            /// <summary>
            /// Section must point at a DataItemSection; ItemIndex counts that section's strings
            /// first and then its blobs, in the order DataItemSection adds them.
            /// </summary>
            public EmbeddedDataKey(SectionRef section, int itemIndex) { Section = section; ItemIndex = itemIndex; }
            public SectionRef Section { get; }
            public int ItemIndex { get; }
        }
        #endregion

        #region Enums
        /// <summary>How a candidate's value is stored.</summary>
        public enum ResourceValueType : uint
        {
            /// <summary>
            /// These numbers are what the resource map's value type table stores; a number outside
            /// these names still casts without error and keeps its value.
            /// </summary>
            Utf16String = 0,
            Utf16StringLegacy = 1, // a path, UTF-16
            PathReference = 2, // embedded binary data
            AsciiString = 3,
            Utf8String = 4,
            AsciiStringLegacy = 5, // a path, ASCII
            Utf8StringLegacy = 6, // a path, UTF-8
        }

        /// <summary>The kinds of qualifier a candidate may require.</summary>
        public enum QualifierType : ushort
        {
            /// <summary>
            /// Read from the type field of each distinct qualifier in the decision info section; a
            /// number not listed here is kept as it is by the cast.
            /// </summary>
            Language = 0,
            Contrast = 1,
            Scale = 2,
            HomeRegion = 3,
            TargetSize = 4,
            LayoutDirection = 5,
            Theme = 6,
            AlternateForm = 7,
            DXFeatureLevel = 8,
            Configuration = 9,
            DeviceFamily = 10,
            Custom = 11,
        }
        #endregion

        #region Sections
        /// <summary>A parsed section. Create picks the kind by the section's identifier.</summary>
        public abstract class Section
        {
            /// <summary>
            /// Identifiers are compared with their padding included, as the 16 characters Parse
            /// reads, so one that differs in a trailing space or NUL falls to UnknownSection. The
            /// content stream is read-only and the parsers seek within it freely. contentOffset is
            /// where the content starts, counted from where RFileInfo.Parse began reading.
            /// </summary>
            internal static Section Create(RFileInfo file, string identifier, byte[] content, long contentOffset)
            {
                var reader = new BinaryReader(new MemoryStream(content, false), Encoding.Unicode);
                switch (identifier)
                {
                    case "[mrm_pridescex]\0": return new DescriptorSection(reader);
                    case "[mrm_hschema]  \0": return new HierarchicalSchemaSection(reader, false);
                    case "[mrm_hschemaex] ": return new HierarchicalSchemaSection(reader, true);
                    case "[mrm_decn_info]\0": return new DecisionInfoSection(reader);
                    case "[mrm_res_map__]\0": return new ResourceMapSection(file, reader, contentOffset, false);
                    case "[mrm_res_map2_]\0": return new ResourceMapSection(file, reader, contentOffset, true);
                    case "[def_file_list]\0": return new NamedResourceSection(reader);
                    case "[mrm_dataitem] \0": return new DataItemSection(reader, contentOffset);
                    default: return new UnknownSection();
                }
            }

            /// <summary>
            /// Reads one byte per character when ascii is true and one little-endian 16-bit code
            /// unit otherwise, stopping at the first zero, which is not included. A byte above 127
            /// becomes the character with the same number. No length limit applies: without a
            /// terminator, reading runs to the end of the stream, where BinaryReader throws
            /// EndOfStreamException.
            /// </summary>
            internal static string ReadNullTerminated(BinaryReader reader, bool ascii)
            {
                var sb = new StringBuilder();
                while (true)
                {
                    char c = ascii ? (char)reader.ReadByte() : (char)reader.ReadUInt16();
                    if (c == '\0')
                    {
                        return sb.ToString();
                    }
                    sb.Append(c);
                }
            }
        }

        /// <summary>A section of a kind the loader does not read.</summary>
        public sealed class UnknownSection : Section
        {
        }

        /// <summary>[mrm_pridescex]: which sections are schemas, decision infos, resource maps, referenced files and data items.</summary>
        public sealed class DescriptorSection : Section
        {
            /// <summary>
            /// The layout is ten 16-bit header fields, then five arrays of 16-bit section indices
            /// in fixed order: schemas, decision infos, resource maps, referenced files and data
            /// items. Each count decides how many indices are read, so the arrays must follow one
            /// another in exactly that order.
            /// </summary>
            internal DescriptorSection(BinaryReader reader)
            {
                reader.ReadUInt16(); // flags
                reader.ReadUInt16(); // included file list section
                reader.ReadUInt16();
                ushort numSchemas = reader.ReadUInt16();
                ushort numDecisionInfos = reader.ReadUInt16();
                ushort numResourceMaps = reader.ReadUInt16();
                reader.ReadUInt16(); // primary resource map
                ushort numReferencedFiles = reader.ReadUInt16();
                ushort numDataItems = reader.ReadUInt16();
                reader.ReadUInt16();
                for (int i = 0; i < numSchemas; i++) { SchemaSections.Add(new SectionRef(reader.ReadUInt16())); }
                for (int i = 0; i < numDecisionInfos; i++) { DecisionInfoSections.Add(new SectionRef(reader.ReadUInt16())); }
                for (int i = 0; i < numResourceMaps; i++) { ResourceMapSections.Add(new SectionRef(reader.ReadUInt16())); }
                // Kept as raw numbers rather than SectionRef; RFileInfo.GetNamedResource wraps
                // each one in a SectionRef itself.
                for (int i = 0; i < numReferencedFiles; i++) { NamedResourceSections.Add(reader.ReadUInt16()); }
                for (int i = 0; i < numDataItems; i++) { DataItemSections.Add(new SectionRef(reader.ReadUInt16())); }
            }

            public List<SectionRef> SchemaSections { get; } = new List<SectionRef>();
            public List<SectionRef> DecisionInfoSections { get; } = new List<SectionRef>();
            public List<SectionRef> ResourceMapSections { get; } = new List<SectionRef>();
            public List<ushort> NamedResourceSections { get; } = new List<ushort>();
            public List<SectionRef> DataItemSections { get; } = new List<SectionRef>();
        }

        /// <summary>A scope (folder) of a hierarchical schema.</summary>
        public sealed class ResourceMapScope
        {
            public string Name { get; internal set; } = "";
            public ResourceMapScope? Parent { get; internal set; }
            /// <summary>
            /// Built by walking Parent up to a scope with no Parent and joining the names from
            /// there down; e.g. a scope Logo under a root scope Files gives Files\Logo.
            /// </summary>
            public string FullName => Parent == null ? Name : Parent.FullName + "\\" + Name;
        }

        /// <summary>A named resource of a hierarchical schema; FullName is its scope path and name joined by '\'.</summary>
        public sealed class ResourceMapItem
        {
            public string Name { get; internal set; } = "";
            public ResourceMapScope? Parent { get; internal set; }
            /// <summary>
            /// Joined the same way as ResourceMapScope.FullName, with the item's own name last;
            /// e.g. an item Logo.png in scope Files\Assets gives Files\Assets\Logo.png.
            /// </summary>
            public string FullName => Parent == null ? Name : Parent.FullName + "\\" + Name;
        }

        /// <summary>[mrm_hschema] / [mrm_hschemaex]: the names of the resources, in a tree of scopes.</summary>
        public sealed class HierarchicalSchemaSection : Section
        {
            /// <summary>
            /// Empty content leaves Scopes and Items as empty arrays. Otherwise the parser reads
            /// the header, then one 12-byte record per scope or item, skips the scope and item
            /// index tables, and reads names from the Unicode and ASCII name pools that follow. In
            /// the extended variant the header holds a second 16-character identifier.
            /// </summary>
            internal HierarchicalSchemaSection(BinaryReader reader, bool extendedVersion)
            {
                if (reader.BaseStream.Length == 0)
                {
                    return;
                }
                reader.ReadUInt16();
                reader.ReadUInt16(); // unique name length
                reader.ReadUInt16(); // name length
                reader.ReadUInt16();
                bool extendedNames = false;
                if (extendedVersion)
                {
                    // The header carries the extra 32-bit field read further down only when this
                    // identifier matches exactly.
                    extendedNames = new string(reader.ReadChars(16)) == "[def_hnamesx]  \0";
                }
                reader.ReadUInt16(); // major version
                reader.ReadUInt16(); // minor version
                reader.ReadUInt32();
                reader.ReadUInt32(); // checksum
                uint numScopes = reader.ReadUInt32();
                uint numItems = reader.ReadUInt32();
                ReadNullTerminated(reader, false); // unique name
                ReadNullTerminated(reader, false); // name
                reader.ReadUInt16();
                reader.ReadUInt16(); // max full path length
                reader.ReadUInt16();
                reader.ReadUInt32(); // scopes + items
                reader.ReadUInt32(); // scopes
                reader.ReadUInt32(); // items
                uint unicodeDataLength = reader.ReadUInt32();
                reader.ReadUInt32();
                if (extendedNames)
                {
                    reader.ReadUInt32();
                }

                // Scopes and items share one record table. Each record's index field places it in
                // either Scopes or Items, and its parent field points into this shared table, not
                // into the Scopes array.
                int total = (int)(numScopes + numItems);
                var infos = new (ushort parent, ushort fullPathLength, bool isScope, bool ascii, uint nameOffset, ushort index)[total];
                for (int i = 0; i < total; i++)
                {
                    ushort parent = reader.ReadUInt16();
                    ushort fullPathLength = reader.ReadUInt16();
                    reader.ReadUInt16(); // upper-case first character
                    reader.ReadByte(); // name length
                    byte flags = reader.ReadByte();
                    // The name offset is 20 bits: the low 16 come from the record and the low four
                    // bits of flags supply the top. E.g. flags 0x12 with a stored 0x0034 give
                    // offset 0x20034. Bit 0x10 marks a scope and bit 0x20 a name in the ASCII
                    // pool.
                    uint nameOffset = reader.ReadUInt16() | (uint)((flags & 0xF) << 16);
                    ushort index = reader.ReadUInt16();
                    infos[i] = (parent, fullPathLength, (flags & 0x10) != 0, (flags & 0x20) != 0, nameOffset, index);
                }
                // Each scope's 8-byte record and each item's 2-byte record are read only to move
                // past them to the name data.
                for (int i = 0; i < numScopes; i++)
                {
                    reader.ReadUInt16(); // scope index
                    reader.ReadUInt16(); // child count
                    reader.ReadUInt16(); // first child
                    reader.ReadUInt16();
                }
                for (int i = 0; i < numItems; i++)
                {
                    reader.ReadUInt16();
                }

                long unicodeDataOffset = reader.BaseStream.Position;
                // The Unicode pool holds unicodeDataLength 16-bit characters, so the ASCII pool
                // starts twice that many bytes later; e.g. 100 characters put it 200 bytes after
                // the start of the Unicode pool.
                long asciiDataOffset = unicodeDataOffset + unicodeDataLength * 2;
                Scopes = new ResourceMapScope[numScopes];
                Items = new ResourceMapItem[numItems];
                for (int i = 0; i < total; i++)
                {
                    string name = "";
                    // A zero full path length leaves the name empty without reading either pool.
                    if (infos[i].fullPathLength != 0)
                    {
                        // Unicode offsets count characters, hence the doubling; ASCII offsets
                        // count bytes.
                        reader.BaseStream.Seek(infos[i].ascii ? asciiDataOffset + infos[i].nameOffset : unicodeDataOffset + infos[i].nameOffset * 2, SeekOrigin.Begin);
                        name = ReadNullTerminated(reader, infos[i].ascii);
                    }
                    if (infos[i].isScope)
                    {
                        // Records need not come in index order; an index at or beyond numScopes or
                        // numItems throws IndexOutOfRangeException.
                        Scopes[infos[i].index] = new ResourceMapScope { Name = name };
                    }
                    else
                    {
                        Items[infos[i].index] = new ResourceMapItem { Name = name };
                    }
                }
                // Parents are linked in a second pass, after every scope and item exists, so a
                // record may name a parent that comes later in the table.
                for (int i = 0; i < total; i++)
                {
                    ushort index = infos[i].index;
                    // Translates the parent's position in the record table into its index in
                    // Scopes; an item's parent is always looked up in Scopes.
                    ushort parent = infos[infos[i].parent].index;
                    if (infos[i].isScope)
                    {
                        // A scope whose parent is itself keeps a null Parent, which is where the
                        // FullName walk stops.
                        if (parent != index)
                        {
                            Scopes[index].Parent = Scopes[parent];
                        }
                    }
                    else
                    {
                        Items[index].Parent = Scopes[parent];
                    }
                }
            }

            public ResourceMapScope[] Scopes { get; } = new ResourceMapScope[0];
            public ResourceMapItem[] Items { get; } = new ResourceMapItem[0];
        }

        /// <summary>One qualifier a candidate requires, e.g. Scale = 200.</summary>
        public sealed class Qualifier
        {
            public QualifierType Type { get; internal set; }
            public string Value { get; internal set; } = "";
            public ushort Priority { get; internal set; }
            /// <summary>
            /// Stored in the file in thousandths and divided by 1000 when read; e.g. 500 becomes
            /// 0.5.
            /// </summary>
            public float FallbackScore { get; internal set; }
        }

        /// <summary>The qualifiers a candidate requires, all together.</summary>
        public sealed class QualifierSet
        {
            /// <summary>
            /// Position of this set in the decision info section's QualifierSets; candidates carry
            /// this number as ResourceCandidate.Index.
            /// </summary>
            public ushort Index { get; internal set; }
            public List<Qualifier> RequiredQualifiers { get; } = new List<Qualifier>();
        }

        /// <summary>[mrm_decn_info]: qualifiers, qualifier sets and decisions (a qualifier set per candidate).</summary>
        public sealed class DecisionInfoSection : Section
        {
            /// <summary>
            /// Reads six 16-bit counts, then decision ranges, qualifier set ranges, 8-byte
            /// qualifier records, 12-byte distinct qualifier records and a shared index table, then
            /// a data area of UTF-16 operand strings. Decisions and qualifier sets are both (first,
            /// count) ranges into that same index table: a set's range lists qualifier numbers and
            /// a decision's range lists qualifier set numbers.
            /// </summary>
            internal DecisionInfoSection(BinaryReader reader)
            {
                ushort numDistinctQualifiers = reader.ReadUInt16();
                ushort numQualifiers = reader.ReadUInt16();
                ushort numQualifierSets = reader.ReadUInt16();
                ushort numDecisions = reader.ReadUInt16();
                ushort numIndexTableEntries = reader.ReadUInt16();
                reader.ReadUInt16(); // total data length

                var decisionInfos = new (ushort first, ushort count)[numDecisions];
                for (int i = 0; i < numDecisions; i++) { decisionInfos[i] = (reader.ReadUInt16(), reader.ReadUInt16()); }
                var setInfos = new (ushort first, ushort count)[numQualifierSets];
                for (int i = 0; i < numQualifierSets; i++) { setInfos[i] = (reader.ReadUInt16(), reader.ReadUInt16()); }
                var qualifierInfos = new (ushort index, ushort priority, ushort fallbackScore)[numQualifiers];
                for (int i = 0; i < numQualifiers; i++)
                {
                    qualifierInfos[i] = (reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16());
                    reader.ReadUInt16();
                }
                var distinct = new (QualifierType type, uint operandOffset)[numDistinctQualifiers];
                for (int i = 0; i < numDistinctQualifiers; i++)
                {
                    reader.ReadUInt16();
                    var type = (QualifierType)reader.ReadUInt16();
                    reader.ReadUInt16();
                    reader.ReadUInt16();
                    distinct[i] = (type, reader.ReadUInt32());
                }
                var indexTable = new ushort[numIndexTableEntries];
                for (int i = 0; i < numIndexTableEntries; i++) { indexTable[i] = reader.ReadUInt16(); }

                long dataStart = reader.BaseStream.Position;
                var qualifiers = new Qualifier[numQualifiers];
                for (int i = 0; i < numQualifiers; i++)
                {
                    var d = distinct[qualifierInfos[i].index];
                    // Operand offsets count UTF-16 characters from the end of the index table;
                    // e.g. offset 6 seeks 12 bytes into the data area. Qualifiers that share a
                    // distinct qualifier read the same string.
                    reader.BaseStream.Seek(dataStart + d.operandOffset * 2, SeekOrigin.Begin);
                    qualifiers[i] = new Qualifier
                    {
                        Type = d.type,
                        Value = ReadNullTerminated(reader, false),
                        Priority = qualifierInfos[i].priority,
                        FallbackScore = qualifierInfos[i].fallbackScore / 1000f,
                    };
                }
                for (int i = 0; i < numQualifierSets; i++)
                {
                    var set = new QualifierSet { Index = (ushort)i };
                    for (int j = 0; j < setInfos[i].count; j++)
                    {
                        // E.g. a set with first 4 and count 2 takes the qualifiers numbered
                        // indexTable[4] and indexTable[5], which is why all qualifiers are built
                        // before any set.
                        set.RequiredQualifiers.Add(qualifiers[indexTable[setInfos[i].first + j]]);
                    }
                    QualifierSets.Add(set);
                }
                // Runs after all qualifier sets exist, since each decision lists sets by number.
                // Its order matters: ResourceMapSection gives the ith candidate of an item the ith
                // set of the item's decision.
                for (int i = 0; i < numDecisions; i++)
                {
                    var decision = new List<QualifierSet>();
                    for (int j = 0; j < decisionInfos[i].count; j++)
                    {
                        decision.Add(QualifierSets[indexTable[decisionInfos[i].first + j]]);
                    }
                    Decisions.Add(decision);
                }
            }

            public List<QualifierSet> QualifierSets { get; } = new List<QualifierSet>();

            /// <summary>Per decision, the qualifier set of each of its candidates in order.</summary>
            public List<List<QualifierSet>> Decisions { get; } = new List<List<QualifierSet>>();
        }

        /// <summary>
        /// One value of a resource: Index is its qualifier set; the value is a referenced file
        /// (NamedResourceKey), a data item (EmbeddedDataKey) or data stored in the resource map
        /// itself (EmbeddedDataSection).
        /// </summary>
        public sealed class ResourceCandidate
        {
            /// <summary>
            /// Index of the candidate's qualifier set in DecisionInfoSection.QualifierSets.
            /// </summary>
            public ushort Index { get; internal set; }
            public ResourceValueType Type { get; internal set; }
            public NamedResourceKey? NamedResourceKey { get; internal set; }
            public EmbeddedDataKey? EmbeddedDataKey { get; internal set; }
            /// <summary>
            /// Location, from the start of the file's stream, of a value held inside the resource
            /// map section itself. It is set only for candidates of kind 0x00; kind 0x01 candidates
            /// set the keys instead.
            /// </summary>
            public EntryLocation? EmbeddedDataSection { get; internal set; }
        }

        /// <summary>The candidates of one resource map item.</summary>
        public sealed class CandidateSet
        {
            public ResourceMapItemRef ResourceMapItem { get; internal set; }
            /// <summary>
            /// Index into the decision info section's Decisions; that entry's length is the number
            /// of candidates in this set.
            /// </summary>
            public ushort Decision { get; internal set; }
            public List<ResourceCandidate> ResourceCandidates { get; } = new List<ResourceCandidate>();
        }

        /// <summary>The schema a version-2 resource map names instead of holding its own.</summary>
        public sealed class SchemaReference
        {
            public string UniqueName { get; internal set; } = "";
        }

        /// <summary>[mrm_res_map__] / [mrm_res_map2_]: the candidates of each resource, by resource map item.</summary>
        public sealed class ResourceMapSection : Section
        {
            /// <summary>
            /// Reads a 32-byte header, skips the environment references and reads an optional
            /// schema reference. Then come the value type table, three tables of 16-bit pairs that
            /// the large table can extend with 32-bit pairs, and one record per candidate, followed
            /// by the data of values held in the map itself. Last, the item-to-group entries are
            /// walked to build one CandidateSet per resource map item, with the candidate count
            /// taken from the item's decision.
            /// </summary>
            internal ResourceMapSection(RFileInfo file, BinaryReader reader, long contentOffset, bool version2)
            {
                ushort environmentReferencesLength = reader.ReadUInt16();
                reader.ReadUInt16(); // environment references
                SchemaSection = new SectionRef(reader.ReadUInt16());
                ushort schemaReferenceLength = reader.ReadUInt16();
                DecisionInfoReference = new SectionRef(reader.ReadUInt16());
                ushort valueTypeTableSize = reader.ReadUInt16();
                ushort itemToGroupCount = reader.ReadUInt16();
                ushort groupCount = reader.ReadUInt16();
                uint itemInfoCount = reader.ReadUInt32();
                uint numCandidates = reader.ReadUInt32();
                reader.ReadUInt32(); // data length
                uint largeTableLength = reader.ReadUInt32();

                reader.ReadBytes(environmentReferencesLength);
                byte[] schemaReferenceData = reader.ReadBytes(schemaReferenceLength);
                if (schemaReferenceData.Length != 0)
                {
                    var r = new BinaryReader(new MemoryStream(schemaReferenceData, false));
                    // Skips the 32 bytes that come before the unique name in the schema reference.
                    r.ReadBytes(2 + 2 + 4 + 4 + 4 + 4 + 2 + 2 + 4 + 4);
                    SchemaReference = new SchemaReference { UniqueName = ReadNullTerminated(r, false) };
                }

                var valueTypes = new ResourceValueType[valueTypeTableSize];
                for (int i = 0; i < valueTypeTableSize; i++)
                {
                    // Each value type entry is 8 bytes; only the second 32-bit word is kept.
                    reader.ReadUInt32();
                    valueTypes[i] = (ResourceValueType)reader.ReadUInt32();
                }
                var itemToGroups = new List<(uint firstItem, uint group)>();
                for (int i = 0; i < itemToGroupCount; i++) { itemToGroups.Add((reader.ReadUInt16(), reader.ReadUInt16())); }
                var groups = new List<(uint size, uint firstItemInfo)>();
                for (int i = 0; i < groupCount; i++) { groups.Add((reader.ReadUInt16(), reader.ReadUInt16())); }
                var itemInfos = new List<(uint decision, uint firstCandidate)>();
                for (int i = 0; i < itemInfoCount; i++) { itemInfos.Add((reader.ReadUInt16(), reader.ReadUInt16())); }
                // Entries of the large table are appended after the 16-bit ones, so indices into
                // these lists run across both; e.g. with 10 small groups, large group 0 is
                // groups[10].
                byte[] largeTable = reader.ReadBytes((int)largeTableLength);
                if (largeTable.Length != 0)
                {
                    var r = new BinaryReader(new MemoryStream(largeTable, false));
                    uint itemToGroupCountLarge = r.ReadUInt32();
                    uint groupCountLarge = r.ReadUInt32();
                    uint itemInfoCountLarge = r.ReadUInt32();
                    for (int i = 0; i < itemToGroupCountLarge; i++) { itemToGroups.Add((r.ReadUInt32(), r.ReadUInt32())); }
                    for (int i = 0; i < groupCountLarge; i++) { groups.Add((r.ReadUInt32(), r.ReadUInt32())); }
                    for (int i = 0; i < itemInfoCountLarge; i++) { itemInfos.Add((r.ReadUInt32(), r.ReadUInt32())); }
                }

                var candidateInfos = new List<(byte kind, ResourceValueType type, ushort sourceFile, ushort dataItemIndex, ushort dataItemSection, ushort length, uint offset)>();
                for (int i = 0; i < numCandidates; i++)
                {
                    // Both record kinds are 8 bytes. Kind 0x01 holds type, source file, data item
                    // index and data item section; kind 0x00 holds type, length and offset. The
                    // type byte indexes valueTypes, and any other kind stops parsing with
                    // InvalidDataException.
                    byte kind = reader.ReadByte();
                    if (kind == 0x01)
                    {
                        var type = valueTypes[reader.ReadByte()];
                        candidateInfos.Add((kind, type, reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), 0, 0));
                    }
                    else if (kind == 0x00)
                    {
                        var type = valueTypes[reader.ReadByte()];
                        ushort length = reader.ReadUInt16();
                        candidateInfos.Add((kind, type, 0, 0, 0, length, reader.ReadUInt32()));
                    }
                    else
                    {
                        throw new InvalidDataException("Unknown candidate kind " + kind);
                    }
                }
                // Offsets of kind 0x00 candidates count from here, the end of the candidate
                // records.
                long stringDataStart = reader.BaseStream.Position;

                // Fetched through RFileInfo's cache of parsed sections, because each item's
                // candidate count comes from its decision.
                var decisionInfo = file.GetSection<DecisionInfoSection>(DecisionInfoReference);
                foreach (var (firstItem, groupIndex) in itemToGroups)
                {
                    // A group number past the end of groups stands for a one-item group whose item
                    // info is the group number minus the group count; e.g. with 5 groups, group 7
                    // means item info 2 alone.
                    var group = groupIndex < groups.Count ? groups[(int)groupIndex] : (1u, (uint)(groupIndex - groups.Count));
                    for (uint itemInfoIndex = group.Item2; itemInfoIndex < group.Item2 + group.Item1; itemInfoIndex++)
                    {
                        var itemInfo = itemInfos[(int)itemInfoIndex];
                        var decision = decisionInfo.Decisions[(int)itemInfo.decision];
                        // The items of a group are consecutive: the nth item info of the group
                        // belongs to firstItem + n. E.g. firstItem 20 with a group starting at
                        // item info 8 maps item info 10 to item 22.
                        ushort itemIndex = (ushort)(firstItem + (itemInfoIndex - group.Item2));
                        var set = new CandidateSet { ResourceMapItem = new ResourceMapItemRef(SchemaSection, itemIndex), Decision = (ushort)itemInfo.decision };
                        for (int i = 0; i < decision.Count; i++)
                        {
                            // A decision with n qualifier sets uses n consecutive candidate
                            // records starting at the item's firstCandidate, and the ith record
                            // gets the ith set's Index.
                            var info = candidateInfos[(int)itemInfo.firstCandidate + i];
                            var candidate = new ResourceCandidate { Index = decision[i].Index, Type = info.type };
                            if (info.kind == 0x01)
                            {
                                // A referenced file (source file index 1 and up) comes with its data item too.
                                if (info.sourceFile != 0)
                                {
                                    // Stored numbers start at 1, so e.g. source file 3 becomes key
                                    // 2; a stored 0 leaves NamedResourceKey null.
                                    candidate.NamedResourceKey = new NamedResourceKey(info.sourceFile - 1);
                                }
                                candidate.EmbeddedDataKey = new EmbeddedDataKey(new SectionRef(info.dataItemSection), info.dataItemIndex);
                            }
                            else
                            {
                                // Adds the section's content offset to the position inside the
                                // content; e.g. content at 0x400, string data at 0x120 and offset
                                // 0x10 give 0x530.
                                candidate.EmbeddedDataSection = new EntryLocation(contentOffset + stringDataStart + info.offset, info.length);
                            }
                            set.ResourceCandidates.Add(candidate);
                        }
                        // Keyed by item index, so a later group naming the same item replaces the
                        // earlier set.
                        CandidateSets[itemIndex] = set;
                    }
                }
            }

            /// <summary>Null unless this (version 2) map names another file's schema.</summary>
            public SchemaReference? SchemaReference { get; }
            public SectionRef SchemaSection { get; }
            public SectionRef DecisionInfoReference { get; }
            /// <summary>
            /// Items that no item-to-group entry covers get no key here.
            /// </summary>
            public Dictionary<ushort, CandidateSet> CandidateSets { get; } = new Dictionary<ushort, CandidateSet>();
        }

        /// <summary>A file or folder of the referenced file section; FullName is its path joined by '\'.</summary>
        public sealed class NamedResource
        {
            public string Name { get; internal set; } = "";
            public NamedResource? Parent { get; internal set; }
            /// <summary>
            /// Joins folder names from the top down; a folder or file stored with parent 0xFFFF has
            /// no Parent and starts the path.
            /// </summary>
            public string FullName => Parent == null ? Name : Parent.FullName + "\\" + Name;
        }

        /// <summary>[def_file_list]: folders and files the candidates refer to.</summary>
        public sealed class NamedResourceSection : Section
        {
            /// <summary>
            /// Reads a 12-byte header, 20-byte folder records and 12-byte file records, then names
            /// from a UTF-16 pool by character offset and length. Folders are created in a first
            /// pass and linked in a second, so a folder's parent may come after it. Files are
            /// linked as they are created, when all folders already exist.
            /// </summary>
            internal NamedResourceSection(BinaryReader reader)
            {
                reader.ReadUInt16(); // roots
                ushort numFolders = reader.ReadUInt16();
                ushort numFiles = reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadUInt32(); // data length
                var folders = new (ushort parent, ushort nameLength, uint nameOffset)[numFolders];
                for (int i = 0; i < numFolders; i++)
                {
                    reader.ReadUInt16();
                    ushort parent = reader.ReadUInt16();
                    reader.ReadBytes(2 * 4); // child folders and files
                    ushort nameLength = reader.ReadUInt16();
                    reader.ReadUInt16(); // full path length
                    folders[i] = (parent, nameLength, reader.ReadUInt32());
                }
                var files = new (ushort parent, ushort nameLength, uint nameOffset)[numFiles];
                for (int i = 0; i < numFiles; i++)
                {
                    reader.ReadUInt16();
                    ushort parent = reader.ReadUInt16();
                    reader.ReadUInt16(); // full path length
                    ushort nameLength = reader.ReadUInt16();
                    files[i] = (parent, nameLength, reader.ReadUInt32());
                }
                long dataStart = reader.BaseStream.Position;
                string ReadName(uint offset, ushort length)
                {
                    // Names here have no terminator: offset and length both count UTF-16
                    // characters; e.g. offset 5 and length 3 read 6 bytes starting 10 bytes into
                    // the pool.
                    reader.BaseStream.Seek(dataStart + offset * 2, SeekOrigin.Begin);
                    return Encoding.Unicode.GetString(reader.ReadBytes(length * 2));
                }
                var folderEntries = new NamedResource[numFolders];
                for (int i = 0; i < numFolders; i++) { folderEntries[i] = new NamedResource { Name = ReadName(folders[i].nameOffset, folders[i].nameLength) }; }
                for (int i = 0; i < numFolders; i++)
                {
                    if (folders[i].parent != 0xFFFF) { folderEntries[i].Parent = folderEntries[folders[i].parent]; }
                }
                for (int i = 0; i < numFiles; i++)
                {
                    var file = new NamedResource { Name = ReadName(files[i].nameOffset, files[i].nameLength) };
                    // A file's parent number indexes the folders, not other files.
                    if (files[i].parent != 0xFFFF) { file.Parent = folderEntries[files[i].parent]; }
                    Files.Add(file);
                }
            }

            public List<NamedResource> Files { get; } = new List<NamedResource>();
        }

        /// <summary>[mrm_dataitem]: where each string and blob lies in the file.</summary>
        public sealed class DataItemSection : Section
        {
            /// <summary>
            /// Reads a 12-byte header, a string table of 16-bit offset and length pairs and a blob
            /// table of 32-bit pairs. The data starts right after both tables, so its position is
            /// computed before they are read. Strings are added before blobs, so an EmbeddedDataKey
            /// index below the string count picks a string.
            /// </summary>
            internal DataItemSection(BinaryReader reader, long contentOffset)
            {
                reader.ReadUInt32();
                ushort numStrings = reader.ReadUInt16();
                ushort numBlobs = reader.ReadUInt16();
                reader.ReadUInt32(); // total data length
                // E.g. 3 strings and 2 blobs after the 12-byte header put the data at 12 + 12 + 16
                // = 40 bytes into the content.
                long dataStart = reader.BaseStream.Position + numStrings * 4 + numBlobs * 8;
                for (int i = 0; i < numStrings; i++)
                {
                    ushort offset = reader.ReadUInt16();
                    ushort length = reader.ReadUInt16();
                    // Offsets count from the data start; adding that and the content offset gives
                    // a position counted from where RFileInfo.Parse began reading.
                    Items.Add(new EntryLocation(contentOffset + dataStart + offset, length));
                }
                for (int i = 0; i < numBlobs; i++)
                {
                    uint offset = reader.ReadUInt32();
                    uint length = reader.ReadUInt32();
                    Items.Add(new EntryLocation(contentOffset + dataStart + offset, length));
                }
            }

            public List<EntryLocation> Items { get; } = new List<EntryLocation>();
        }
        #endregion

        #region Qualified values
        /// <summary>
        /// A candidate's value (a file path relative to the package) with the qualifiers the icon
        /// loader matches on; a qualifier the candidate does not require stays empty.
        /// </summary>
        public sealed class QualifierValueAndNamedResource
        {
            public QualifierValueAndNamedResource(string qualifiedValue)
            {
                QualifiedValue = qualifiedValue;
            }

            public string QualifiedValue { get; }
            public string GetLanguage { get; set; } = "";
            public string GetContrast { get; set; } = "";
            public string GetScale { get; set; } = "";
            public string GetTheme { get; set; } = "";
        }

        public static class QualifierFactory
        {
            /// <summary>The value as it is compared and joined to paths: never null, without trailing NULs.</summary>
            public static string ProjectPath(string? value)
            {
                // Null becomes empty, and only trailing NUL characters are removed; spaces and
                // inner NULs stay, e.g. "a\0\0" becomes "a".
                return (value ?? "").TrimEnd('\0');
            }
        }
        #endregion
    }
}
