namespace nu
{
    public partial class KW
    {
        /// <summary>
        /// Program creates the window with its app object. The controls are built first, the
        /// query box is tied to the filter, and a file named on the command line is added at once.
        /// </summary>
        public KW(zIfU.BFData bfData)
            : base(bfData)
        {
            Wk8(InitializeComponent);
            txtQuery.TextChanged += (sender, e) => txtQuery_Filter();
            ProcessCommandLine(bfData.gIsx());
        }
    }
}
