using System.Drawing;
using System.Windows.Forms;

namespace ejwR
{
    /// <summary>
    /// An image box: a picture box whose background colour the colour themes set through
    /// BackColorOVERRIDE.
    /// </summary>
    public partial class Ijw9 : PictureBox
    {
        public Color BackColorOVERRIDE
        {
            get
            {
                return BackColor;
            }
            set
            {
                BackColor = value;
            }
        }
    }
}
