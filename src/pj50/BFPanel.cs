using System.ComponentModel;
using System.Windows.Forms;

namespace pj50
{
    /// <summary>
    /// The app's panel: a Panel with the settings the app's controls carry (monitor scale, timer
    /// for change events, font choices), as the designer files set them.
    /// </summary>
    public class BFPanel : Panel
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
    }
}
