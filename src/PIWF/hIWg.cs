using System.Runtime.InteropServices;

namespace PIWF
{
    /// <summary>
    /// A control's visual-style theme (SetWindowTheme): the dark or light list and text-box look.
    /// </summary>
    public abstract partial class hIWg
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string? pszSubIdList);

        /// <summary>Gives the window the named theme; false (logged) when Windows refuses it.</summary>
        public static bool NIWv(IntPtr windowHandle, string themeName)
        {
            try
            {
                return SetWindowTheme(windowHandle, themeName, null) == 0;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }
    }
}
