namespace zIfU
{
    public partial class GIf2
    {
        /// <summary>The process tools (wIsi) under the name the window functions call them by.</summary>
        public aIRq.lIRa GetProcessTools() => wIsi();
    }
}
