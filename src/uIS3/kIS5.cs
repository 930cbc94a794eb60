using System.Windows.Forms;

namespace uIS3
{
    /// <summary>
    /// One button of a choice dialog (BIS1.VISk): its caption, the dialog result it closes with,
    /// an optional action run when it is pressed, and its width.
    /// </summary>
    public partial class kIS5
    {
        public delegate void lEkl();

        public readonly string Text;
        /// <summary>The result the dialog closes with.</summary>
        public readonly DialogResult BISZ;
        /// <summary>Run before the dialog closes; a false result keeps it open. Null for none.</summary>
        public readonly UTv.xTF.nEiQ dISM;
        public readonly int Width;

        public kIS5(string text, DialogResult result, lEkl action, int width)
        {
            Text = text ?? "";
            BISZ = result;
            Width = width;
            // The button's action runs when it is pressed, and the dialog then closes.
            if (action != null)
            {
                dISM = () =>
                {
                    action();
                    return true;
                };
            }
        }
    }
}
