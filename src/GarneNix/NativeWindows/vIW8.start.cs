namespace GarneNix.NativeWindows
{
    public partial class vIW8
    {
        /// <summary>The window's handle (GetHandle), as the drawing and text helpers read it.</summary>
        public nint fIuq() => GetHandle();
    }
}
