using System.Collections.Generic;

namespace NEBs
{
    /// <summary>
    /// A node of a label table's tree; its parent and children are set once all nodes are read.
    /// </summary>
    public partial class iEBf : rEBW.VEB4
    {
        private IReadOnlyList<rEBW.VEB4> children = new rEBW.VEB4[0];

        public iEBf(iEBf parent, string name) : base(parent, name)
        {
        }

        /// <summary>The child nodes first, then the labels, as the table lists them.</summary>
        public IReadOnlyList<rEBW.VEB4> Children => children;

        /// <summary>Sets the node's parent.</summary>
        public void sEBD(iEBf parent)
        {
            Parent = parent;
        }

        /// <summary>Sets the node's children.</summary>
        public void NEBK(IReadOnlyList<rEBW.VEB4> value)
        {
            children = value ?? new rEBW.VEB4[0];
        }
    }
}
