using System.Windows.Forms;

namespace WELw
{
    /// <summary>
    /// A text item of a tool strip; on a strip docked at the top or bottom, zms leaves its size
    /// to the item itself.
    /// </summary>
    public partial class MEL1 : ToolStripLabel
    {
    }
}
