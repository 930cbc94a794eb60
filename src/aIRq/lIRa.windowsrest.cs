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
