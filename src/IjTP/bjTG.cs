namespace IjTP
{
    /// <summary>
    /// The action button of the settings pages (restore settings, paste the licence key, set or
    /// remove the context menu); its callers use only what the app's button ujYt.djYV has.
    /// </summary>
    public partial class bjTG : ujYt.djYV
    {
    }
}
