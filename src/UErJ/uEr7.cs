using System.Windows.Forms;

namespace UErJ
{
    /// <summary>
    /// A separator line between menu items.
    /// </summary>
    public partial class uEr7 : ToolStripSeparator
    {
    }
}
