namespace cjQG
{
    /// <summary>The settings window's footer strip (footerSettings).</summary>
    public partial class HjQo : System.Windows.Forms.Panel
    {
    }
}
