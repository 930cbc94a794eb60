using System.Collections.Generic;
using System.Windows.Forms;
using ElvoRio;

namespace BIS1
{
    public static partial class VISk
    {
        /// <summary>Shows the message with its buttons without an owner window (Show with no owner); the button the user pressed.</summary>
        public static DialogResult xISw(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, string message, List<uIS3.kIS5> buttons, bool needTopMostNoOwner, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            return Show(bfData, null, linkTagID, message, buttons, focusMode, needTopMostNoOwner);
        }
    }
}
