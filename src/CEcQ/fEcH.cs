using System.Windows.Forms;

namespace CEcQ
{
    /// <summary>A tab page that shows no tool tip on its header (the tool tip window skips it).</summary>
    public partial class fEcH : TabPage
    {
    }
}
