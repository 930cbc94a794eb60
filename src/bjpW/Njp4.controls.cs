using System.Windows.Forms;

namespace bjpW
{
    public partial class Njp4
    {
        /// <summary>
        /// The bar runs on its own (marquee) instead of showing a value, for a job whose end is
        /// not known beforehand; false shows the value again.
        /// </summary>
        public bool KjpK
        {
            get => Style == ProgressBarStyle.Marquee;
            set => Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
        }
    }
}
