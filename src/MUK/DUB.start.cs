using System;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>
        /// The program's company name (the assembly's company attribute), the first part of its
        /// registry key; "" when there is none.
        /// </summary>
        public static string CUZ()
        {
            return Application.CompanyName ?? "";
        }

        /// <summary>
        /// The account name of the user this process runs as; "" when it cannot be read (logged).
        /// </summary>
        public static string GetCurrentUserAccountName()
        {
            try
            {
                return (Environment.UserName ?? "").Trim();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }
    }
}
