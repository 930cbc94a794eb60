namespace GameFormatReader.Common.Data.HashFont
{
    using AEfQ;
    using aENr;
    using NEKz;
    using qEf2;
    using qEsk;
    using SEBZ;
    using System.Collections.Generic;
    using System.IO;
    using zENA;

    /// <summary>
    /// Root section of a font library: counts, then five tables of 16-bit indexes into the owning
    /// library's item list, kept as typed references to resolve later.
    /// </summary>
    public class HashFontRoot : iEKb
    {
        private HEsm kind;
        private IReadOnlyList<HashReference<mEfH>> primaryReferences;
        private IReadOnlyList<HashReference<sEN0>> secondaryReferences;
        private IReadOnlyList<HashReference<cEBM>> tertiaryReferences;
        private IReadOnlyList<HashReference<HashLabelTable>> labelTableReferences;
        private IReadOnlyList<HashReference<gENv>> extraReferences;
        private HashReference<cEBM>? defaultReference;


        public HEsm GetKind() { return kind; }

        private void SetKind(HEsm value)
        {
            kind = value;
        }


        public IReadOnlyList<HashReference<mEfH>> GetPrimaryReferences() { return primaryReferences; }

        private void SetPrimaryReferences(IReadOnlyList<HashReference<mEfH>> value)
        {
            primaryReferences = value;
        }


        public IReadOnlyList<HashReference<sEN0>> GetSecondaryReferences() { return secondaryReferences; }

        private void SetSecondaryReferences(IReadOnlyList<HashReference<sEN0>> value)
        {
            secondaryReferences = value;
        }


        public IReadOnlyList<HashReference<cEBM>> GetTertiaryReferences() { return tertiaryReferences; }

        private void SetTertiaryReferences(IReadOnlyList<HashReference<cEBM>> value)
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


        public HashReference<cEBM>? GetDefaultReference() { return defaultReference; }

        private void SetDefaultReference(HashReference<cEBM>? value)
        {
            defaultReference = value;
        }


        /// <summary>
        /// Reads the fixed header, then the five reference tables in the order the counts were
        /// read; returns true only after every table is read, so the library's retry loop treats it
        /// as done.
        /// </summary>
        protected override bool wnJA(BinaryReader reader)
        {
            SetKind((HEsm)reader.ReadUInt16());
            // Two bytes are skipped here and their value is kept nowhere.
            reader.ReadUInt16();
            // Check helper from qEf2.REfT, called with 0; the same call appears after the counts.
            qEf2.REfT.QEfF(reader, 0);
            ushort primaryCount = reader.ReadUInt16();
            ushort secondaryCount = reader.ReadUInt16();
            ushort tertiaryCount = reader.ReadUInt16();
            // The default reference sits between the tertiary count and the label table count, so
            // reordering these reads shifts every later field.
            ushort defaultIndex = reader.ReadUInt16();
            // 65535 (0xFFFF) means no default, giving a null reference rather than an index.
            if (defaultIndex == 65535)
            {
                SetDefaultReference(null);
            }
            else
            {
                SetDefaultReference(new HashReference<cEBM>(defaultIndex));
            }

            ushort labelTableCount = reader.ReadUInt16();
            ushort extraCount = reader.ReadUInt16();
            qEf2.REfT.QEfF(reader, 0);

            // Each table is a run of unsigned 16-bit indexes, two bytes per entry; a count of 0
            // gives an empty list, never null.
            var primary = new List<HashReference<mEfH>>(primaryCount);
            for (int i = 0; i < primaryCount; ++i)
            {
                primary.Add(new HashReference<mEfH>(reader.ReadUInt16()));
            }

            SetPrimaryReferences(primary);

            var secondary = new List<HashReference<sEN0>>(secondaryCount);
            for (int i = 0; i < secondaryCount; ++i)
            {
                secondary.Add(new HashReference<sEN0>(reader.ReadUInt16()));
            }

            SetSecondaryReferences(secondary);

            var tertiary = new List<HashReference<cEBM>>(tertiaryCount);
            for (int i = 0; i < tertiaryCount; ++i)
            {
                tertiary.Add(new HashReference<cEBM>(reader.ReadUInt16()));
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
            return true;
        }
    }
}
