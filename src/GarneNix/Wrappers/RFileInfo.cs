using System.Collections.Generic;
using System.IO;
using System.Text;
using static GarneNix.Wrappers.WindowsPrivateResourceIndexerNative;

namespace GarneNix.Wrappers
{
    /// <summary>
    /// A package resource index file (resources.pri) as read by Parse: its table of sections, read
    /// into memory, each section parsed on first use by GetSection. Offsets handed out
    /// (EntryLocation) are absolute in the file, so the caller may read values from its own stream.
    /// </summary>
    public sealed class RFileInfo
    {
        private const int SectionHeaderLength = 32;
        private const int SectionFooterLength = 8;

        private readonly List<TocEntry> toc = new List<TocEntry>();
        private readonly Dictionary<int, Section> parsed = new Dictionary<int, Section>();

        private sealed class TocEntry
        {
            public string Identifier = "";
            public long ContentOffset;
            public byte[] Content = new byte[0];
        }

        private RFileInfo()
        {
        }

        /// <summary>The descriptor section ([mrm_pridescex]), listing the file's other sections by kind.</summary>
        public DescriptorSection DescriptorSection { get; private set; } = null!;

        /// <summary>
        /// Reads the header, the table of contents and every section's content from the stream,
        /// which is left open. Throws InvalidDataException when the stream is no resource index.
        /// </summary>
        public static RFileInfo Parse(Stream stream)
        {
            var file = new RFileInfo();
            long start = stream.Position;
            var reader = new BinaryReader(stream, Encoding.ASCII, true);

            string magic = new string(reader.ReadChars(8));
            if (magic != "mrm_pri0" && magic != "mrm_pri1" && magic != "mrm_pri2" && magic != "mrm_prif")
            {
                throw new InvalidDataException("Not a resource index file: " + magic);
            }
            reader.ReadUInt16();
            reader.ReadUInt16();
            reader.ReadUInt32(); // total file size
            uint tocOffset = reader.ReadUInt32();
            uint sectionStartOffset = reader.ReadUInt32();
            ushort numSections = reader.ReadUInt16();

            stream.Seek(start + tocOffset, SeekOrigin.Begin);
            var entries = new List<(string identifier, uint offset, uint length)>();
            for (int i = 0; i < numSections; i++)
            {
                string identifier = new string(reader.ReadChars(16));
                reader.ReadUInt16(); // flags
                reader.ReadUInt16(); // section flags
                reader.ReadUInt32(); // section qualifier
                uint sectionOffset = reader.ReadUInt32();
                uint sectionLength = reader.ReadUInt32();
                entries.Add((identifier, sectionOffset, sectionLength));
            }

            foreach (var (identifier, offset, length) in entries)
            {
                long sectionStart = start + sectionStartOffset + offset;
                if (length < SectionHeaderLength + SectionFooterLength)
                {
                    throw new InvalidDataException("Section too short: " + identifier);
                }
                stream.Seek(sectionStart, SeekOrigin.Begin);
                string headerIdentifier = new string(reader.ReadChars(16));
                if (headerIdentifier != identifier)
                {
                    throw new InvalidDataException("Section header does not match the table: " + identifier);
                }
                stream.Seek(sectionStart + SectionHeaderLength, SeekOrigin.Begin);
                int contentLength = (int)(length - SectionHeaderLength - SectionFooterLength);
                file.toc.Add(new TocEntry
                {
                    Identifier = identifier,
                    ContentOffset = sectionStart + SectionHeaderLength - start,
                    Content = reader.ReadBytes(contentLength),
                });
            }

            for (int i = 0; i < file.toc.Count; i++)
            {
                if (file.toc[i].Identifier == "[mrm_pridescex]\0")
                {
                    file.DescriptorSection = file.GetSection<DescriptorSection>(new SectionRef(i));
                    break;
                }
            }
            if (file.DescriptorSection == null)
            {
                throw new InvalidDataException("The resource index has no descriptor section.");
            }
            return file;
        }

        /// <summary>The section the reference points at, parsed on first use.</summary>
        public T GetSection<T>(SectionRef reference) where T : Section
        {
            if (!parsed.TryGetValue(reference.Index, out Section section))
            {
                if (reference.Index < 0 || reference.Index >= toc.Count)
                {
                    throw new InvalidDataException("No section " + reference.Index);
                }
                TocEntry entry = toc[reference.Index];
                section = Section.Create(this, entry.Identifier, entry.Content, entry.ContentOffset);
                parsed[reference.Index] = section;
            }
            return section as T ?? throw new InvalidDataException("Section " + reference.Index + " is a " + toc[reference.Index].Identifier.TrimEnd('\0', ' '));
        }

        /// <summary>The named item (scope path and name) of a resource map.</summary>
        public ResourceMapItem GetResourceMapItem(ResourceMapItemRef reference)
        {
            return GetSection<HierarchicalSchemaSection>(reference.SchemaSection).Items[reference.ItemIndex];
        }

        /// <summary>The referenced file a candidate names, with its full path.</summary>
        public NamedResource GetNamedResource(NamedResourceKey key)
        {
            foreach (ushort index in DescriptorSection.NamedResourceSections)
            {
                var files = GetSection<NamedResourceSection>(new SectionRef(index)).Files;
                if (key.FileIndex < files.Count)
                {
                    return files[key.FileIndex];
                }
            }
            throw new InvalidDataException("No referenced file " + key.FileIndex);
        }

        /// <summary>Where a data item (a string or blob of a [mrm_dataitem] section) lies in the file.</summary>
        public EntryLocation GetEmbeddedData(EmbeddedDataKey key)
        {
            return GetSection<DataItemSection>(key.Section).Items[key.ItemIndex];
        }
    }
}
