using System;
using System.Security.Principal;

namespace Trp
{
    /// <summary>The elevation of this process: whether it runs as an administrator, and whether Windows asks before elevating (UAC).</summary>
    public static partial class crw
    {
        /// <summary>Whether this process runs with the administrators' rights (elevated); false when it can't be told.</summary>
        public static bool IsAdministrator
        {
            get
            {
                try
                {
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Whether User Account Control is on (the policy value EnableLUA; Windows treats a
        /// missing value as on). False when the policy can't be read.
        /// </summary>
        public static bool IsUacEnabled
        {
            get
            {
                try
                {
                    using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", false))
                    {
                        if (key == null)
                        {
                            return false;
                        }
                        object value = key.GetValue("EnableLUA");
                        return value == null || Convert.ToInt64(value) != 0;
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
        }
    }
}
