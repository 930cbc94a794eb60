namespace FI9Y
{
    /// <summary>
    /// A native window that the window base treats apart: its window class gets no icon and it is
    /// never placed on or scaled to a monitor (the base checks "this is nI9c").
    /// </summary>
    public partial class nI9c : GarneNix.NativeWindows.NativeWindowBase
    {
        public nI9c(zIfU.BFData application, bool messageOnly, string name, string title, ElvoRio.BFRectangle windowBounds)
            : base(application, messageOnly, name, title, windowBounds)
        {
        }
    }
}
