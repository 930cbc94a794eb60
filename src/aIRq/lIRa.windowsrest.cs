namespace aIRq
{
    public partial class lIRa
    {
        private pIJO.AIJB<ElvoRio.BFNativeInterfaces.IApplicationResolver8>? appIdResolverWin10;

        /// <summary>
        /// The shell's app id resolver (Windows 8 and later; the program asks it on Windows 10 and
        /// 11), made on first use and kept. Throws when it can't be made, as where the shell's
        /// class is missing.
        /// </summary>
        public pIJO.AIJB<ElvoRio.BFNativeInterfaces.IApplicationResolver8> AppIDResolverWin10THROWS
        {
            get
            {
                if (appIdResolverWin10 == null)
                {
                    appIdResolverWin10 = new pIJO.AIJB<ElvoRio.BFNativeInterfaces.IApplicationResolver8>(true, nameof(ElvoRio.BFNativeInterfaces.IApplicationResolver8), (ElvoRio.BFNativeInterfaces.IApplicationResolver8)new ElvoRio.BFNativeInterfaces.CStartMenuCacheAndAppResolver());
                }
                return appIdResolverWin10;
            }
        }
    }
}

namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>
        /// The file version (major, minor) of the process's main file; (0, 0) when the file or its
        /// version can't be read.
        /// </summary>
        public (int major, int minor) GetProcessFileVersion(uint processId)
        {
            try
            {
                string path = GetProcessMainFileName(processId);
                if (path.Length == 0)
                {
                    return (0, 0);
                }
                System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                return (info.FileMajorPart, info.FileMinorPart);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true);
                return (0, 0);
            }
        }
    }
}
