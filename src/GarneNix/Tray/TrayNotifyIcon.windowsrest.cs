namespace GarneNix.Tray
{
    public sealed partial class TrayNotifyIcon
    {
        /// <summary>The hidden window the shell sends the icon's messages to.</summary>
        public NativeWindow MessageWindow => nativeWindow;

        /// <summary>The id the shell knows the icon by (Id).</summary>
        public Guid IconGuid => Id;

        /// <summary>Whether the icon shows in the tray (Visible).</summary>
        public bool IsVisible() => Visible;

        /// <summary>Shows or hides the icon in the tray (Visible).</summary>
        public void SetVisible(bool visible) => Visible = visible;
    }
}
