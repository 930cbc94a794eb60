using System.Drawing;
using System.Windows.Forms;

namespace ElvoRio
{
    /// <summary>
    /// The user control base under the name the control files derive from: ElvoRio.WindowsFormsAndProcesses.Controls.BFControl
    /// with the OVERRIDE names for padding and margin (BFControl's OwnPadding and OwnMargin), the
    /// border choice, and the colours the control is currently drawn with.
    /// </summary>
    public class BFUserControl : ElvoRio.WindowsFormsAndProcesses.Controls.BFControl
    {
        public Padding PaddingOVERRIDE { get => OwnPadding; set => OwnPadding = value; }

        public Padding MarginOVERRIDE { get => OwnMargin; set => OwnMargin = value; }

        /// <summary>Whether the control's border goes round all four sides. Off by default.</summary>
        public bool BordersOnAllSidesOVERRIDE { get; set; }

        /// <summary>The back colour the control currently draws with, as last set through an OVERRIDE.</summary>
        public Color BackColorCURRENT { get; set; }

        /// <summary>The text colour the control currently draws with, as last set through an OVERRIDE.</summary>
        public Color ForeColorCURRENT { get; set; }
    }
}
