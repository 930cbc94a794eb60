using System;
using System.IO;
using System.Text;
using GameFormatReader.Common.Data.HashFont;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class LabelTableTests
    {
        // Header (-, nodes, labels, 0, -), node headers (0, parent, child nodes, first child node,
        // child labels, first child label, name length, -, name offset), label headers (-, parent,
        // -, name length, name offset), then the UTF-16 name pool "rootsubab".
        private static byte[] Table(ushort firstChildLabel = 0)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((ushort)0); w.Write((ushort)2); w.Write((ushort)2); w.Write((ushort)0); w.Write(0u);
            // The child node is listed before its parent, so parents are linked in a second pass.
            foreach (ushort v in new ushort[] { 0, 1, 0, 0, 2, firstChildLabel, 3, 0 }) w.Write(v); w.Write(4u);   // "sub"
            foreach (ushort v in new ushort[] { 0, 65535, 1, 0, 0, 0, 4, 0 }) w.Write(v); w.Write(0u);            // "root"
            foreach (ushort v in new ushort[] { 0, 0, 0, 1 }) w.Write(v); w.Write(7u);                              // "a"
            foreach (ushort v in new ushort[] { 0, 0, 0, 1 }) w.Write(v); w.Write(8u);                              // "b"
            w.Write(Encoding.Unicode.GetBytes("rootsubab"));
            w.Flush();
            return ms.ToArray();
        }

        [Fact]
        public void LabelTable_BuildsTheNodeTreeAndKeepsLabelsInFileOrder()
        {
            var table = new HashLabelTable();
            using (var reader = new BinaryReader(new MemoryStream(Table())))
            {
                Assert.True(table.Parse(reader));
            }

            Assert.Equal(new[] { "a", "b" }, new[] { table.GetLabels()[0].Name, table.GetLabels()[1].Name });
            NEBs.iEBf sub = table.GetLabels()[0].Parent;
            Assert.Equal("sub", sub.Name);
            Assert.Equal("root", sub.Parent.Name);
            Assert.Null(sub.Parent.Parent);
            Assert.Same(sub, Assert.Single(sub.Parent.Children));
            Assert.Equal(new rEBW.VEB4[] { table.GetLabels()[0], table.GetLabels()[1] }, sub.Children);
        }

        [Fact]
        public void LabelTable_ChildLabelsPastTheEndThrow()
        {
            using (var reader = new BinaryReader(new MemoryStream(Table(firstChildLabel: 1))))
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => new HashLabelTable().Parse(reader));
            }
        }
    }
}
