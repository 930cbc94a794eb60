/*
 * Parses a package table from a binary reader and checks it as it goes. The fixed header fields
 * and an optional embedded header block come first. Then come a type table, compact range, span
 * and layout lists, an optional wide block that appends more of each, and a table of value
 * descriptors. Each range is then walked through its span to layout slots, and each slot is
 * matched to an entry group in the referenced entry table file. The result is a dictionary of
 * PackageEntry objects, keyed by ushort, whose resources are either inline references or external
 * byte ranges. The entry and header getters only return parsed data after wnJA has returned true.
 */
using GameFormatReader.Common.Data.HashFont;
using HashToolkit.Metadata;
using HashToolkit.Packages.Entries;
using HashToolkit.Packages.Resources;
using System.Text;

namespace HashToolkit.Packages
{
    public class PackageCollection3(Stream stream) : NEKz.iEKb(stream)
    {
        private GEKR.VPKKey header;
        private HashReference<GarneNix.Trees.TreeFile> packageReference;
        private HashReference<EntryFiles.EntryTableFile> layoutReference;

        public GEKR.VPKKey GetHeader() => header;
        private void SetHeader(GEKR.VPKKey value) => header = value;

        public HashReference<GarneNix.Trees.TreeFile> GetPackageReference() => packageReference;
        private void SetPackageReference(HashReference<GarneNix.Trees.TreeFile> value) => packageReference = value;

        public HashReference<EntryFiles.EntryTableFile> GetLayoutReference() => layoutReference;
        private void SetLayoutReference(HashReference<EntryFiles.EntryTableFile> value) => layoutReference = value;

        private IReadOnlyDictionary<ushort, PackageEntry> entries = null!;
        public IReadOnlyDictionary<ushort, PackageEntry> GetEntries() => entries;
        private void SetEntries(IReadOnlyDictionary<ushort, PackageEntry> value) => entries = value;

        private readonly bool versionless;

