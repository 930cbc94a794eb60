using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarneNix.Wrappers;
using Xunit;
using static GarneNix.Wrappers.WindowsPrivateResourceIndexerNative;

namespace GarneNix.Tests.Graphics
{
    // The universal-app icon loader (RIEU.11) reads a package's resources.pri: a resource named
    // \Files\<logo>, its candidates, and each candidate's qualifiers and value. The file here is
    // built in the test: one logo with one scale-200 candidate stored in the resource map.
    public class PriReaderTests
    {
        [Fact]
        public void Logo_Candidate_HasItsFullName_Qualifier_AndValueAtTheGivenOffset()
        {
            byte[] pri = BuildPri("Logo.png", "200", "Assets\\Logo.scale-200.png");
            using var stream = new MemoryStream(pri);

            RFileInfo file = RFileInfo.Parse(stream);
            var mapRef = Assert.Single(file.DescriptorSection.ResourceMapSections);
            var map = file.GetSection<ResourceMapSection>(mapRef);
            Assert.Null(map.SchemaReference);
            var decisions = file.GetSection<DecisionInfoSection>(map.DecisionInfoReference);
            var set = Assert.Single(map.CandidateSets.Values);
            Assert.Equal("\\Files\\Logo.png", file.GetResourceMapItem(set.ResourceMapItem).FullName);

            var candidate = Assert.Single(set.ResourceCandidates);
            Assert.Equal(ResourceValueType.Utf16StringLegacy, candidate.Type);
            Assert.Null(candidate.NamedResourceKey);
            var qualifier = Assert.Single(decisions.QualifierSets[candidate.Index].RequiredQualifiers);
            Assert.Equal("Scale", qualifier.Type.ToString());
            Assert.Equal("200", qualifier.Value);

            EntryLocation location = candidate.EmbeddedDataSection!.Value;
            string value = Encoding.Unicode.GetString(pri, (int)location.IntoFile, (int)location.Length).TrimEnd('\0');
            Assert.Equal("Assets\\Logo.scale-200.png", value);
        }

        [Fact]
        public void NotAResourceIndex_Throws()
        {
            using var stream = new MemoryStream(Encoding.ASCII.GetBytes("PK\u0003\u0004 not a pri file at all, just bytes"));
            Assert.Throws<InvalidDataException>(() => RFileInfo.Parse(stream));
        }

        private static byte[] BuildPri(string itemName, string scale, string candidateValue)
        {
            var sections = new List<(string id, byte[] content)>
            {
                ("[mrm_pridescex]\0", Descriptor()),
                ("[mrm_hschema]  \0", Schema(itemName)),
                ("[mrm_decn_info]\0", DecisionInfo(scale)),
                ("[mrm_res_map__]\0", ResourceMap(candidateValue)),
            };

            var body = new MemoryStream();
            var offsets = new List<(uint offset, uint length)>();
            foreach (var (id, content) in sections)
            {
                uint length = (uint)(32 + content.Length + 8);
                offsets.Add(((uint)body.Length, length));
                var w = new BinaryWriter(body);
                w.Write(Encoding.ASCII.GetBytes(id));
                w.Write(0u); w.Write((ushort)0); w.Write((ushort)0); w.Write(length); w.Write(0u);
                w.Write(content);
                w.Write(0xDEF5FADEu); w.Write(length);
            }

            uint tocOffset = 32;
            uint sectionStart = tocOffset + (uint)(32 * sections.Count);
            var file = new MemoryStream();
            var f = new BinaryWriter(file);
            f.Write(Encoding.ASCII.GetBytes("mrm_pri2"));
            f.Write((ushort)0); f.Write((ushort)1);
            f.Write(sectionStart + (uint)body.Length + 16);
            f.Write(tocOffset); f.Write(sectionStart);
            f.Write((ushort)sections.Count); f.Write((ushort)0xFFFF); f.Write(0u);
            for (int i = 0; i < sections.Count; i++)
            {
                f.Write(Encoding.ASCII.GetBytes(sections[i].id));
                f.Write((ushort)0); f.Write((ushort)0); f.Write(0u);
                f.Write(offsets[i].offset); f.Write(offsets[i].length);
            }
            f.Write(body.ToArray());
            return file.ToArray();
        }

