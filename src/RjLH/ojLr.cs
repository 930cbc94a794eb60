namespace RjLH
{
    /// <summary>The list of configuration changes on the settings window's home page.</summary>
    public partial class ojLr : System.Windows.Forms.ListView
    {
    }
}
