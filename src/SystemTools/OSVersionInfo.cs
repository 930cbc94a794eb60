namespace SystemTools
{
    /// <summary>The operating system's version.</summary>
    public static partial class OSVersionInfo
    {
        /// <summary>The version of the running operating system (major.minor.build.revision).</summary>
        public static Version GetCurrentVersion()
        {
            return Environment.OSVersion.Version;
        }
    }
}
