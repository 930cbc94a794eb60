using System.Windows.Forms;

namespace ljZk
{
    /// <summary>
    /// The framework's number box (the proxy port, the performance monitor's threshold): a
    /// NumericUpDown.
    /// </summary>
    public partial class XjZm : NumericUpDown
    {
    }
}
