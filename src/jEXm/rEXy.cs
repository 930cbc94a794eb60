using System.Windows.Forms;

namespace jEXm
{
    /// <summary>
    /// A tool strip that can be flagged borderless (sEXp): zms's theme renderer then draws no
    /// bottom line under it, and a text box placed on it adds no clear button.
    /// </summary>
    public partial class rEXy : ToolStrip
    {
        public bool sEXp { get; set; }
    }
}
