namespace ElvoRio
{
    /// <summary>
    /// Settings of the tools that read Windows's own registry lists.
    /// </summary>
    public static class RegistryTools
    {
        /// <summary>
        /// How long the list of time zones read from the registry is kept before it is read again:
        /// 24 hours (the list only changes with Windows updates).
        /// </summary>
        public static readonly FS5.cSh RefreshIntervalTimeZoneHours = FS5.cSh.ESy(1M);
    }
}
