namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// Logs an exception on its own, named by the member it happened in. With useLogSpacing the
        /// entry is set apart from the one before by an empty line.
        /// </summary>
        public static void VITc(System.Exception exception, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool useLogSpacing, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "", [System.Runtime.CompilerServices.CallerFilePath] string filename = "")
        {
            VITc(useLogSpacing ? System.Environment.NewLine : "", exception, logMode, logLevel, true, true, "", memberName, LineNumberWeb, filename);
        }
    }
}
