namespace XtK
{
    /// <summary>A helper window of the program's own: Mk7 gives it no window icon.</summary>
    public partial class CtB : ValtaRel.Mk7
    {
        public CtB(zIfU.GIf2 bfData, string name) : base(bfData, name, false)
        {
        }
    }
}
