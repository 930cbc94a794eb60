using System.Windows.Forms;

namespace IjFq
{
    /// <summary>
    /// A list view column. jjF8, when set, is the column's full caption, shown as the header's
    /// tooltip when the header text is cut off.
    /// </summary>
    public partial class GjFa : ColumnHeader
    {
        public string jjF8 { get; set; } = "";

        public GjFa()
        {
        }

        public GjFa(string text, int width)
        {
            Text = text;
            Width = width;
        }
    }
}
