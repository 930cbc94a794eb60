using System;
using ElvoRio;

namespace PISU
{
    public static partial class TIS2
    {
        /// <summary>Shows an information message (Show in Info mode).</summary>
        public static void FISS(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, string details, BFPublicEnums.LinkTagID linkTagID, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex)
        {
            Show(bfData, owner, blockMode, BFPublicEnums.BFMessageModeEnum.Info, message, details, linkTagID, focusMode, ex);
        }

        /// <summary>Shows a message of the given mode; needTopMostNoOwner keeps it above the other windows when it has no owner.</summary>
        public static void GISD(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, bool needTopMostNoOwner, BFPublicEnums.BFMessageModeEnum messageMode, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            Show(bfData, owner, blockMode, messageMode, message, "", linkTagID, focusMode, null, needTopMostNoOwner);
        }

        /// <summary>Shows an error message (ShowError).</summary>
        public static void NIS0(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            ShowError(bfData, owner, blockMode, message, "", linkTagID, focusMode);
        }

        /// <summary>Shows an error message (NIS0), as the support form reports a field to fill in.</summary>
        public static void vISN(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            NIS0(bfData, linkTagID, owner, blockMode, message, focusMode);
        }

        /// <summary>Shows an error message with the exception's text behind More Information (ShowError).</summary>
        public static void aIS9(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, Exception ex, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            ShowError(bfData, owner, blockMode, message, "", linkTagID, focusMode, ex);
        }
    
        /// <summary>
        /// ShowError in the twelve-argument form: errorReportGuid, when given, is the id of the
        /// error report sent for this error and goes into the details for the user to quote;
        /// detailsBehindMoreInformation false puts the details into the message itself instead of
        /// behind More Information.
        /// </summary>
        public static void ShowError(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, string details, BFPublicEnums.LinkTagID linkTagID, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex, bool needTopMostNoOwner, bool logError, Guid? errorReportGuid, bool detailsBehindMoreInformation)
        {
            YISF(bfData, owner, blockMode, BFPublicEnums.BFMessageModeEnum.Error, message, details, linkTagID, focusMode, ex, needTopMostNoOwner, logError, errorReportGuid, detailsBehindMoreInformation);
        }

        /// <summary>
        /// The twelve-argument ShowError for a message of any mode: the error report id and the
        /// details are handled the same way; logError also writes the message to the log.
        /// </summary>
        public static void YISF(zIfU.BFData bfData, ValtaRel.ThemedForm owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, BFPublicEnums.BFMessageModeEnum messageMode, string message, string details, BFPublicEnums.LinkTagID linkTagID, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex, bool needTopMostNoOwner, bool logError, Guid? errorReportGuid, bool detailsBehindMoreInformation)
        {
            if (errorReportGuid.HasValue)
            {
                details = ((details ?? "") + Environment.NewLine + errorReportGuid.Value.ToString()).Trim();
            }
            if (!detailsBehindMoreInformation && !string.IsNullOrEmpty(details))
            {
                message = message + Environment.NewLine + Environment.NewLine + details;
                details = "";
            }
            if (logError)
            {
                dITI.wITl.VITc(message, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            Show(bfData, owner, blockMode, messageMode, message, details, linkTagID, focusMode, ex, needTopMostNoOwner);
        }
    }
}
