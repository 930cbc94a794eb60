using System;
using System.Drawing;
using System.Windows.Forms;

namespace XjHZ
{
    /// <summary>
    /// A split button: the framework's button with a drop-down menu, fjH1, that a click opens
    /// under it. DjHe is the same menu under the name the designer code sets.
    /// </summary>
    public partial class TjHM : ujYt.djYV
    {
        public ContextMenuStrip fjH1;

        public ContextMenuStrip DjHe
        {
            get => fjH1;
            set => fjH1 = value;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ApplyMenuAppearance();
            fjH1?.Show(this, new Point(0, Height));
        }
    }
}
