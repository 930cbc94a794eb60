using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows.Forms;

#if NETCOREAPP
using Microsoft.AspNetCore.SignalR.Client;
#endif

using System.Drawing.Drawing2D;

using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeEnums;
using static ElvoRio.BFNativeEnums;


namespace zIfU
{
    public partial class BFData
    {
        public delegate void rEpF(SystemParametersInfoActionEnum action);
        public delegate void JEp2(string filename);

        public delegate void DEpv(uint windowsExplorerNewProcessId);

        public delegate void sEpU(string filename);
        public delegate void ConnectionConfigUpdateHandler(object data);

        public delegate BFLicenseCheckListEnum oEpg();
        public delegate void sEpS();
        public delegate System.Threading.Tasks.Task NEpB(BFData bfData);

        public delegate System.Threading.Tasks.Task AEpH(object data);

        public enum OEpT
        {
            None = 0,
            RestartApp = 1,
            RestartAppWithDotMemoryProfiling = 2,
            RestartAppResetAllSettingsToDefault = 3,
            RestartAppResetAllSettingsToDefaultKeepLicenseKey = 4,
        }
    }
}
