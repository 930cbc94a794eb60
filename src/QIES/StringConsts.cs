namespace QIES
{
    /// <summary>
    /// Texts of the universal-app icon loader (RIEU.UniversalAppIcons): log message parts, cache key and lock
    /// names, and the qualifier values its candidate search compares with (case-insensitively)
    /// against a resources.pri file's contrast, language, theme and scale qualifiers.
    /// </summary>
    internal static class StringConsts
    {
        // Log texts and placeholders handed back through imageFilename.
        public const string CANTA = "n/a";
        public const string Exception = "Exception: ";
        public const string SLASH = " / ";
        public const string IconLoadCacheAttempt = "Icon from cache: ";
        public const string IconLoadCacheUpdate = "Icon cached: ";
        public const string IconLoadFailure = "Icon load failed: ";
        public const string IconLoadFailureLoadBitmap = "Icon bitmap load failed: ";
        public const string IconLoadFailureLoadBitmapAttempt = " for: ";
        public const string IconLoadFailureUAP_Loop = "Universal app icon search failed: ";
        public const string IconLoadUniversalAttempt = "Universal app icon: ";
        public const string IconLoadWTF_UAP_QualifierNotFound = "Universal app icon, qualifier not used: ";
        public const string IconManifestOverride = " -> manifest app: ";

        // Cache key separator and the named locks of the icon cache.
        public const string IconKeySeperator = "|";
        public const string IconCacheLockRead = "IconCacheRead";
        public const string IconCacheLockWrite = "IconCacheWrite";

        // resources.pri: a path-reference candidate's marker, and the scope that holds files.
        public const string PathRef = "(PathRef:";
        public const string PriFilesPrefix = "\\Files\\";

        // Qualifier values searched for.
        public const string StandardBlack = "black";
        public const string StandardWhite = "white";
        public const string StandardInverse = "standard";
        public const string HighContrastBlack = "high";
        public const string HighContrastWhite = "high";
        public const string HighContrastInverse = "high";
        public const string HighContrastSpecial = "standard";
    }
}
