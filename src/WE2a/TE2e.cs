using System.Windows.Forms;

namespace WE2a
{
    /// <summary>A drop-down button of a tool strip; its tool tip stays hidden while the drop-down is open.</summary>
    public partial class TE2e : ToolStripDropDownButton
    {
    }
}
