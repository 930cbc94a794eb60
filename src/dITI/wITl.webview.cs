namespace dITI
{
    public partial class wITl
    {
        /// <summary>
        /// VITc under the name (and argument names) the page host (hIql.gIaz, GlobalTools in
        /// global.cs) calls it by: the two flags are VITc's showAlertOnFail and
        /// trimDuplicateEntries, the two texts its userComment and callingMethodName.
        /// </summary>
        public static void WriteAllLogLines(string message, System.Exception exception, ElvoRio.BFPublicEnums.BFLogModeEnum logMode, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel, bool logSimpleLineByThisClassesLLFailure, bool logSimpleLineByParentFailure, string userComment, string callingMethodName)
        {
            VITc(message, exception, logMode, logLevel, logSimpleLineByThisClassesLLFailure, logSimpleLineByParentFailure, userComment, callingMethodName);
        }
    }
}
