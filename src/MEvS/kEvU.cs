using System.Drawing;
using System.Windows.Forms;

namespace MEvS
{
    /// <summary>
    /// A menu item. qEvM underlines its text and REv5 makes it bold; gEv7 is the shortcut text
    /// shown at its right.
    /// </summary>
    public partial class kEvU : ToolStripMenuItem
    {
        private bool underline;
        private bool bold;

        public bool qEvM
        {
            get => underline;
            set
            {
                underline = value;
                ApplyFontStyle();
            }
        }

        public bool REv5
        {
            get => bold;
            set
            {
                bold = value;
                ApplyFontStyle();
            }
        }

        public string gEv7
        {
            get => ShortcutKeyDisplayString ?? "";
            set => ShortcutKeyDisplayString = value;
        }

        private void ApplyFontStyle()
        {
            FontStyle style = FontStyle.Regular;
            if (underline)
                style |= FontStyle.Underline;
            if (bold)
                style |= FontStyle.Bold;
            if (Font.Style != style)
                Font = new Font(Font, style);
        }
    }
}
