namespace PISU
{
    public static partial class TIS2
    {
        /// <summary>
        /// Shows an error message as ShowError does; errorReportId, when given, is the id of the
        /// error report sent for it and is added to the details, and includeExceptionDetails
        /// decides whether the exception's text goes behind More Information.
        /// </summary>
        public static void ShowError(zIfU.GIf2 bfData, ValtaRel.Mk7 owner, BFPublicEnums.BFMessageBlockModeEnum blockMode, string message, string details, BFPublicEnums.LinkTagID linkTagID, BFPublicEnums.BFMessageFocusModeEnum focusMode, Exception ex, bool needTopMostNoOwner, bool logError, Guid? errorReportId, bool includeExceptionDetails)
        {
            if (errorReportId.HasValue)
            {
                details = ((details ?? "") + Environment.NewLine + "Report id: " + errorReportId.Value.ToString()).Trim();
            }
            if (logError && !includeExceptionDetails)
            {
                dITI.wITl.VITc(message, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                logError = false;
            }
            ShowError(bfData, owner, blockMode, message, details, linkTagID, focusMode, includeExceptionDetails ? ex : null, needTopMostNoOwner, logError);
        }
    }
}
