using System.Windows.Forms;

namespace oESX
{
    /// <summary>
    /// A combo box hosted in a tool strip (BESN is the combo box); its tool tip stays hidden
    /// while the list is dropped down.
    /// </summary>
    public partial class qES6<T> : ToolStripControlHost
    {
        public qES6()
            : base(new ComboBox())
        {
        }

        /// <summary>The hosted combo box.</summary>
        public ComboBox BESN => (ComboBox)Control;
    }
}
