namespace zIfU
{
    /// <summary>The members under the readable names ElvoRio.BFFunctions (through BFData, global.cs) calls.</summary>
    public partial class BFData
    {
        /// <summary>The program's own folder name under the system folders (QIBC).</summary>
        public string GetAppFolderName() => QIBC();

        /// <summary>The thread manager (EIsh).</summary>
        public LI1q.HI1a GetThreadManager() => EIsh();

        /// <summary>The process tools (wIsi).</summary>
        public aIRq.lIRa GetProcessHelpers() => wIsi();
    }
}
