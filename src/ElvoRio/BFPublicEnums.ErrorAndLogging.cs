/*
 * Error codes, log levels and log modes shared by the logger and its callers.
 */
namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        public enum BFErrorCode
        {
            None = 0,
            UnknownUnexplainedInternalFailure = 6994,
            OutOfRange = 6995,
            ObjectNonnullable = 6996,


            BFAlreadyLoadingAssemblies = 7002,
            BFAlreadyReloadingAssemblies = 7003
        }
        /// <summary>
        /// Several level names share the values 0 and 3, so ToString on such a value may print any
        /// of its names.
        /// </summary>
        public enum BFLogLevelEnum
        {
            None = 0,
            L1_Important = 1,
            L2_Detailed = 2,
            L3_FlatVerbose = 3,
            L0_None = 0,
            L0_Disabled = 0,
            L3_All = 3
        }
        public enum BFLogModeEnum
        {
            None = 0,
            Info = 1,
            /// <summary>
            /// InfoUnlessExceptionThenFail is 19, outside the 0 to 6 run of the other modes.
            /// </summary>
            InfoUnlessExceptionThenFail = 19,
            Fail = 2,
            ManagedFail = 3,
            Warn = 4,

            FailCrashAttachDebugger = 6
        }
    }
}
