namespace GarneNix.Tray
{
    /// <summary>The members the startup object (zIfU.BFData) sets the tray icon up with.</summary>
    public sealed partial class TrayNotifyIcon
    {
        /// <summary>Raised when the shell reports the balloon tip hidden or timed out.</summary>
        public event NotifyIconHandler BalloonTipClosed;

        /// <summary>Adds a handler for a click on the balloon tip (the shell's balloon-click notice).</summary>
        public void CjZW(FnU3 handler) => IconSelected += handler;

        /// <summary>Adds a handler for the balloon tip closing.</summary>
        public void ojZC(NotifyIconHandler handler) => BalloonTipClosed += handler;

        public void YjZv(FnU3 handler) => MouseClick += handler;

        public void FjZQ(FnU3 handler) => MouseDoubleClick += handler;

        public void XjMx(yC6.kCY contextMenu) => ContextMenu = contextMenu;

        public void zjZl(bool doubleClickEnabled) => DoubleClickEnabled = doubleClickEnabled;

        public void ajZg(bool visible) => Visible = visible;

        /// <summary>The tooltip text of the icon.</summary>
        public string FjZU
        {
            get => Text;
            set => Text = value;
        }

        private void OnBalloonTipClosed()
        {
            BalloonTipClosed?.Invoke(this);
        }
    }
}
