namespace ka1
{
    /// <summary>
    /// The base of the program's top-level windows (the main window nu.KW, LbS.CbU): a ThemedForm that
    /// opens in the window state yaa, which ThemedForm's setup applies.
    /// </summary>
    public partial class Nak : ValtaRel.ThemedForm
    {
        /// <summary>The state the window opens in.</summary>
        internal FormWindowState yaa = FormWindowState.Normal;

        [Obsolete("This is only here for the crappy VS designer.", true)]
        public Nak() : base()
        {
        }

        /// <summary>The window takes its own Name when its InitializeComponent runs.</summary>
        public Nak(zIfU.BFData bfData) : base(bfData, nameof(Nak), false)
        {
        }
    }
}
