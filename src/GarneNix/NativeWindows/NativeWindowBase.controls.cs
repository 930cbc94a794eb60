namespace GarneNix.NativeWindows
{
    public partial class NativeWindowBase
    {
        /// <summary>Whether the left mouse button is held down over the window (IsLeftButtonDown).</summary>
        public bool wIuH() => IsLeftButtonDown();
    }
}
