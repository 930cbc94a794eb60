namespace ElvoRio
{
    /// <summary>
    /// String helpers the ElvoRio tools call by the class name.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>The text, or "" for null (G9H.L9r.ToString), so that Trim and the like can be called on it.</summary>
        public static string ToString(string? text)
        {
            return G9H.L9r.ToString(text);
        }

        /// <summary>The text as a version with all four parts (G9H.L9r.tRj): 0.0.0.0 when it is no version.</summary>
        public static Version VersionParseString(string? text)
        {
            return G9H.L9r.tRj(text);
        }

        /// <summary>True when both texts are equal, ignoring case (ordinal comparison; qMW.QM4); false when either is null.</summary>
        public static bool EqualsOrdinalIgnoreCase(string? text, string? other)
        {
            return qMW.QM4.EqualsOrdinalIgnoreCase(text, other);
        }
    }
}
