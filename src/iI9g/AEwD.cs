namespace iI9g
{
    /// <summary>
    /// Which coordinates a mouse message's lParam holds when the native window base hands it on
    /// to a child window: client coordinates (WM_MOUSEMOVE, the button messages) or screen
    /// coordinates (WM_MOUSEWHEEL).
    /// </summary>
    public enum AEwD
    {
        ClientCoords,
        ScreenCoords
    }
}
