/*
 * Reads a tree of named nodes and labels from a binary stream. A header gives the counts, and
 * fixed-size node records and label records follow. A pool of UTF-16 names comes next, and each
 * record points into it by offset. wnJA makes several passes in a set order: it creates all nodes,
 * links each node to its parent, creates labels attached to their parent nodes, and then hands
 * each node its children, taken from contiguous runs of nodes and labels. Only the flat label list
 * is kept; HashLibrary.ResolveLabel indexes into it.
 */
namespace GameFormatReader.Common.Data.HashFont
{
    using NEBs;
    using NEKz;
    using pEBh;
    using BinaryIO;
    using rEBW;
    using System.Collections.Generic;
    using System.IO;

    public class HashLabelTable : iEKb
    {
        /// <summary>
        /// Labels in record order, so a label's index in the file is its index here.
        /// </summary>
        private IReadOnlyList<pEBJ> labels;


        public IReadOnlyList<pEBJ> GetLabels() { return labels; }

        private void SetLabels(IReadOnlyList<pEBJ> value)
        {
            labels = value;
        }


        /// <summary>
        /// The order of the passes matters. Parent indices may point forward, so every node must
        /// exist before linking. Child ranges refer to labels, so labels must be built before the
        /// last pass.
        /// </summary>
        protected override bool wnJA(BinaryReader reader)
        {
            // Read only to move past it; the ushort here and the uint after the check are not
            // kept.
            reader.ReadUInt16();
            ushort nodeCount = reader.ReadUInt16();
            ushort labelCount = reader.ReadUInt16();
            BinaryIO.BinaryReaderExtensions.QEfF(reader, 0);
            reader.ReadUInt32();

            var nodeHeaders = new List<NodeHeader>(nodeCount);
            for (int i = 0; i < nodeCount; ++i)
            {
                // The check runs once at the start of every node record, before its fields.
                BinaryIO.BinaryReaderExtensions.QEfF(reader, 0);
                ushort parentIndex = reader.ReadUInt16();
                ushort childNodeCount = reader.ReadUInt16();
                ushort firstChildNodeIndex = reader.ReadUInt16();
                ushort childLabelCount = reader.ReadUInt16();
                ushort firstChildLabelIndex = reader.ReadUInt16();
                ushort nameLength = reader.ReadUInt16();
                ushort extra = reader.ReadUInt16();
                uint nameOffset = reader.ReadUInt32();
                nodeHeaders.Add(new NodeHeader(parentIndex, childNodeCount, firstChildNodeIndex, childLabelCount, firstChildLabelIndex, nameLength, extra, nameOffset));
            }

            var labelHeaders = new List<LabelHeader>(labelCount);
            for (int i = 0; i < labelCount; ++i)
            {
                // Each label record starts with a ushort that is read only to move past it.
                reader.ReadUInt16();
                ushort parentIndex = reader.ReadUInt16();
                ushort unknown = reader.ReadUInt16();
                ushort nameLength = reader.ReadUInt16();
                uint nameOffset = reader.ReadUInt32();
                labelHeaders.Add(new LabelHeader(parentIndex, unknown, nameLength, nameOffset));
            }

            // The name pool starts right where the last label record ends. Offsets count UTF-16
            // code units, hence the ×2: a NameOffset of 5 seeks to stringBase + 10 bytes.
            long stringBase = reader.BaseStream.Position;
            var nodes = new List<iEBf>(nodeCount);
            for (int i = 0; i < nodeCount; ++i)
            {
                reader.BaseStream.Seek(stringBase + nodeHeaders[i].NameOffset * 2u, SeekOrigin.Begin);
                string name = BinaryIO.BinaryReaderExtensions.BEfU(reader, System.Text.Encoding.Unicode, nodeHeaders[i].NameLength);
                // Nodes are created without a parent because a parent may appear later in the
                // list; the next loop links them.
                nodes.Add(new iEBf(null, name));
            }

            for (int i = 0; i < nodeCount; ++i)
            {
                // 65535 marks a node with no parent, which keeps the null it was created with.
                if (nodeHeaders[i].ParentIndex == 65535)
                {
                    continue;
                }

                // Any ParentIndex other than 65535 must be below nodeCount, or the List indexer
                // throws ArgumentOutOfRangeException.
                nodes[i].sEBD(nodes[nodeHeaders[i].ParentIndex]);
            }

            var labelList = new List<pEBJ>(labelCount);
            for (int i = 0; i < labelCount; ++i)
            {
                reader.BaseStream.Seek(stringBase + labelHeaders[i].NameOffset * 2u, SeekOrigin.Begin);
                string name = BinaryIO.BinaryReaderExtensions.BEfU(reader, System.Text.Encoding.Unicode, labelHeaders[i].NameLength);
                iEBf parent = null;
                // Labels with the 65535 sentinel get a null parent.
                if (labelHeaders[i].ParentIndex != 65535)
                {
                    parent = nodes[labelHeaders[i].ParentIndex];
                }

                labelList.Add(new pEBJ(parent, name));
            }

            for (int i = 0; i < nodeCount; ++i)
            {
                // Children are ordered with all child nodes first, then all child labels. For
                // example, FirstChildNodeIndex 2 with ChildNodeCount 3 adds nodes 2, 3 and 4, and
                // then the label run follows.
                var children = new List<rEBW.VEB4>(nodeHeaders[i].ChildNodeCount + nodeHeaders[i].ChildLabelCount);
                for (int j = 0; j < nodeHeaders[i].ChildNodeCount; ++j)
                {
                    // Runtime casts; both iEBf and pEBJ items are stored in the same VEB4 list.
                    children.Add((rEBW.VEB4)nodes[nodeHeaders[i].FirstChildNodeIndex + j]);
                }

                for (int j = 0; j < nodeHeaders[i].ChildLabelCount; ++j)
                {
                    children.Add((rEBW.VEB4)labelList[nodeHeaders[i].FirstChildLabelIndex + j]);
                }

                // Runs only after all labels exist, so every index in the label range can be
                // resolved.
                nodes[i].NEBK(children);
            }

            SetLabels(labelList);
            return true;
        }


        /// <summary>
        /// One node record as read from the stream, kept only for the later passes of wnJA.
        /// </summary>
        private struct NodeHeader
        {
            public ushort ParentIndex;
            public ushort ChildNodeCount;
            public ushort FirstChildNodeIndex;
            public ushort ChildLabelCount;
            public ushort FirstChildLabelIndex;
            public ushort NameLength;
            public ushort Extra;
            public uint NameOffset;


            public NodeHeader(ushort parentIndex, ushort childNodeCount, ushort firstChildNodeIndex, ushort childLabelCount, ushort firstChildLabelIndex, ushort nameLength, ushort extra, uint nameOffset)
            {
                ParentIndex = parentIndex;
                ChildNodeCount = childNodeCount;
                FirstChildNodeIndex = firstChildNodeIndex;
                ChildLabelCount = childLabelCount;
                FirstChildLabelIndex = firstChildLabelIndex;
                NameLength = nameLength;
                Extra = extra;
                NameOffset = nameOffset;
            }
        }


        /// <summary>
        /// One label record minus its leading ushort, which is not kept.
        /// </summary>
        private struct LabelHeader
        {
            public ushort ParentIndex;
            public ushort Unknown;
            public ushort NameLength;
            public uint NameOffset;


            public LabelHeader(ushort parentIndex, ushort unknown, ushort nameLength, uint nameOffset)
            {
                ParentIndex = parentIndex;
                Unknown = unknown;
                NameLength = nameLength;
                NameOffset = nameOffset;
            }
        }
    }
}
