using System.Windows.Forms;

namespace IjFq
{
    /// <summary>
    /// A list view column.
    /// </summary>
    public partial class GjFa : ColumnHeader
    {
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
