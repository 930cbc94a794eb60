namespace ShellTools
{
    /// <summary>
    /// The process's explicit AppUserModelID, by which the shell groups its taskbar buttons and
    /// routes its notifications. It must be set before the first window exists.
    /// </summary>
    public static partial class AppIdHelper
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SetCurrentProcessExplicitAppUserModelID(string appId);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetCurrentProcessExplicitAppUserModelID(out IntPtr appId);

        [DllImport("ole32.dll")]
        private static extern void CoTaskMemFree(IntPtr pointer);

        /// <summary>The id for this program: company name and product name, joined by a dot ("Company.Product").</summary>
        public static string BuildCurrentAppId()
        {
            string company = MUK.DUB.CUZ().Replace(" ", "");
            string product = mINw.rIN1.iIfc(zIfU.GIf2.pIsl(), "", false);
            return company.Length > 0 ? company + "." + product : product;
        }

        /// <summary>Sets the process's id; a failure (as where the shell call is missing) is logged.</summary>
        public static void SetCurrentProcessAppId(string appId)
        {
            try
            {
                Melvorix.MsW.ThrowOnHResult(SetCurrentProcessExplicitAppUserModelID(appId), "SetCurrentProcessExplicitAppUserModelID", appId);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(appId, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>The process's id; "" when none is set or it cannot be read (logged).</summary>
        public static string GetCurrentProcessAppId()
        {
            try
            {
                if (GetCurrentProcessExplicitAppUserModelID(out IntPtr pointer) != 0 || pointer == IntPtr.Zero)
                {
                    return "";
                }
                try
                {
                    return Marshal.PtrToStringUni(pointer) ?? "";
                }
                finally
                {
                    CoTaskMemFree(pointer);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }
    }
}
