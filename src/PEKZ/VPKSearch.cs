/*
 * Pairs a hash reference to a tree file with an int start value; the struct only stores both.
 */
using rEK1;
using GameFormatReader.Common.Data.HashFont;
using GarneNix.Trees;

namespace PEKZ
{
    public struct VPKSearch
    {
        internal HashReference<TreeFile> node;
        internal int start;

        internal VPKSearch(HashReference<TreeFile> node, int start)
        {
            this.node = node;
            this.start = start;
        }
    }
}
