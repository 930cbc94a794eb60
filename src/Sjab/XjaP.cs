using System.Windows.Forms;

namespace Sjab
{
    /// <summary>
    /// The framework's option button (the proxy modes): a RadioButton.
    /// </summary>
    public partial class XjaP : RadioButton
    {
    }
}
