namespace Global
{
    /// <summary>Services of the running program that any code can reach.</summary>
    public static partial class Instance
    {
        /// <summary>
        /// Opens the URL in the user's browser without waiting for it. A failure is logged and,
        /// with showErrors, shown to the user as an error message.
        /// </summary>
        public static Task OpenUrlAsync(string url, ValtaRel.ThemedForm owner, bool showErrors)
        {
            return Task.Run(() =>
            {
                try
                {
                    using (Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }))
                    {
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(url, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showErrors, true);
                }
            });
        }
    }
}