        private static byte[] Content(System.Action<BinaryWriter> write)
        {
            var m = new MemoryStream();
            write(new BinaryWriter(m, Encoding.Unicode));
            return m.ToArray();
        }

        private static void Utf16z(BinaryWriter w, string s) => w.Write(Encoding.Unicode.GetBytes(s + "\0"));

        // Sections: 0 descriptor, 1 schema, 2 decision info, 3 resource map.
        private static byte[] Descriptor() => Content(w =>
        {
            foreach (ushort v in new ushort[] { 0, 0xFFFF, 0, 1, 1, 1, 3, 0, 0, 0, 1, 2, 3 }) { w.Write(v); }
        });

        private static byte[] Schema(string itemName) => Content(w =>
        {
            w.Write((ushort)1); w.Write((ushort)2); w.Write((ushort)2); w.Write((ushort)0);
            w.Write((ushort)1); w.Write((ushort)0); w.Write(0u); w.Write(0u);
            w.Write(2u); w.Write(1u); // scopes: root, Files; items: the logo
            Utf16z(w, "u"); Utf16z(w, "n");
            w.Write((ushort)0); w.Write((ushort)64); w.Write((ushort)0);
            w.Write(3u); w.Write(2u); w.Write(1u);
            w.Write((uint)("Files\0" + itemName + "\0").Length); w.Write(0u);
            // parent, full path length, upper-case first char, name length, flags, name offset, index
            void Entry(ushort parent, ushort fullPath, byte flags, ushort nameOffset, ushort index)
            {
                w.Write(parent); w.Write(fullPath); w.Write((ushort)0); w.Write((byte)0); w.Write(flags); w.Write(nameOffset); w.Write(index);
            }
            Entry(0, 0, 0x10, 0, 0);
            Entry(0, 6, 0x10, 0, 1);
            Entry(1, (ushort)(7 + itemName.Length), 0, 6, 0);
            w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)0);
            w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)2); w.Write((ushort)0);
            w.Write((ushort)0);
            Utf16z(w, "Files"); Utf16z(w, itemName);
        });

        private static byte[] DecisionInfo(string scale) => Content(w =>
        {
            foreach (ushort v in new ushort[] { 1, 1, 1, 1, 2, 0 }) { w.Write(v); }
            w.Write((ushort)1); w.Write((ushort)1); // decision 0: index table [1], one set
            w.Write((ushort)0); w.Write((ushort)1); // set 0: index table [0], one qualifier
            w.Write((ushort)0); w.Write((ushort)500); w.Write((ushort)0); w.Write((ushort)0);
            w.Write((ushort)0); w.Write((ushort)QualifierType.Scale); w.Write((ushort)0); w.Write((ushort)0); w.Write(0u);
            w.Write((ushort)0); w.Write((ushort)0);
            Utf16z(w, scale);
        });

        private static byte[] ResourceMap(string value) => Content(w =>
        {
            byte[] data = Encoding.Unicode.GetBytes(value + "\0");
            w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)0); w.Write((ushort)2);
            w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)0);
            w.Write(1u); w.Write(1u); w.Write((uint)data.Length); w.Write(0u);
            w.Write(4u); w.Write((uint)ResourceValueType.Utf16StringLegacy);
            w.Write((ushort)0); w.Write((ushort)0); // item 0 -> item info 0 (no group table)
            w.Write((ushort)0); w.Write((ushort)0); // item info: decision 0, first candidate 0
            w.Write((byte)0); w.Write((byte)0); w.Write((ushort)data.Length); w.Write(0u);
            w.Write(data);
        });
    }
}
