namespace OjoZ
{
    /// <summary>The settings window's error timer (errorTimer).</summary>
    public partial class ejoM : System.Windows.Forms.Timer
    {
    }
}
