using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvoRio
{
    /// <summary>
    /// The app's picture box: a PictureBox with the settings the app's controls carry (monitor
    /// scale, timer for change events, font choices) and a back colour set through
    /// BackColorOVERRIDE, as the designer files set it.
    /// </summary>
    public partial class BFPictureBox : PictureBox
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public hIgO.fIgK BFMonitorScale { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TIeT.AIeX BFTimerChangeEvents { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFUseMonospacedFont { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFDontUseNiceFont { get; set; }

        /// <summary>The back colour (BackColor), as the designer files set it.</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackColorOVERRIDE
        {
            get => BackColor;
            set => BackColor = value;
        }
    }
}
