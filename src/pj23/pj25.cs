using System.Windows.Forms;

namespace pj23
{
    /// <summary>
    /// The check box the program's forms and settings controls use (Checked, Enabled, Text and
    /// CheckedChanged are the Windows Forms check box's own).
    /// </summary>
    public partial class pj25 : CheckBox
    {
    }
}
