namespace ElvoRio
{
    public static partial class StringExtensions
    {
        /// <summary>The text, or "" for null (G9H.L9r.ToString).</summary>
        public static string SafeString(this string? text)
        {
            return G9H.L9r.ToString(text);
        }

        /// <summary>The version as text in the given format (Wma.tme.FormatVersionBF).</summary>
        public static string FormatVersionBF(this Version version, BFPublicEnums.BFVersionFormatEnum format)
        {
            return Wma.tme.FormatVersionBF(version, format);
        }
    }
}
