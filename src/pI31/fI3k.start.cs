namespace pI31
{
    public partial class fI3k
    {
        /// <summary>
        /// Logs that a stage was reached, with the time since the start ("Name: stage 57ms"); with
        /// restart the measuring then starts again from zero, so the next stage shows its own time.
        /// </summary>
        public void LogMethodStage(string stage, bool restart, ElvoRio.BFPublicEnums.BFLogLevelEnum level)
        {
            dITI.wITl.VITc(Name + ": " + stage + " " + WIid(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, level, true, true);
            if (restart)
            {
                StartWithReset();
            }
        }

        /// <summary>True once more than that many minutes have passed since the start.</summary>
        public bool JI3q(long minutes)
        {
            return watch.Elapsed.TotalMinutes > minutes;
        }
    }
}
