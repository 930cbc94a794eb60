namespace aIvs
{
    public partial class pIvf
    {
        /// <summary>
        /// Why the monitor list is brought up to date: on construction, a plain refresh (skipped
        /// while nothing changed), a forced one, one after a change of the advanced settings, or
        /// rE8Q, the forced update that the program's start requests.
        /// </summary>
        public enum wEkd
        {
            InitializeMonitors,
            RefreshLikeNormal,
            ForceRefresh,
            AdvApiChange,
            rE8Q
        }
    }
}
