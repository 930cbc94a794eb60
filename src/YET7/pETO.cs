using System.Windows.Forms;

namespace YET7
{
    /// <summary>
    /// A toggle button of a tool strip: while Checked, zms's renderer draws it as pressed.
    /// </summary>
    public partial class pETO : ToolStripButton
    {
    }
}
