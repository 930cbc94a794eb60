namespace xjNQ
{
    /// <summary>A separator line (separator1 of the settings window).</summary>
    public partial class PjNH : System.Windows.Forms.Label
    {
    }
}
