using System.Windows.Forms;

namespace SEHA
{
    /// <summary>A tool strip item with a drop-down; its tool tip stays hidden while the drop-down is open.</summary>
    public partial class SEH0 : ToolStripMenuItem
    {
    }
}
