namespace pEBh
{
    /// <summary>
    /// A label of a label table: a name under a node.
    /// </summary>
    public partial class pEBJ : rEBW.VEB4
    {
        public pEBJ(NEBs.iEBf parent, string name) : base(parent, name)
        {
        }
    }
}
