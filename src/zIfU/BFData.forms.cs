namespace zIfU
{
    public partial class BFData
    {
        /// <summary>
        /// A window ignores WM_HOTKEY while this is true: once the program is shutting down
        /// (MIBO), as HotKeysAddUITHREADONLY refuses new hotkeys then too.
        /// </summary>
        public bool AreHotkeysPaused()
        {
            return MIBO();
        }
    
        /// <summary>
        /// True when the program runs under a full pro licence (LicenseIsProLicensed): the buy and
        /// trial entries are then left out, and pro-only menu items are no longer dimmed. A trial
        /// or a free licence gives false.
        /// </summary>
        public bool pIKE()
        {
            return LicenseIsProLicensed;
        }
    }
}
