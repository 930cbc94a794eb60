namespace IISz
{
    /// <summary>
    /// The input box: the single-line dialog BIUr.DIUv asks for one value (a hash, a sign-in code) and
    /// hands back the text accepted with OK. The dialog is shown through the message boxes' presenter,
    /// which picks the thread, the owner and the focus and top-most handling.
    /// </summary>
    public static partial class YISb
    {
        /// <summary>How the typed text is taken: as typed, or (Wiz4) trimmed of surrounding white space.</summary>
        public enum tEkY
        {
            Text = 0,
            Wiz4 = 1,
        }

        /// <summary>Whether the dialog may accept the text; false keeps it open with the text selected.</summary>
        public delegate bool iEk6(ValtaRel.ThemedForm owner, string text);
    }
}
