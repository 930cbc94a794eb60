/*
 * Shared character sets for trimming and splitting text, plus small string helpers. The three char
 * arrays are the source for everything else. The HashSet and combined-array properties build a new
 * collection on every access, so their results can be changed freely. Random lowercase strings
 * come from a RandomGenerator the caller passes in.
 */
using System.Text;

namespace ElvoRio;

public abstract partial class TextTools
{
    /// <summary>
    /// These are char arrays, so we can use:
    /// OldString.TrimEnd(SomeCharArray.ToArray()).TrimStart(SomeCharArray.ToArray())
    /// </summary>
    public static readonly char[] NewLines = ['\n', '\x000B', '\x000C', '\r', '\u2028', '\u2029'];
    /// <summary>
    /// Vertical tab and form feed also appear in NewLines, so any combination of the two arrays
    /// holds them twice. Trim functions are unaffected by the repeats.
    /// </summary>
    public static readonly char[] SpaceCharacters = ['\t', '\x000B', '\x000C', ' ', '\x0085', '\x00a0', '\x1680', '\x2000', '\x2001', '\x2002', '\x2003', '\x2004', '\x2005', '\x2006', '\x2007', '\x2008', '\x2009', '\x200a', '\x200b', '\x3000', '\xfeff'];
    public static readonly char[] PathSeparators = [Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar];

    /// <summary>
    /// Each get builds a new set, so store the result in a variable rather than reading the
    /// property inside a loop.
    /// </summary>
    public static HashSet<char> HashSetOfNewLines { get { return [.. NewLines]; } }
    public static HashSet<char> HashSetOfSpaceCharacters { get { return [.. SpaceCharacters]; } }
    public static HashSet<char> HashSetOfPathSeparators { get { return [.. PathSeparators]; } }

    public static char[] TopTenTrimChars
    {
        get
        {
            List<char> _list = [];
            _list.AddRange(SpaceCharacters);
            _list.AddRange(NewLines);
            return _list.ToArray();
        }
    }

    /// <summary>
    /// Spaces plus both directory separators, for trimming stray slashes and blanks from the ends
    /// of paths.
    /// </summary>
    public static char[] TopTenTrimChars2
    {
        get
        {
            List<char> _list = [];
            _list.AddRange(SpaceCharacters);
            _list.AddRange(PathSeparators);
            return _list.ToArray();
        }
    }

    public static string Repeat(string stringToRepeat, int repeat)
    {
        // A negative count also yields an empty string, because the loop never runs. For example,
        // "ab" with 3 gives "ababab".
        if (repeat == 0)
        {
            return "";
        }

        StringBuilder strBuilder = new();

        for (int i = 0; i < repeat; i++)
        {
            strBuilder.Append(stringToRepeat);
        }

        string _returnValue = strBuilder.ToString();

        return _returnValue;
    }

    public static string GetRandomStringAsLowerAlpha(RandomGenerator rng, int length)
    {
        return GetRandomStringSingleLengthAsLowerAlpha(rng, length, length);
    }

    public static string GetRandomStringSingleLengthAsLowerAlpha(RandomGenerator rng, int minLength, int maxLength)
    {
        // Both ranges pass their upper bound one past the last wanted value (maxLength + 1, 'z' +
        // 1). A null byte result becomes an empty string.
        return Encoding.ASCII.GetString(rng.GetRandomBytes(rng.GetRandomInt(minLength, maxLength + 1), (byte)'a', (byte)('z' + 1)) ?? []);
    }

    /// <summary>
    /// PERFORMANCE_HIT: Use the StringBuilder.AppendWithSeparator version of this instead.
    /// </summary>
    [Obsolete("This is SLOW! Use the StringBuilder.AppendWithSeparator version of this instead.")]
    public static void AppendWithSeparator(ref string StringBuilding, string Separator, string StringNextAddition)
    {
        // Any null argument or an empty addition leaves StringBuilding unchanged. The separator
        // goes only between two non-empty parts: "" plus "b" gives "b", and "a" plus "b" with ", "
        // gives "a, b".
        if (StringBuilding == null)
        {
            return;
        }

        if (Separator == null)
        {
            return;
        }

        if (StringNextAddition == null)
        {
            return;
        }

        if (StringNextAddition.Length == 0)
        {
            return;
        }

        if (StringBuilding.Length <= 0)
        {
            StringBuilding += StringNextAddition;
            return;
        }

        StringBuilding += Separator;
        StringBuilding += StringNextAddition;
        return;
    }
}
