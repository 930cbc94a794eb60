using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElvoRio;

namespace BIS1
{
    /// <summary>
    /// Choice dialogs: a message over a row of buttons (uIS3.kIS5); the answer is the dialog
    /// result of the button pressed.
    /// </summary>
    public static partial class VISk
    {
        /// <summary>
        /// Shows the message with the given buttons and blocks until one is pressed. Closing the
        /// dialog any other way, or an error, answers Cancel.
        /// </summary>
        public static DialogResult Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.LinkTagID linkTagID, string message, List<uIS3.kIS5> buttons, BFPublicEnums.BFMessageFocusModeEnum focusMode, bool needTopMostNoOwner = true)
        {
            try
            {
                GarneNix.MessageBoxes.DialogPresenter presenter = new GarneNix.MessageBoxes.DialogPresenter(bfData, owner, BFPublicEnums.BFMessageBlockModeEnum.Block, focusMode, needTopMostNoOwner, () => MI2q.eI2a.Create(bfData, message, buttons));
                return presenter.GetDialogResult();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(message, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return DialogResult.Cancel;
            }
        }
    }
}
