using System;
using ElvoRio;

namespace PISU
{
    public static partial class TIS2
    {
        /// <summary>Shows an information message (Show in Info mode).</summary>
        public static void FISS(zIfU.GIf2 bfData, ValtaRel.Mk7 owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, string details, BFPublicEnums.LinkTagID linkTagID, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex)
        {
            Show(bfData, owner, blockMode, BFPublicEnums.BFMessageModeEnum.Info, message, details, linkTagID, focusMode, ex);
        }

        /// <summary>Shows a message of the given mode; needTopMostNoOwner keeps it above the other windows when it has no owner.</summary>
        public static void GISD(zIfU.GIf2 bfData, BFPublicEnums.LinkTagID linkTagID, bool needTopMostNoOwner, BFPublicEnums.BFMessageModeEnum messageMode, ValtaRel.Mk7 owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            Show(bfData, owner, blockMode, messageMode, message, "", linkTagID, focusMode, null, needTopMostNoOwner);
        }

        /// <summary>Shows an error message (ShowError).</summary>
        public static void NIS0(zIfU.GIf2 bfData, BFPublicEnums.LinkTagID linkTagID, ValtaRel.Mk7 owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            ShowError(bfData, owner, blockMode, message, "", linkTagID, focusMode);
        }

        /// <summary>Shows an error message with the exception's text behind More Information (ShowError).</summary>
        public static void aIS9(zIfU.GIf2 bfData, BFPublicEnums.LinkTagID linkTagID, ValtaRel.Mk7 owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, Exception ex, BFPublicEnums.BFMessageFocusModeEnum focusMode)
        {
            ShowError(bfData, owner, blockMode, message, "", linkTagID, focusMode, ex);
        }
    }
}
