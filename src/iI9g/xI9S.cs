namespace iI9g
{
    /// <summary>
    /// A native window that repaints itself when invalidated: the window base invalidates it
    /// (with the reason) after a size change or a theme, language or DPI change, where a layered
    /// window would redraw instead.
    /// </summary>
    public partial interface xI9S
    {
        void Invalidate(string reason);
    }
}
