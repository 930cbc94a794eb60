using System.Windows.Forms;

namespace aEIz
{
    /// <summary>
    /// The program's tab control. The tool tip window registers its pages, not the control, and
    /// follows the page header under the mouse (AEn9.nEnA.MEns).
    /// </summary>
    public partial class LEIb : TabControl
    {
    }
}