        /// <summary>
        /// Returns false only when the layout table file cannot be resolved. Returns true once the
        /// entries are stored. Throws InvalidDataException on any structural mismatch.
        /// </summary>
        protected override bool wnJA(BinaryReader a)
        {
            // When the reader sits on a block stream, that block's offset is later added to
            // external value offsets. Any other stream contributes 0.
            long baseOffset = (a.BaseStream as MEO0.BlockStream)?.BlockOffset() ?? 0;

            ushort reservedLength = a.ReadUInt16();
            ushort reservedFlags = a.ReadUInt16();

            // With versionless set, both reserved words must be zero; otherwise both must be
            // nonzero. Breaking either rule throws.
            if (versionless)
            {
                if (reservedLength != 0 || reservedFlags != 0)
                {
                    throw new InvalidDataException();
                }
            }
            else if (reservedLength == 0 || reservedFlags == 0)
            {
                throw new InvalidDataException();
            }

            // The fixed fields are read in this order: package reference, header length, layout
            // reference, three 16-bit counts, layout and value counts, one 32-bit word that is
            // read and dropped, and the extra block length.
            SetPackageReference(new HashReference<GarneNix.Trees.TreeFile>(a.ReadUInt16()));
            ushort headerLength = a.ReadUInt16();
            SetLayoutReference(new HashReference<EntryFiles.EntryTableFile>(a.ReadUInt16()));
            ushort typeCount = a.ReadUInt16();
            ushort rangeCount = a.ReadUInt16();
            ushort spanCount = a.ReadUInt16();
            uint layoutCount = a.ReadUInt32();
            uint valueCount = a.ReadUInt32();
            a.ReadUInt32();
            uint extraLength = a.ReadUInt32();

            // The method returns false here, before the reserved and header bytes are consumed, so
            // the stream is left mid-header.
            if (pEOI().GEst<EntryFiles.EntryTableFile>(GetLayoutReference()) == null)
            {
                return false;
            }

            // The reserved bytes are skipped. A header length of 0 gives an empty array, and the
            // header keeps its default.
            a.ReadBytes(reservedLength);
            byte[] headerData = a.ReadBytes(headerLength);

            if (headerData.Length != 0)
            {
                using BinaryReader headerReader = new(new MemoryStream(headerData, false));

                // Major and minor come first; then a helper call with argument 0 runs on the
                // header reader; then three 32-bit words complete the version.
                ushort major = headerReader.ReadUInt16();
                ushort minor = headerReader.ReadUInt16();
                BinaryIO.BinaryReaderExtensions.AEfv(headerReader, 0u);
                uint first = headerReader.ReadUInt32();
                uint second = headerReader.ReadUInt32();
                uint third = headerReader.ReadUInt32();
                GarneNix.Trees.FileHeader version = new(major, minor, first, second, third);

                // The name length is checked against the decoded UTF-16 string: a length of 5
                // accepts only a 4-character name. A length of 0 becomes -1 in int arithmetic, so
                // it always throws.
                ushort nameLength = headerReader.ReadUInt16();
                BinaryIO.BinaryReaderExtensions.QEfF(headerReader, 0);
                uint headerFirst = headerReader.ReadUInt32();
                uint headerSecond = headerReader.ReadUInt32();
                string name = BinaryIO.BinaryReaderExtensions.pEfS(headerReader, Encoding.Unicode);

                if (name.Length != nameLength - 1)
                {
                    throw new InvalidDataException();
                }

                SetHeader(new GEKR.VPKKey(version, headerFirst, headerSecond, name));
            }

            // Before each 32-bit type value, a helper runs on the main reader with argument 4.
            // ReadType indexes this list with one byte, so only the first 256 types can be
            // referenced.
            List<QIP.xIG> types = new(typeCount);

            for (int k = 0; k < typeCount; k++)
            {
                BinaryIO.BinaryReaderExtensions.AEfv(a, 4u);
                types.Add((QIP.xIG)a.ReadUInt32());
            }

            // The compact lists use 16-bit pairs widened to uint, so the wide extra block can
            // append larger values to the same lists.
            List<EntryRange> ranges = [];

            for (int k = 0; k < rangeCount; k++)
            {
                ushort baseKey = a.ReadUInt16();
                ushort spanIndex = a.ReadUInt16();
                ranges.Add(new(baseKey, spanIndex));
            }

            List<LayoutSpan> spans = [];

            for (int k = 0; k < spanCount; k++)
            {
                ushort count = a.ReadUInt16();
                ushort start = a.ReadUInt16();
                spans.Add(new(count, start));
            }

            List<LayoutSlot> layouts = [];

            for (uint k = 0; k < layoutCount; k++)
            {
                ushort layoutIndex = a.ReadUInt16();
                ushort firstValue = a.ReadUInt16();
                layouts.Add(new(layoutIndex, firstValue));
            }

            // The extra length is rejected before allocation if it exceeds int.MaxValue or, on a
            // seekable stream, the bytes remaining.
            if (extraLength > int.MaxValue || (a.BaseStream.CanSeek && extraLength > a.BaseStream.Length - a.BaseStream.Position))
            {
                throw new InvalidDataException();
            }

            byte[] extraData = a.ReadBytes((int)extraLength);

            // The extra block holds three 32-bit counts, then 32-bit pairs appended after the
            // compact entries. Indices into the lists therefore continue past the compact counts.
            if (extraData.Length != 0)
            {
                using BinaryReader extraReader = new(new MemoryStream(extraData, false));

                uint extraRangeCount = extraReader.ReadUInt32();
                uint extraSpanCount = extraReader.ReadUInt32();
                uint extraLayoutCount = extraReader.ReadUInt32();

                for (uint k = 0; k < extraRangeCount; k++)
                {
                    uint baseKey = extraReader.ReadUInt32();
                    uint spanIndex = extraReader.ReadUInt32();
                    ranges.Add(new(baseKey, spanIndex));
                }

                for (uint k = 0; k < extraSpanCount; k++)
                {
                    uint count = extraReader.ReadUInt32();
                    uint start = extraReader.ReadUInt32();
                    spans.Add(new(count, start));
                }

                for (uint k = 0; k < extraLayoutCount; k++)
                {
                    uint layoutIndex = extraReader.ReadUInt32();
                    uint firstValue = extraReader.ReadUInt32();
                    layouts.Add(new(layoutIndex, firstValue));
                }

                // Leftover bytes in the extra block throw, so its counts must account for every
                // byte.
                if (extraReader.BaseStream.Position != extraReader.BaseStream.Length)
                {
                    throw new InvalidDataException();
                }
            }

            List<ValueDescriptor> values = [];

            // Kind 1 is inline: a type byte, then metadata index, inline size and reference index.
            // Kind 0 is external: a type byte, a 16-bit size and a 32-bit offset. Any other kind
            // byte throws.
            for (uint k = 0; k < valueCount; k++)
            {
                byte kind = a.ReadByte();

                if (kind == 1)
                {
                    QIP.xIG type = ReadType(a, types);
                    ushort metadataIndex = a.ReadUInt16();
                    ushort inlineSize = a.ReadUInt16();
                    ushort referenceIndex = a.ReadUInt16();
                    values.Add(new(type, metadataIndex, inlineSize, referenceIndex));
                }
                else if (kind == 0)
                {
                    QIP.xIG type = ReadType(a, types);
                    ushort externalSize = a.ReadUInt16();
                    uint offset = a.ReadUInt32();
                    values.Add(new(type, externalSize, offset));
                }
                else
                {
                    throw new InvalidDataException();
                }
            }

            // This is the position just past the value table, which is the base for every external
            // offset.
            long dataStart = a.BaseStream.Position;

            Dictionary<ushort, PackageEntry> result = [];

            for (int k = 0; k < ranges.Count; k++)
            {
                EntryRange range = ranges[k];

                // A span index past the end of the span list encodes a one-slot span directly.
                // With 3 spans, index 7 gives Count 1 and Start 4.
                LayoutSpan span = range.SpanIndex >= spans.Count
                    ? new(1u, (uint)(range.SpanIndex - spans.Count))
                    : spans[(int)range.SpanIndex];

                // Start 2 with Count 3 visits layout slots 2, 3 and 4. A slot past the layout list
                // throws.
                for (uint position = span.Start; position < span.Start + span.Count; position++)
                {
                    if (position >= layouts.Count)
                    {
                        throw new InvalidDataException();
                    }

                    LayoutSlot layout = layouts[(int)position];
                    ushort layoutIndex = (ushort)layout.LayoutIndex;

                    // One resource is built per set in the matched group. Values are taken in
                    // order from FirstValue: FirstValue 10 with 3 sets uses values 10, 11 and 12.
                    EntryGroups.EntryGroup definition = pEOI().GEst<EntryFiles.EntryTableFile>(GetLayoutReference()).GetGroups()[layoutIndex];

                    List<PackageResource> resources = new(definition.GetSets().Count);

                    for (int field = 0; field < definition.GetSets().Count; field++)
                    {
                        long valueIndex = (long)layout.FirstValue + field;

                        // A group with more sets than the remaining descriptors throws instead of
                        // reading past the list.
                        if (valueIndex >= values.Count)
                        {
                            throw new InvalidDataException();
                        }

                        ValueDescriptor value = values[(int)valueIndex];

                        if (value.Kind == 1)
                        {
                            GlobalMetadataReference? metadata = null;

                            // A metadata index of 0 means none; other values are one-based, so 5
                            // becomes GlobalMetadataReference(4).
                            if (value.MetadataIndex != 0)
                            {
                                metadata = new GlobalMetadataReference(value.MetadataIndex - 1);
                            }

                            // The resource id is the set's address. The inline payload pairs the
                            // reference index with the inline size.
                            resources.Add(new(definition.GetSets()[field].GetAddress(), value.Type, metadata, new fENu.NENW(new HashReference<aENr.gENv>(value.ReferenceIndex), value.InlineSize)));
                        }
                        else if (value.Kind == 0)
                        {
                            // The absolute position is baseOffset + dataStart + Offset; for
                            // example 0x100 + 0x40 + 0x20 = 0x160. It is paired with ExternalSize.
                            qENS.pENU external = new(baseOffset + dataStart + value.Offset, value.ExternalSize);
                            resources.Add(new(definition.GetSets()[field].GetAddress(), value.Type, external));
                        }
                    }

                    // The key is BaseKey plus the slot's distance from Start, narrowed to ushort:
                    // BaseKey 100, Start 2, position 4 gives key 102. Dictionary.Add throws if two
                    // ranges produce the same key.
                    ushort key = (ushort)(range.BaseKey + (position - span.Start));
                    result.Add(key, new PackageEntry(new PEKZ.tEKM(GetPackageReference(), key), layoutIndex, resources));
                }
            }

            SetEntries(result);
            return true;
        }

