namespace vek
{
    /// <summary>
    /// A window that is never shown: ThemedForm sets it up in Hidden mode (10x10, far off screen) and
    /// keeps it off the taskbar.
    /// </summary>
    public partial class bem : ValtaRel.ThemedForm
    {
        public bem(zIfU.BFData bfData, string name) : base(bfData, name, false)
        {
        }

        /// <summary>Keeps the window off the taskbar; with hide set, a visible window is hidden too.</summary>
        public void CheckWindowHidden(bool hide)
        {
            ShowInTaskbar = false;
            if (hide && Visible)
            {
                Visible = false;
            }
        }
    }
}
