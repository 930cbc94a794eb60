namespace QIES
{
    /// <summary>Messages of the exceptions the universal-app icon loader throws (and logs).</summary>
    internal static class StringsExceptions
    {
        public const string FileName = "File not found: ";
        public const string ManifestIdentityName = "The manifest has no identity name.";
        public const string VisEleLogo = "The manifest's visual elements have no 150x150 logo.";
    }
}
