namespace OjoZ
{
    /// <summary>
    /// The settings base form's footer control (CbU's footerControl, placed at the bottom between
    /// the help button and the help text; FormSettings keeps one as errorTimer).
    /// </summary>
    public partial class ejoM : System.Windows.Forms.Panel
    {
    }
}
