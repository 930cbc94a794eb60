/*
 * Reads the root record of a library from a binary stream: a short header holding a kind value,
 * five counts and an optional default index, followed by five back-to-back arrays of 16-bit item
 * indices. Each index is wrapped in a HashReference whose type argument names the kind of item
 * expected at that slot, and HashLibrary.Resolve turns it into an item by indexing the library's
 * item list. All setters are private, so the lists and the default reference are only filled by
 * wnJA. HashLibrary.GetRoot finds the single instance of this class among the parsed items.
 */
namespace GameFormatReader.Common.Data.HashFont
{
    using aENr;
    using EntryFiles;
    using GarneNix.Trees;
    using HashToolkit.Packages;
    using NEKz;
    using BinaryIO;
    using qEsk;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Parsed by HashLibrary through the iEKb base, which calls the wnJA override with the reader
    /// already positioned at this item's data.
    /// </summary>
    public class HashFontRoot : iEKb
    {
        /// <summary>
        /// Raw 16-bit value from the first header field, cast to HEsm without any range check.
        /// </summary>
        private HEsm kind;
        private IReadOnlyList<HashReference<TreeFile>> primaryReferences;
        private IReadOnlyList<HashReference<EntryTableFile>> secondaryReferences;
        private IReadOnlyList<HashReference<PackageCollection3>> tertiaryReferences;
        private IReadOnlyList<HashReference<HashLabelTable>> labelTableReferences;
        private IReadOnlyList<HashReference<gENv>> extraReferences;
        /// <summary>
        /// Null when the stored default index is 65535; otherwise it refers to an item in the
        /// library's item list.
        /// </summary>
        private HashReference<PackageCollection3>? defaultReference;


        public HEsm GetKind() { return kind; }

        private void SetKind(HEsm value)
        {
            kind = value;
        }


        public IReadOnlyList<HashReference<TreeFile>> GetPrimaryReferences() { return primaryReferences; }

        private void SetPrimaryReferences(IReadOnlyList<HashReference<TreeFile>> value)
        {
            primaryReferences = value;
        }


        public IReadOnlyList<HashReference<EntryTableFile>> GetSecondaryReferences() { return secondaryReferences; }

        private void SetSecondaryReferences(IReadOnlyList<HashReference<EntryTableFile>> value)
        {
            secondaryReferences = value;
        }


        public IReadOnlyList<HashReference<PackageCollection3>> GetTertiaryReferences() { return tertiaryReferences; }

        private void SetTertiaryReferences(IReadOnlyList<HashReference<PackageCollection3>> value)
        {
            tertiaryReferences = value;
        }


        public IReadOnlyList<HashReference<HashLabelTable>> GetLabelTableReferences() { return labelTableReferences; }

        private void SetLabelTableReferences(IReadOnlyList<HashReference<HashLabelTable>> value)
        {
            labelTableReferences = value;
        }


        public IReadOnlyList<HashReference<gENv>> GetExtraReferences() { return extraReferences; }

        private void SetExtraReferences(IReadOnlyList<HashReference<gENv>> value)
        {
            extraReferences = value;
        }


        public HashReference<PackageCollection3>? GetDefaultReference() { return defaultReference; }

        private void SetDefaultReference(HashReference<PackageCollection3>? value)
        {
            defaultReference = value;
        }


        /// <summary>
        /// The stream layout is fixed and read strictly in order: kind, one discarded ushort, a
        /// check, four ushorts, two more counts, a second check, then the five index arrays.
        /// Reading a field out of order would shift every later field.
        /// </summary>
        protected override bool wnJA(BinaryReader reader)
        {
            SetKind((HEsm)reader.ReadUInt16());
            // This value is read only to move past it; nothing keeps it.
            reader.ReadUInt16();
            // Check helper from BinaryIO.BinaryReaderExtensions, called with 0; the same call appears after the counts.
            BinaryIO.BinaryReaderExtensions.QEfF(reader, 0);
            // The label-table and extra counts are not stored next to these three; they follow
            // defaultIndex in the stream.
            ushort primaryCount = reader.ReadUInt16();
            ushort secondaryCount = reader.ReadUInt16();
            ushort tertiaryCount = reader.ReadUInt16();
            ushort defaultIndex = reader.ReadUInt16();
            // 65535 (0xFFFF) is the "no default" sentinel. For example, a stored 3 becomes a
            // reference to item 3 of the library, while 65535 leaves GetDefaultReference returning
            // null.
            if (defaultIndex == 65535)
            {
                SetDefaultReference(null);
            }
            else
            {
                SetDefaultReference(new HashReference<PackageCollection3>(defaultIndex));
            }

            ushort labelTableCount = reader.ReadUInt16();
            ushort extraCount = reader.ReadUInt16();
            BinaryIO.BinaryReaderExtensions.QEfF(reader, 0);

            // A count of zero yields an empty list rather than null, so callers can enumerate
            // every list without a null check.
            var primary = new List<HashReference<TreeFile>>(primaryCount);
            // Each entry is one ushort, so an array of primaryCount 2 takes 4 bytes, and the next
            // array begins right after it.
            for (int i = 0; i < primaryCount; ++i)
            {
                primary.Add(new HashReference<TreeFile>(reader.ReadUInt16()));
            }

            SetPrimaryReferences(primary);

            var secondary = new List<HashReference<EntryTableFile>>(secondaryCount);
            for (int i = 0; i < secondaryCount; ++i)
            {
                secondary.Add(new HashReference<EntryTableFile>(reader.ReadUInt16()));
            }

            SetSecondaryReferences(secondary);

            var tertiary = new List<HashReference<PackageCollection3>>(tertiaryCount);
            for (int i = 0; i < tertiaryCount; ++i)
            {
                tertiary.Add(new HashReference<PackageCollection3>(reader.ReadUInt16()));
            }

            SetTertiaryReferences(tertiary);

            var labelTables = new List<HashReference<HashLabelTable>>(labelTableCount);
            for (int i = 0; i < labelTableCount; ++i)
            {
                labelTables.Add(new HashReference<HashLabelTable>(reader.ReadUInt16()));
            }

            SetLabelTableReferences(labelTables);

            var extra = new List<HashReference<gENv>>(extraCount);
            for (int i = 0; i < extraCount; ++i)
            {
                extra.Add(new HashReference<gENv>(reader.ReadUInt16()));
            }

            SetExtraReferences(extra);
            // This method always returns true, so HashLibrary's retry loop marks a root as parsed
            // on its first attempt.
            return true;
        }
    }
}
