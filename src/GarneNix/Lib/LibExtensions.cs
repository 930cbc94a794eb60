namespace GarneNix.Lib;

public static partial class LibExtensions
{
    /// <summary>
    /// The product's name and the running program's version as one text, joined by separator
    /// ("GarneNix" + separator + "1.2.3.4"); with oneWord the spaces are taken out, as an app id
    /// (AppUserModelID) must have none.
    /// </summary>
    public static string GetAppVersionString(this BFProductID productId, string separator, bool oneWord)
    {
        string text = mINw.rIN1.iIfc(productId, "", true) + (separator ?? "") + Application.ProductVersion;
        return oneWord ? text.Replace(" ", "") : text;
    }

    /// <summary>
    /// The text without the space characters at its start and end: every Unicode white space and
    /// separator, and the zero-width spaces and byte order mark that string.Trim leaves.
    /// </summary>
    public static string TrimAllSpaceCharactersExtended(this string text)
    {
        if (text == null)
        {
            return "";
        }
        int start = 0;
        int end = text.Length - 1;
        while (start <= end && IsSpaceCharacterExtended(text[start]))
        {
            start++;
        }
        while (end >= start && IsSpaceCharacterExtended(text[end]))
        {
            end--;
        }
        return text.Substring(start, end - start + 1);
    }

    private static bool IsSpaceCharacterExtended(char c)
    {
        return char.IsWhiteSpace(c) || char.IsSeparator(c) || c == '\u200B' || c == '\u200C' || c == '\u200D' || c == '\u2060' || c == '\uFEFF';
    }

    /// <summary>Compares the two texts by their characters' codes, ignoring case (as string.Compare with OrdinalIgnoreCase).</summary>
    public static int CompareToOrdinalIgnoreCase(this string text, string other)
    {
        return string.Compare(text, other, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The value as text for logs and descriptions ("True" or "False").</summary>
    public static string ExposeValueString(this bool value)
    {
        return value ? bool.TrueString : bool.FalseString;
    }
}
