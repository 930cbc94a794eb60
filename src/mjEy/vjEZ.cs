using System.Drawing;
using System.Windows.Forms;

namespace mjEy
{
    /// <summary>
    /// The base panel of the app's controls under the name its subclasses use; all of it is
    /// ElvoRio.WindowsFormsAndProcesses.Controls.BFControl (src/ElvoRio/WindowsFormsAndProcesses/Controls/BFControl_C_.cs).
    /// The members below are the obfuscated names the subclasses call; each forwards to the
    /// readable BFControl member.
    /// </summary>
    public partial class vjEZ : ElvoRio.WindowsFormsAndProcesses.Controls.BFControl
    {
        /// <summary>Font (read-only view).</summary>
        protected Font VjEG => Font;

        /// <summary>FontOVERRIDE.</summary>
        protected Font SjEb { set => FontOVERRIDE = value; }

        /// <summary>AutoSize (read-only view).</summary>
        protected bool ejnl => AutoSize;

        /// <summary>Margin (read-only view).</summary>
        protected Padding cjnj => Margin;

        /// <summary>OwnMargin (writable margin).</summary>
        protected Padding Bjnc { set => OwnMargin = value; }

        /// <summary>Padding (read-only view).</summary>
        protected Padding Fjn6 => Padding;

        /// <summary>OwnPadding (writable padding).</summary>
        protected Padding SjnT { set => OwnPadding = value; }

        /// <summary>BackColor (read-only view).</summary>
        protected Color sjnU => BackColor;

        /// <summary>ForeColor (read-only view).</summary>
        protected Color Ajng => ForeColor;

        /// <summary>Records the back colour override (Transparent clears it).</summary>
        protected Color ljnh { set => _backColorOverride = value; }

        /// <summary>Records the fore colour override (Transparent clears it).</summary>
        protected Color Rjn5 { set => _foreColorOverride = value; }

        /// <summary>BackgroundImage (read-only view).</summary>
        protected Image fjnW => BackgroundImage;

        /// <summary>BackgroundImageOVERRIDE.</summary>
        protected Image gjnA { set => BackgroundImageOVERRIDE = value; }

        /// <summary>BackgroundImageLayout (read-only view).</summary>
        protected ImageLayout NjnD => BackgroundImageLayout;

        /// <summary>BackgroundImageLayoutOVERRIDE.</summary>
        protected ImageLayout ujnN { set => BackgroundImageLayoutOVERRIDE = value; }
    }
}
