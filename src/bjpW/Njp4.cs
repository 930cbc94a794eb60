using System.Windows.Forms;

namespace bjpW
{
    /// <summary>
    /// A progress bar that runs from 0 to 100.
    /// </summary>
    public partial class Njp4 : ProgressBar
    {
        public Njp4()
        {
            Minimum = 0;
            Maximum = 100;
        }
    }
}
