using static ElvoRio.BFPublicEnums;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>Collects all generations now, logging why (moved here from ElvoRio.BFFunctions, which forwards).</summary>
        public static void ForceGarbageCollection(string reason)
        {
            try
            {
                dITI.wITl.VITc("Running ForceGarbageCollection for " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // This collects all generations. The call blocks while it runs, so it should only
                // be used at chosen points.
                GC.Collect(GC.MaxGeneration);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
