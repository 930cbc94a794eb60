namespace ejc0
{
    /// <summary>The settings window's information text box (rtbInfo), with the licence callbacks the window is given.</summary>
    public partial class rjcC : System.Windows.Forms.RichTextBox
    {
        /// <summary>Told that a sign-in succeeded; the argument says whether it was automatic.</summary>
        public delegate void knY5(bool isAutomaticLogin);

        /// <summary>Told the licence key that was pasted in.</summary>
        public delegate void knYh(string licenseKey);
    }
}