        /// <summary>
        /// Reads one byte as an index into the type table and throws when it falls outside the
        /// list.
        /// </summary>
        private static QIP.xIG ReadType(BinaryReader reader, List<QIP.xIG> types)
        {
            byte typeIndex = reader.ReadByte();

            if (typeIndex >= types.Count)
            {
                throw new InvalidDataException();
            }

            return types[typeIndex];
        }

        /// <summary>
        /// Maps a run of keys starting at BaseKey to a span, or to a single slot when SpanIndex
        /// exceeds the span list.
        /// </summary>
        private struct EntryRange
        {
            public uint BaseKey;
            public uint SpanIndex;

            public EntryRange(uint baseKey, uint spanIndex)
            {
                BaseKey = baseKey;
                SpanIndex = spanIndex;
            }
        }

        /// <summary>
        /// A run of Count consecutive layout slots beginning at Start.
        /// </summary>
        private struct LayoutSpan
        {
            public uint Count;
            public uint Start;

            public LayoutSpan(uint count, uint start)
            {
                Count = count;
                Start = start;
            }
        }

        /// <summary>
        /// Names an entry group by LayoutIndex and the first value descriptor its sets consume.
        /// </summary>
        private struct LayoutSlot
        {
            public uint LayoutIndex;
            public uint FirstValue;

