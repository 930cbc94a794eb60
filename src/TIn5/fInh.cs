namespace TIn5
{
    /// <summary>
    /// A control that builds its own fonts: WmB.zms hands it the default font family when the
    /// fonts of a window are set up, and the control rebuilds its style fonts from it.
    /// </summary>
    public partial interface fInh
    {
        void SetupFontsUITHREADONLY(hIgO.fIgK monitorScale, bool scaleFont, string fontName, decimal fontSizeOverridePx, bool forceReload);
    }
}
