using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElvoRio;

namespace xISJ
{
    /// <summary>
    /// Yes/No questions, shown as a choice dialog (BIS1.VISk) with the two buttons.
    /// </summary>
    public static partial class MIS7
    {
        /// <summary>
        /// True only when the user answers Yes. A Question gets Yes and No; any other mode only
        /// an OK button, which answers true. The exception's text, when given, follows the message.
        /// </summary>
        public static bool Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.LinkTagID linkTagID, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex = null, BFPublicEnums.BFMessageModeEnum permittedResponses = BFPublicEnums.BFMessageModeEnum.Question, bool needTopMostNoOwner = true)
        {
            if (ex != null)
            {
                message = message + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex);
            }
            List<uIS3.kIS5> buttons = new List<uIS3.kIS5>();
            if (permittedResponses == BFPublicEnums.BFMessageModeEnum.Question)
            {
                buttons.Add(new uIS3.kIS5(bfData.bIs1().OIdD(ijx.Vj8.Key.Words_Yes), DialogResult.Yes, null, 80));
                buttons.Add(new uIS3.kIS5(bfData.bIs1().OIdD(ijx.Vj8.Key.Words_No), DialogResult.No, null, 80));
            }
            else
            {
                buttons.Add(new uIS3.kIS5(bfData.bIs1().uIdB(), DialogResult.Yes, null, 80));
            }
            return BIS1.VISk.Show(bfData, owner, linkTagID, message, buttons, focusMode, needTopMostNoOwner) == DialogResult.Yes;
        }
    }
}
