using System;
using ElvoRio;

namespace xISJ
{
    public static partial class MIS7
    {
        /// <summary>
        /// Asks a question without an owner window (Show with no owner): true when the user answers
        /// Yes; needTopMostNoOwner keeps the box above the other windows.
        /// </summary>
        public static bool XISh(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, string message, bool needTopMostNoOwner, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex = null, BFPublicEnums.BFMessageModeEnum permittedResponses = BFPublicEnums.BFMessageModeEnum.Question)
        {
            return Show(bfData, null, linkTagID, message, focusMode, ex, permittedResponses, needTopMostNoOwner);
        }
    }
}
