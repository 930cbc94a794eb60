namespace GarneNix.NativeWindows
{
    public partial class NativeWindowBase
    {
        /// <summary>The window's handle (GetHandle), as the drawing and text helpers read it.</summary>
        public nint fIuq() => GetHandle();
    }
}
