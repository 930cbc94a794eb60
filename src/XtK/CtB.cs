namespace XtK
{
    /// <summary>A helper window of the program's own: ThemedForm gives it no window icon.</summary>
    public partial class CtB : ValtaRel.ThemedForm
    {
        public CtB(zIfU.BFData bfData, string name) : base(bfData, name, false)
        {
        }
    }
}
