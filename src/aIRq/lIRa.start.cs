using System;
using System.Management;

namespace aIRq
{
    public partial class lIRa : IDisposable
    {
        /// <summary>The startup object that made this helper (BFData.wIsi()).</summary>
        private readonly zIfU.BFData bfData;

        public lIRa(zIfU.BFData bfData)
        {
            this.bfData = bfData;
        }

        /// <summary>Releases the app id resolver when one was made; the startup object disposes the helper at exit with its other services.</summary>
        public void Dispose()
        {
            appIdResolverWin10?.Dispose();
            appIdResolverWin10 = null;
        }

        /// <summary>
        /// The account ("DOMAIN\user") that started the process: for this process the current
        /// user, for another the owner Windows reports for it (WMI). False and "" when it cannot be
        /// read; logged.
        /// </summary>
        public static bool GetProcessLaunchedByUser(uint processId, out string userName)
        {
            try
            {
                if (processId == GetProcessIdCurrent())
                {
                    userName = Environment.UserDomainName + "\\" + Environment.UserName;
                    return true;
                }

                // The process is picked out by its ProcessId property, so no value goes into query text.
                using (ManagementClass processes = new ManagementClass("Win32_Process"))
                {
                    foreach (ManagementObject process in processes.GetInstances())
                    {
                        using (process)
                        {
                            object[] owner = new object[2];
                            if (Convert.ToUInt32(process["ProcessId"]) == processId && Convert.ToInt32(process.InvokeMethod("GetOwner", owner)) == 0)
                            {
                                userName = owner[1] + "\\" + owner[0];
                                return true;
                            }
                        }
                    }
                }
                userName = "";
                return false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                userName = "";
                return false;
            }
        }
    }
}
