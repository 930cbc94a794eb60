using rEK1;

namespace PEKZ
{
    /// <summary>
    /// Pairs a tree node with an integer start position.
    /// </summary>
    public struct VPKSearch
    {
        internal FEsp.hEs1<AEfQ.mEfH> node;
        internal int start;

        internal VPKSearch(FEsp.hEs1<AEfQ.mEfH> node, int start)
        {
            this.node = node;
            this.start = start;
        }
    }
}
