namespace ValtaRel
{
    /// <summary>A tool window: it gets a taskbar button only when its Jpu flag is set.</summary>
    public partial class wIn7 : Mk7
    {
        public wIn7(zIfU.GIf2 bfData, string name) : base(bfData, name, false)
        {
        }
    }
}
