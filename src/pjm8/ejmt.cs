namespace pjm8
{
    /// <summary>The settings window's header strip (headerSettings).</summary>
    public partial class ejmt : System.Windows.Forms.Panel
    {
    }
}
