using System;
using System.Drawing;
using System.Windows.Forms;

namespace XjHZ
{
    /// <summary>
    /// A split button: a click opens DjHe, its drop-down menu, under the button.
    /// </summary>
    public partial class TjHM : Button
    {
        public ContextMenuStrip DjHe { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DjHe?.Show(this, new Point(0, Height));
        }
    }
}
