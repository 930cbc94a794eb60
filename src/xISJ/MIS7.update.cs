namespace xISJ
{
    public static partial class MIS7
    {
        /// <summary>The question box without an owner window; true when the user agrees.</summary>
        public static bool ShowNoOwner(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkTagID, string message, bool needTopMostNoOwner, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex = null, BFPublicEnums.BFMessageModeEnum permittedResponses = BFPublicEnums.BFMessageModeEnum.Question)
        {
            return Show(bfData, null, linkTagID, message, focusMode, ex, permittedResponses, needTopMostNoOwner);
        }
    }
}
