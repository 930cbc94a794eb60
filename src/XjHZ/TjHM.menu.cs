using System.Drawing;
using System.Windows.Forms;

namespace XjHZ
{
    public partial class TjHM
    {
        // The drop-down menu's own look, set through the *OVERRIDE properties of the split buttons
        // built on this one (ejHP, DjQj, ljHt, hjQu, ajQ0) and given to the menu each time it
        // opens. The matching getters (vjHx, MjHz, OjHq, tjQH, rjQL, AjQn, VjQY) read the button's
        // own margin, padding, font, background and colours.
        private Padding menuMargin;
        private Padding menuPadding;
        private Font menuFont;
        private Image menuBackgroundImage;
        private ImageLayout? menuBackgroundImageLayout;

        protected Padding ejHP { set => menuMargin = value; }
        protected Padding DjQj { set => menuPadding = value; }
        protected Font ljHt { set => menuFont = value; }
        protected Image hjQu { set => menuBackgroundImage = value; }
        protected ImageLayout ajQ0 { set => menuBackgroundImageLayout = value; }

        protected Padding vjHx => Margin;
        protected Padding MjHz => Padding;
        protected Font OjHq => Font;
        protected Image tjQH => BackgroundImage;
        protected ImageLayout rjQL => BackgroundImageLayout;
        protected Color AjQn => BackColor;
        protected Color VjQY => ForeColor;

        /// <summary>Gives the menu the look set for it: margin and padding always, the font and the background where one was set.</summary>
        private void ApplyMenuAppearance()
        {
            if (fjH1 == null)
            {
                return;
            }
            fjH1.Margin = menuMargin;
            fjH1.Padding = menuPadding;
            if (menuFont != null)
            {
                fjH1.Font = menuFont;
            }
            if (menuBackgroundImage != null)
            {
                fjH1.BackgroundImage = menuBackgroundImage;
            }
            if (menuBackgroundImageLayout.HasValue)
            {
                fjH1.BackgroundImageLayout = menuBackgroundImageLayout.Value;
            }
        }
    }
}
