namespace zIfU
{
    public partial class GIf2
    {
        /// <summary>The product this startup object runs; windows build their shutdown message name from it.</summary>
        public BFProductID ProductID { get; set; }

        /// <summary>Raised when the theme, the language or the monitor scale changed; each form rescales and redraws.</summary>
        public event sEpS fIKC;

        /// <summary>Raised when the Windows colour settings changed; each form re-themes as for fIKC.</summary>
        public event sEpS WIK9;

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
