using System;

namespace xISJ
{
    public static partial class MIS7
    {
        /// <summary>
        /// The question with an error report id in place of an exception (the service check's
        /// form); a question carries no error text, so it is asked as the plain form asks it.
        /// </summary>
        public static bool Show(zIfU.BFData bfData, ValtaRel.ThemedForm owner, ElvoRio.BFPublicEnums.LinkTagID linkTagID, string message, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum focusMode, Guid? errorReportGuid, ElvoRio.BFPublicEnums.BFMessageModeEnum permittedResponses)
        {
            return Show(bfData, owner, linkTagID, message, focusMode, (Exception)null, permittedResponses);
        }
    }
}
