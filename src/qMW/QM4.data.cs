namespace qMW;

public static partial class QM4
{
    /// <summary>
    /// The slot that Qnes() tests; nothing assigns it, so Qnes() answers true.
    /// </summary>
    internal static object Enef;

    /// <summary>
    /// string.Split with the separators compared ordinally ignoring case: at each position the
    /// first separator in the array that matches there splits; at most maximumParts parts come
    /// back, the last one holding the rest; RemoveEmptyEntries drops empty parts, which then do
    /// not count towards the limit.
    /// </summary>
    private static string[] SplitIgnoreCaseWORKER(string s, string[] separators, int maximumParts, System.StringSplitOptions options)
    {
        var parts = new System.Collections.Generic.List<string>();
        bool removeEmpty = (options & System.StringSplitOptions.RemoveEmptyEntries) != 0;
        int start = 0;
        int i = 0;
        while (i < s.Length && parts.Count < maximumParts - 1)
        {
            string match = null;
            foreach (var sep in separators)
            {
                if (!string.IsNullOrEmpty(sep) && string.Compare(s, i, sep, 0, sep.Length, System.StringComparison.OrdinalIgnoreCase) == 0 && i + sep.Length <= s.Length)
                {
                    match = sep;
                    break;
                }
            }
            if (match == null)
            {
                i++;
                continue;
            }
            if (!removeEmpty || i > start)
                parts.Add(s.Substring(start, i - start));
            i += match.Length;
            start = i;
        }
        if (!removeEmpty || start < s.Length)
            parts.Add(s.Substring(start));
        return parts.ToArray();
    }
}
