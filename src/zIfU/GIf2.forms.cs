namespace zIfU
{
    public partial class GIf2
    {
        /// <summary>
        /// A window ignores WM_HOTKEY while this is true: once the program is shutting down
        /// (MIBO), as HotKeysAddUITHREADONLY refuses new hotkeys then too.
        /// </summary>
        public bool AreHotkeysPaused()
        {
            return MIBO();
        }
    }
}