            public LayoutSlot(uint layoutIndex, uint firstValue)
            {
                LayoutIndex = layoutIndex;
                FirstValue = firstValue;
            }
        }

        /// <summary>
        /// Kind 1 uses the metadata, inline size and reference fields; kind 0 uses ExternalSize and
        /// Offset. Each constructor zeroes the fields of the other kind.
        /// </summary>
        private struct ValueDescriptor
        {
            public byte Kind;
            public QIP.xIG Type;
            public ushort MetadataIndex;
            public ushort InlineSize;
            public ushort ReferenceIndex;
            public ushort ExternalSize;
            public uint Offset;

            public ValueDescriptor(QIP.xIG type, ushort metadataIndex, ushort inlineSize, ushort referenceIndex)
            {
                Kind = 1;
                Type = type;
                MetadataIndex = metadataIndex;
                InlineSize = inlineSize;
                ReferenceIndex = referenceIndex;
                ExternalSize = 0;
                Offset = 0u;
            }

            public ValueDescriptor(QIP.xIG type, ushort externalSize, uint offset)
            {
                Kind = 0;
                Type = type;
                MetadataIndex = 0;
                InlineSize = 0;
                ReferenceIndex = 0;
                ExternalSize = externalSize;
                Offset = offset;
            }
        }
    }
}

namespace HashToolkit.Packages.Entries
{
    /// <summary>
    /// Holds a parsed entry's reference, its entry group index and its resources, all fixed at
    /// construction.
    /// </summary>
    public class PackageEntry
    {
        private readonly PEKZ.tEKM reference;
        private readonly ushort layoutIndex;
        private readonly IReadOnlyList<Resources.PackageResource> resources;

        internal PackageEntry(PEKZ.tEKM entryReference, ushort entryLayoutIndex, IReadOnlyList<Resources.PackageResource> entryResources)
        {
            reference = entryReference;
            layoutIndex = entryLayoutIndex;
            resources = entryResources;
        }

        public PEKZ.tEKM GetReference() => reference;

        public ushort GetLayoutIndex() => layoutIndex;

        public IReadOnlyList<Resources.PackageResource> GetResources() => resources;
    }
}

namespace HashToolkit.Packages.Resources
{
    /// <summary>
    /// Each constructor sets either inline or external data and leaves the other null. Metadata is
    /// only ever set alongside inline data.
    /// </summary>
    public class PackageResource
    {
        private readonly ushort id;
        private readonly QIP.xIG type;
        private readonly GlobalMetadataReference? metadata;
        private readonly fENu.NENW? inlineData;
        private readonly qENS.pENU? externalData;

        public ushort GetId() => id;
        public QIP.xIG Type => type;
        public GlobalMetadataReference? GetMetadata() => metadata;
        public fENu.NENW? GetInlineData() => inlineData;
        public qENS.pENU? GetExternalData() => externalData;

        internal PackageResource(ushort resourceId, QIP.xIG resourceType, GlobalMetadataReference? metadataReference, fENu.NENW inline)
        {
            id = resourceId;
            type = resourceType;
            metadata = metadataReference;
            inlineData = inline;
            externalData = null;
        }

        internal PackageResource(ushort resourceId, QIP.xIG resourceType, qENS.pENU external)
        {
            id = resourceId;
            type = resourceType;
            metadata = null;
            inlineData = null;
            externalData = external;
        }
    }
}
