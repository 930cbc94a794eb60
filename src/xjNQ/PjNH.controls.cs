using System.Drawing;

namespace xjNQ
{
    public partial class PjNH
    {
        /// <summary>The alignment of the text within the label (TextAlign).</summary>
        public ContentAlignment uj9v
        {
            get => TextAlign;
            set => TextAlign = value;
        }
    }
}
