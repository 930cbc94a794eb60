namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// How a version number is written out (Wma.tme.FormatVersionBF): Full gives all four
        /// parts as stored; Normal drops a zero build part and writes a prerelease revision
        /// (101 to 149) as "(Prerelease n)"; NormalForce3PartVersion always keeps the build part;
        /// DownloadPage and Filename write the prerelease as " Prerelease n" and "-prerelease n";
        /// Raw has no case of its own there and is written as Normal.
        /// </summary>
        public enum BFVersionFormatEnum
        {
            Raw,
            Normal,
            NormalForce3PartVersion,
            Full,
            DownloadPage,
            Filename
        }

        /// <summary>
        /// How a control or form takes part in scaling for a new DPI: Auto (the value a new one
        /// starts with) is scaled, ChildrenOnly has only its children scaled, Never is left out.
        /// </summary>
        public enum ControlScaleModeEnum
        {
            Auto,
            ChildrenOnly,
            Never
        }

        /// <summary>
        /// Whether a hot key takes a key besides its modifiers: ShowRequired needs one,
        /// ShowNotAllowed hides the key row and takes modifiers only, None takes modifiers only.
        /// </summary>
        public enum BFHotKeyHelpersKeyCodeModeEnum
        {
            None,
            ShowRequired,
            ShowNotAllowed
        }

        /// <summary>
        /// What the hot-key box records as the key: keystrokes, mouse buttons, or both.
        /// </summary>
        public enum BFHotKeyHelpersInputModeEnum
        {
            KeyboardOnly,
            MouseOnly,
            KeyboardAndMouse
        }

        /// <summary>
        /// How a combination is checked against the ones Windows keeps for itself; AllowAnything
        /// skips the check.
        /// </summary>
        public enum BFHotKeyHelpersCheckReservedModeEnum
        {
            AllowAnything
        }

        /// <summary>
        /// How a repeating timer (TIpU.wIp2) counts while its callback runs: PauseDuringCallbacks
        /// waits for the callback to return before it counts the next interval, StayRunning keeps
        /// its beat whatever the callback does.
        /// </summary>
        public enum BFTimerModeEnum
        {
            PauseDuringCallbacks,
            StayRunning
        }
    }
}
