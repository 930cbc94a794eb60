namespace qMW;

public static partial class QM4
{
    /// <summary>
    /// True for a network path in UNC form (\\server\share... or //server/share...), false for
    /// a local path, a device path (\\?\ or \\.\) and null or empty text.
    /// </summary>
    public static bool IsNetworkUNCPath(this string s)
    {
        if (string.IsNullOrEmpty(s) || s.Length < 3)
        {
            return false;
        }
        bool slashes = (s[0] == '\\' || s[0] == '/') && (s[1] == '\\' || s[1] == '/');
        if (!slashes)
        {
            return false;
        }
        // \\?\UNC\server\share is a UNC path in device form; other \\?\ and \\.\ paths are local.
        if (s[2] == '?' || s[2] == '.')
        {
            return s.Length > 8 && (s[3] == '\\' || s[3] == '/') && string.Compare(s, 4, "UNC", 0, 3, System.StringComparison.OrdinalIgnoreCase) == 0 && (s[7] == '\\' || s[7] == '/');
        }
        return s[2] != '\\' && s[2] != '/';
    }
}
