using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pj50
{
    /// <summary>
    /// The base of the animated picture boxes: a user control whose colours and font are set
    /// through the OVERRIDE properties the designer files write.
    /// </summary>
    public class BFPictureBoxAnimatedShared : UserControl
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFDontUseNiceFont { get; set; }

        /// <summary>The back colour (BackColor).</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackColorOVERRIDE
        {
            get => BackColor;
            set => BackColor = value;
        }

        /// <summary>The fore colour (ForeColor).</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ForeColorOVERRIDE
        {
            get => ForeColor;
            set => ForeColor = value;
        }

        /// <summary>The font (Font).</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font BFFontOVERRIDE
        {
            get => Font;
            set => Font = value;
        }
    }
}
