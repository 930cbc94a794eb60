namespace rEBW
{
    /// <summary>
    /// An entry of a label table's tree: a node (NEBs.iEBf) or a label (pEBh.pEBJ), each with a
    /// name and the node it sits under (null at a root).
    /// </summary>
    public abstract partial class VEB4
    {
        protected VEB4(NEBs.iEBf parent, string name)
        {
            Parent = parent;
            Name = name ?? "";
        }

        public string Name { get; }

        public NEBs.iEBf Parent { get; protected set; }

        public override string ToString() => Name;
    }
}
