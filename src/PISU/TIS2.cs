using System;
using ElvoRio;

namespace PISU
{
    /// <summary>
    /// Message boxes: a text with an OK button, and details behind More Information. They show
    /// through GarneNix.MessageBoxes.DialogPresenter, which picks the thread and the blocking style.
    /// </summary>
    public static partial class TIS2
    {
        /// <summary>
        /// Shows a message. The details and, when given, the exception's text go into the box
        /// that More Information opens.
        /// </summary>
        public static void Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, BFPublicEnums.BFMessageModeEnum messageMode, string message, string details = "", BFPublicEnums.LinkTagID linkTagID = BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum focusMode = BFPublicEnums.BFMessageFocusModeEnum.DoNothing, Exception ex = null, bool needTopMostNoOwner = true)
        {
            try
            {
                if (ex != null)
                {
                    details = ((details ?? "") + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex)).Trim();
                }
                new GarneNix.MessageBoxes.DialogPresenter(bfData, owner, blockMode, focusMode, needTopMostNoOwner, () => rI23.QI25.Create(bfData, message, details, messageMode));
            }
            catch (Exception exc)
            {
                dITI.wITl.VITc(message, exc, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Shows an error message; logError also writes the message to the log.
        /// </summary>
        public static void ShowError(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, string details = "", BFPublicEnums.LinkTagID linkTagID = BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum focusMode = BFPublicEnums.BFMessageFocusModeEnum.DoNothing, Exception ex = null, bool needTopMostNoOwner = true, bool logError = false)
        {
            if (logError)
            {
                dITI.wITl.VITc(message, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            Show(bfData, owner, blockMode, BFPublicEnums.BFMessageModeEnum.Error, message, details, linkTagID, focusMode, ex, needTopMostNoOwner);
        }
    }
}
