using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BFClientTools.BFPublicEnums;
using zcq;

namespace qMW;
public static partial class QM4
{
    #region Miscellaneous
    #region Checks and Asserts
    /// <summary>
    ///     Checks whether the string's length is greater than zero.
    /// </summary>
    /// <param name="s">The string to check.</param>
    /// <param name="exceptionMessage">The message of the exception thrown for an empty string.</param>
    [Gca]
    public static string kMu(this string s, string exceptionMessage = "String is zero length.")
    {
        // A null s throws NullReferenceException here before the length check.
        if (s.Length == 0)
            throw new Exception(exceptionMessage);
        return s;
    }
    #endregion

    #region Removing Diacritics
    [Gca]
    public static string vMD(this string s)
    => uIt5.WIth.uItt(s);

    [Gca]
    public static string MMC(this string s)
    => uIt5.WIth.WIta(s);

    [Gca]
    public static string BM0(this string s)
    => uIt5.WIth.AItx(s);

    [Gca]
    public static string qMA(this string s)
    => uIt5.WIth.tItP(s);
    #endregion

    #region Adding Strings
    /// <summary>
    ///     Adds the prefix to the string.
    /// </summary>
    /// <param name="s">The string to add the prefix to.</param>
    /// <param name="prefix">The prefix to add.</param>
    /// <returns>The string with the prefix added.</returns>
    [Gca]
    public static string OM9(this string s, string prefix)
    {
        // An empty prefix always counts as already present, so s comes back unchanged; if s is
        // null, no prefix is added and null is returned.
        if (s.StartsWithOrdinalIgnoreCase(prefix))
            return s;
        return prefix + s;
    }

    /// <summary>
    ///     Adds the suffix to the string.
    /// </summary>
    /// <param name="s">The string to add the suffix to.</param>
    /// <param name="suffix">The suffix to add.</param>
    /// <returns>The string with the suffix added.</returns>
    [Gca]
    public static string UMR(this string s, string suffix)
    {
        // An empty suffix always counts as present; a null s is returned as null.
        if (s.EndsWithOrdinalIgnoreCase(suffix))
            return s;
        return s + suffix;
    }

    /// <summary>
    ///     Replaces the character at the specified index with the specified string.
    /// </summary>
    [Gca]
    public static string CMN(this string s, int index, string replace)
    {
        if (index < 0)
            return s;

        // An index past the end is ignored; the result string can be longer or shorter than the
        // input, depending on the length of replace.
        if (index < s.Length)
        {
            s = s.Remove(index, 1);
            s = s.Insert(index, replace);
        }

        return s;
    }

    /// <summary>
    /// Checks whether the string contains any corrupted UTF-8 characters.
    /// </summary>
    /// <param name="s">The string to check.</param>
    /// <returns>True if the string contains corrupted UTF-8 characters, otherwise False.</returns>
    [Gca]
    public static bool pMf(this string s)
    {
        for (var i = 0; i < s.Length; i++)
        {
            // 65533 is U+FFFD, the Unicode replacement character that decoders write in place of
            // invalid byte sequences.
            if (s[i] == 65533)
                return true;
        }

        return false;
    }
    #endregion

    #region Remove Stuff
    /// <summary>
    /// Removes the specified string (case-INsensitive!) from the start of the string if the string starts with the removed word.
    /// </summary>
    [Gca]
    public static string RemoveFromStart(this string s, string text)
    {
        if (s.StartsWithOrdinalIgnoreCase(text))
            return RemoveFromStart(s, text.Length);
        return s;
    }

    /// <summary>
    /// Removes the first n characters from the string. 
    /// </summary>
    /// <returns>The string with the first n characters removed.</returns>
    [Gca]
    public static string RemoveFromStart(this string s, int count)
    {
        // Counts above the length are clamped, but a negative count makes Remove throw.
        if (count > s.Length)
            count = s.Length;
        var replaced = s.Remove(0, count);
        return replaced;
    }

    /// <summary>
    /// Removes the specified string (case-INsensitive!) from the end of the string if the string ends with the removed word.
    /// </summary>
    [Gca]
    public static string RemoveFromEnd(this string s, string text)
    {
        if (s.EndsWithOrdinalIgnoreCase(text))
            return RemoveFromEnd(s, text.Length);
        return s;
    }

    /// <summary>
    /// Removes the last n characters from the string.
    /// </summary>
    /// <param name="s">The string.</param>
    /// <param name="count">The number of characters to remove.</param>
    /// <returns>The string with the last n characters removed.</returns>
    [Gca]
    public static string RemoveFromEnd(this string s, int count)
    {
        // Clamped to the whole string, so a count larger than the length gives "".
        if (count > s.Length)
            count = s.Length;
        return s.Remove(s.Length - count, count);
    }
    #endregion

    #region Index Of
    [Gca]
    public static int IndexOfOrdinalIgnoreCase(this string s, string value, int startIndex = 0)
    {
        var result = -1;
        try
        {
            if (s != null && value != null && s.Length != 0)
            {
                // The start is clamped into range, not rejected, so a startIndex past the end
                // still searches from the last character.
                if (startIndex < 0)
                    startIndex = 0;
                else if (startIndex > s.Length - 1)
                    startIndex = s.Length - 1;

                result = s.IndexOf(value, startIndex, StringComparison.OrdinalIgnoreCase);
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-539085880 ^ -372200370 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(-1409282273 ^ -249066123 ^ BnLs.inLf.pn4Q.Vn44), 157);
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Performs a backwards search for a string from the given starting index.
    /// </summary>
    [Gca]
    public static int IndexOfBackwardsOrdinalIgnoreCase(this string s, string value, int startIndex)
    {
        // Starts at 0 and is set to -1 in every failing branch, so 0 is returned only for a real
        // match at the start.
        var result = 0;
        try
        {
            if (s != null && value != null && s.Length != 0)
            {
                if (startIndex < 0)
                    startIndex = 0;
                else if (startIndex > s.Length - 1)
                    startIndex = s.Length - 1;

                // LastIndexOf searches backwards from startIndex, so the match must begin at or
                // before that index.
                result = s.LastIndexOf(value, startIndex, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                result = -1;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1585541603 ^ 1844584333 ^ BnLs.inLf.pn4Q.VnWg), InH5.AnHh.KnQX(1717301895 >> 3 ^ 1069031248 ^ BnLs.inLf.pn4Q.VnWg), 182);
            result = -1;
        }

        return result;
    }
    #endregion

    #region Contains
    /// <summary>
    /// Checks whether the string contains the specified string and ends with the specified string (using Ordinal + IgnoreCase comparison).
    /// </summary>
    [Gca]
    public static bool ContainsAndEndsWithOrdinalIgnoreCase(this string s, string contains, string endsWith)
    {
        var result = false;
        try
        {
            if (s != null && contains != null && endsWith != null)
            {
                // Checked first so the ends-with test runs only when the contained text is
                // present; both tests ignore case.
                if (s.Contains(contains, StringComparison.OrdinalIgnoreCase))
                {
                    var endsWithResult = s.EndsWithOrdinalIgnoreCase(endsWith);
                    result = endsWithResult;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -572392169 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-1160861851 << 1 ^ 449232545 ^ BnLs.inLf.pn4Q.sn4E), 205);
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Checks whether the string starts with any of the specified strings (using Ordinal + IgnoreCase comparison). Null values are skipped.
    /// </summary>
    [Gca]
    public static bool StartsWithOrdinalIgnoreCase(this string s, params string[] values)
    {
        var result = false;
        try
        {
            if (s != null && values != null)
            {
                foreach (var val in values)
                    if (val != null && s.StartsWith(val, StringComparison.OrdinalIgnoreCase))
                    {
                        result = true;
                        break;
                    }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1747777553 ^ 1452699261 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(-252404653 ^ -1617963443 ^ BnLs.inLf.pn4Q.anLK), 231);
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Checks whether the string ends with any of the specified strings (using Ordinal + IgnoreCase comparison). Null values are skipped.
    /// </summary>
    [Gca]
    public static bool EndsWithOrdinalIgnoreCase(this string s, params string[] values)
    {
        var result = false;
        try
        {
            if (s != null && values != null)
            {
                for (var i = 0; i < values.Length; i++)
                    if (values[i] != null && s.EndsWith(values[i], StringComparison.OrdinalIgnoreCase))
                    {
                        result = true;
                        break;
                    }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(888436872 << 4 ^ 529589849 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1214649686 ^ BnLs.inLf.pn4Q.jn4w), 257);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Checks whether the string ends with any of the specified strings (using Ordinal comparison). Null values are skipped.
    /// </summary>
    [Gca]
    public static bool EndsWithOrdinal(this string s, params string[] values)
    {
        var result = false;
        try
        {
            if (s != null && values != null)
            {
                foreach (var val in values)
                    if (val != null && s.EndsWith(val, StringComparison.Ordinal))
                    {
                        result = true;
                        break;
                    }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-499308115 ^ -1658679734 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(2047571219 ^ 1394308062 ^ BnLs.inLf.pn4Q.jn4w), 283);
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Checks whether the string is equal to any of the specified strings (case-insensitive). Null values are skipped.
    /// </summary>
    [Gca]
    public static bool EqualsOrdinalIgnoreCase(this string s, params string[] values)
    {
        var result = false;
        try
        {
            if (s != null && values != null)
            {
                for (var i = 0; i < values.Length; i++)
                    if (values[i] != null && s.Equals(values[i], StringComparison.OrdinalIgnoreCase))
                    {
                        result = true;
                        break;
                    }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 1036739645 ^ BnLs.inLf.pn4Q.TnW9), InH5.AnHh.KnQX(1447085603 ^ 1220715556 ^ BnLs.inLf.pn4Q.xnW0), 309);
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Checks whether the string is equal to the specified string (case-sensitive).
    /// </summary>
    [Gca]
    public static bool EqualsOrdinal(this string s, string other)
    {
        var result = false;
        try
        {
            if (s != null && other != null)
                result = s.Equals(other, StringComparison.Ordinal);
            else
                result = false;
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(681608544 >> 1 ^ 1649516685 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -327530798 ^ BnLs.inLf.pn4Q.enWF), 326);
            result = false;
        }

        return result;
    }

    /// <summary>
    ///     Determines whether the string contains the specified string.
    /// </summary>
    [Gca]
    public static bool gMs(this string s, string search)
        => Contains(s, search, StringComparison.Ordinal, out _);

    /// <summary>
    ///     Determines whether the string contains the specified string. (insensitive).
    /// </summary>
    [Gca]
    public static bool tMB(this string s, string search)
        => Contains(s, search, StringComparison.OrdinalIgnoreCase, out _);

    /// <summary>
    ///     Determines whether the string contains the specified string.
    /// </summary>
    [Gca]
    public static bool OMK(this string s, string search, out int index)
        => Contains(s, search, StringComparison.OrdinalIgnoreCase, out index);

    /// <summary>
    ///     Determines whether the string contains the specified string.
    /// </summary>
    /// <param name="context">String of length 100, centered on the occurrence</param>
    [Gca]
    public static bool RMO(this string s, string search, out int index, out string context)
    {
        var found = Contains(s, search, StringComparison.OrdinalIgnoreCase, out index);
        // When nothing is found, index is -1 and the start is raised to 0, so the context is the
        // first 100 characters of the string.
        context = AZd(s, index - 50, 100);
        return found;
    }

    /// <summary>
    /// Returns whether this string has the specified string (using the specified comparison comparison type).
    /// </summary>
    [Gca]
    public static bool Contains(this string s, string search, StringComparison comparison)
        => Contains(s, search, comparison, out _);

    /// <summary>
    ///     Determines whether the string contains the specified string.
    ///     <para>
    ///         Returns the index of the first occurrence or -1.
    ///     </para>
    /// </summary>
    [Gca]
    public static bool Contains(this string s, string search, StringComparison comparison, out int index)
    {
        bool result;
        try
        {
            if (s != null && search != null)
            {
                index = s.IndexOf(search, comparison);
                result = index >= 0;
            }
            else
            {
                index = -1;
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~914771354 ^ -856117122 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(1129887134 ^ 295853991 ^ BnLs.inLf.pn4Q.Wn4R), 382);
            index = -1;
            result = false;
        }

        return result;
    }

    /// <summary>
    ///     Determines whether the string contains any of the specified chars.
    /// </summary>
    [Gca]
    public static bool bM7(this string s, char[] search)
        => Contains(s, search, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    ///     Determines whether the string contains any of the specified chars.
    /// </summary>
    [Gca]
    public static bool Contains(this string s, char[] search, StringComparison comparison)
    {
        bool result;
        try
        {
            if (s != null && search != null)
            {
                result = false;
                foreach (var c in search)
                    if (s.IndexOf(UKR.CharExtensions.JKN(c), comparison) >= 0)
                    {
                        result = true;
                        break;
                    }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1409282273 ^ -1324872342 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-185926398 ^ -1882423853 ^ BnLs.inLf.pn4Q.WnLy), 415);
            result = false;
        }

        return result;
    }
    #endregion

    #region Compare
    /// <summary>
    ///     Compares the string to the specified string using string sort comparison. It's case-sensitive.
    /// </summary>
    [Gca]
    public static int oMJ(this string s, string other)
        => CompareTo(s, other, CompareOptions.StringSort);

    /// <summary>
    ///     Compares the string to the specified string, using Ordinal comparison - which is fast but only handles English
    ///     properly and ignores case.
    /// </summary>
    [Gca]
    public static int iMh(this string s, string other)
        => CompareTo(s, other, CompareOptions.OrdinalIgnoreCase);

    /// <summary>
    ///     Compares the string to the specified string.
    /// </summary>
    [Gca]
    public static int CompareTo(this string s, string other, CompareOptions comparison)
    {
        int result;
        try
        {
            if (s != null && other != null)
                result = CultureInfo.CurrentCulture.CompareInfo.Compare(s, other, comparison);
            else
                result = 1;
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1160861851 << 1 ^ 1861841663 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1846748313 ^ BnLs.inLf.pn4Q.YnLz), 444);
            // A comparison failure is reported as equal.
            result = 0;
        }

        return result;
    }
    #endregion

    #region Replace
    /// <summary>
    ///     Replaces the character at the specified index with the specified char.
    /// </summary>
    [Gca]
    public static string pM5(this string s, int index, char replace)
    {
        var chars = s.ToCharArray();
        // No range check is made, so an index outside the string throws IndexOutOfRangeException.
        chars[index] = replace;
        return string.Join("", chars);
    }

    /// <summary>
    ///     Replaces all instances of the search string with a replacement.
    ///     <para>
    ///         Case-SENSITIVE!
    ///     </para>
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="search">The string to search for.</param>
    /// <param name="replace">The string to replace the searched string with.</param>
    /// <param name="throwExceptionIfSearchStringNotFound">If true, throws a system exception if the search string is not found.</param>
    /// <returns>A new string with the specified string replace by the replace parameter.</returns>
    [Gca]
    public static string cM3(this string s, string search, string replace, bool throwExceptionIfSearchStringNotFound = false)
        => Replace(s, search, replace, StringComparison.Ordinal, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of the search string with a replacement. Case-INsensitive.
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="search">The string to search for.</param>
    /// <param name="replace">The string to replace the searched string with.</param>
    /// <param name="throwExceptionIfSearchStringNotFound">If true, throws a system exception if the search string is not found.</param>
    /// <returns>A new string with the specified string replace by the replace parameter.</returns>
    [Gca]
    public static string OMi(this string s, string search, string replace, bool throwExceptionIfSearchStringNotFound = false)
        => Replace(s, search, replace, StringComparison.OrdinalIgnoreCase, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of EACH string in the search array with the replacement. Case-INsensitive.
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="search">The strings to search for.</param>
    /// <param name="replace">The string to replace ALL specified strings with.</param>
    /// <param name="throwExceptionIfSearchStringNotFound">If true, throws a system exception if the search strings are not found.</param>
    /// <returns>A new string with the specified strings replace by the same replacement.</returns>
    [Gca]
    public static string cMM(this string s, string[] search, string replace, bool throwExceptionIfSearchStringNotFound = false)
    {
        var result = s;
        foreach (var i in search)
            result = Replace(result, i, replace, StringComparison.OrdinalIgnoreCase, throwExceptionIfSearchStringNotFound);
        return result;
    }

    /// <summary>
    ///     Replaces all instances of the search string with a replacement.
    /// </summary>
    [Gca]
    public static string Replace(this string s, string search, string replace, StringComparison comparison, bool throwExceptionIfSearchStringNotFound = false)
    {
        var searchNotFound = false;
        string result;
        try
        {
            if (s != null)
                if (search != null)
                    if (replace != null)
                    {

                        // An empty search string matches at index 0 with zero length, which makes
                        // the loop put the replacement between every character and at both ends.
                        var index = s.IndexOf(search, comparison);
                        if (index >= 0)
                        {
                            var startIndex = 0;
                            var sb = new StringBuilder();
                            while (index >= 0)
                            {
                                sb.Append(s.Substring(startIndex, index - startIndex));
                                sb.Append(replace);
                                // Searching resumes after the whole match, so matches never
                                // overlap and the replacement text is never searched again. An
                                // empty match copies the next character and moves past it.
                                if (search.Length == 0)
                                {
                                    if (index >= s.Length)
                                        break;
                                    sb.Append(s[index]);
                                    index++;
                                }
                                else
                                    index += search.Length;
                                startIndex = index;
                                index = s.IndexOf(search, index, comparison);
                            }

                            sb.Append(s.Substring(startIndex));
                            result = sb.ToString();
                        }
                        else if (throwExceptionIfSearchStringNotFound)
                        {
                            searchNotFound = true;
                            // The searchNotFound flag is set before throwing, so the catch block
                            // can tell this exception apart from unexpected ones.
                            throw new Exception(InH5.AnHh.KnQX(1982361036 ^ 1224194019 ^ BnLs.inLf.pn4Q.Sn4H) + search);
                        }
                        else
                        {
                            result = s;
                        }
                    }
                    else
                    {
                        result = s;
                    }
                else
                    result = s;
            else
                result = "";
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1064210425 ^ -28399134 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1202216964 ^ BnLs.inLf.pn4Q.Rn47), 520);
            // Only the deliberate not-found exception is rethrown. Any other failure is logged and
            // the input is returned unchanged.
            if (searchNotFound)
                throw;
            result = s;
        }

        return result;
    }

    /// <summary>
    /// Replaces the first occurrence of a string that can overlap.
    /// Ordinal and case-insensitive comparison is used.
    /// </summary>
    /// <param name="s">The string.</param>
    /// <param name="search">The search string.</param>
    /// <param name="replace">The replace string.</param>
    /// <returns>The replaced string.</returns>
    [Gca]
    public static string ReplaceFirstOrdinalIgnoreCase(this string s, string search, string replace)
    {
        var result = "";
        try
        {
            if (s != null && search != null && replace != null)
            {
                var i = s.IndexOf(search, StringComparison.OrdinalIgnoreCase);
                if (i >= 0)
                {
                    s = s.Remove(i, search.Length);
                    s = s.Insert(i, replace);
                    result = s;
                }
                else
                {
                    result = s;
                }
            }
            else if (s == null)
            {
                result = "";
            }
            else
            {
                result = s;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 1231648204 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(1585541603 ^ 1892138775 ^ BnLs.inLf.pn4Q.bn42), 552);
            result = s;
        }

        return result;
    }

    /// <summary>
    /// Replaces the last occurrence of a string that can overlap.
    /// Ordinal and case-insensitive comparison is used.
    /// </summary>
    /// <param name="s">The string.</param>
    /// <param name="search">The search string.</param>
    /// <param name="replace">The replace string.</param>
    /// <returns>The replaced string.</returns>
    [Gca]
    public static string ReplaceLastOrdinalIgnoreCase(this string s, string search, string replace)
    {
        string result;
        try
        {
            if (s != null && search != null && replace != null)
            {
                var i = s.LastIndexOf(search, StringComparison.OrdinalIgnoreCase);
                if (i >= 0)
                {
                    s = s.Remove(i, search.Length);
                    s = s.Insert(i, replace);
                    result = s;
                }
                else
                {
                    result = s;
                }
            }
            else if (s == null)
            {
                result = "";
            }
            else
            {
                result = s;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1231605120 ^ -625005117 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(-1862942099 ^ -1398917649 ^ BnLs.inLf.pn4Q.SnW4), 580);
            result = s;
        }

        return result;
    }

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if the search string is not between the valueStart string and the valueEnd string. Case-SENSITIVE!
    /// </summary>
    [Gca]
    public static string BMZ(this string s, string search, UTv.xTF.KEi9 methodReplace, string valueStart, string valueEnd, bool throwExceptionIfSearchStringNotFound = false)
        => ReplaceNotInsideTwoValues(s, search, methodReplace, StringComparison.Ordinal, valueStart, valueEnd, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if the search string is not between ANY of the values provided. Case-SENSITIVE!
    /// </summary>
    [Gca]
    public static string dMy(this string s, string search, UTv.xTF.KEi9 methodReplace, (string, string)[] values, bool throwExceptionIfSearchStringNotFound = false)
        => ReplaceNotInsideTwoValues(s, search, methodReplace, StringComparison.Ordinal, values, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if string is not between the valueStart string and the valueEnd string. Case-INsensitive!
    /// </summary>
    [Gca]
    public static string MMm(this string s, string search, UTv.xTF.KEi9 methodReplace, string valueStart, string valueEnd, bool throwExceptionIfSearchStringNotFound = false)
    => ReplaceNotInsideTwoValues(s, search, methodReplace, StringComparison.OrdinalIgnoreCase, valueStart, valueEnd, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if the search string is not between ANY of the values provided. Case-INsensitive!
    /// </summary>
    [Gca]
    public static string YMk(this string s, string search, UTv.xTF.KEi9 methodReplace, (string, string)[] values, bool throwExceptionIfSearchStringNotFound = false)
    => ReplaceNotInsideTwoValues(s, search, methodReplace, StringComparison.OrdinalIgnoreCase, values, throwExceptionIfSearchStringNotFound);

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if the search string is not between the valueStart string and the valueEnd string.
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="search">The string to search for.</param>
    /// <param name="methodReplace">The method to run on the search string to create a replace string.</param>
    /// <param name="comparison">The comparison type to use, Ordinal or OrdinalIgnoreCase.</param>
    /// <param name="throwExceptionIfSearchStringNotFound">If true, throws a system exception if the search string is not found.</param>
    /// <returns>A new string with the specified string replace by the replace parameter.</returns>
    [Gca]
    public static string ReplaceNotInsideTwoValues(this string s, string search, UTv.xTF.KEi9 methodReplace, StringComparison comparison, string valueStart, string valueEnd, bool throwExceptionIfSearchStringNotFound = false)
    {
        return ReplaceNotInsideTwoValues(s, search, methodReplace, comparison, new (string, string)[1] { (valueStart, valueEnd) }, throwExceptionIfSearchStringNotFound);
    }

    /// <summary>
    ///     Replaces all instances of the search string with a the response from the replacement method,
    ///     but only if the search string is not between any of the values provided.
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="search">The string to search for.</param>
    /// <param name="methodReplace">The method to run on the search string to create a replace string.</param>
    /// <param name="comparison">The comparison type to use, Ordinal or OrdinalIgnoreCase.</param>
    /// <param name="throwExceptionIfSearchStringNotFound">If true, throws a system exception if the search string is not found.</param>
    /// <returns>A new string with the specified string replace by the replace parameter.</returns>
    [Gca]
    public static string ReplaceNotInsideTwoValues(this string s, string search, UTv.xTF.KEi9 methodReplace, StringComparison comparison, (string valueStart, string valueEnd)[] values, bool throwExceptionIfSearchStringNotFound = false)
    {
        var searchNotFound = false;
        string result;
        try
        {
            if (s != null)
                // An empty search would match at the same index forever; it is left like a null one.
                if (!string.IsNullOrEmpty(search))
                {
                    var index = s.IndexOf(search, comparison);
                    if (index >= 0)
                    {
                        var startIndex = 0;
                        var sb = new StringBuilder();
                        // Each match is checked against the enclosing pairs. A skipped match is
                        // not appended yet; its text stays in the span from startIndex and is
                        // copied on the next append.
                        while (index >= 0)
                            if (!MZL(s, index, values))
                            {
                                sb.Append(s.Substring(startIndex, index - startIndex));
                                // The callback receives the matched text as it appears in s, so
                                // with a case-insensitive comparison its casing can differ from
                                // the search string.
                                sb.Append(methodReplace(AZd(s, index, search.Length)));
                                index += search.Length;
                                startIndex = index;
                                index = s.IndexOf(search, index, comparison);
                            }
                            else
                            {
                                // Moves past a protected match without moving startIndex, so the
                                // original text is kept.
                                index += search.Length;
                                index = s.IndexOf(search, index, comparison);
                            }

                        sb.Append(s.Substring(startIndex));
                        result = sb.ToString();
                    }
                    else if (!throwExceptionIfSearchStringNotFound)
                    {
                        result = s;
                    }
                    else
                    {
                        searchNotFound = true;
                        throw new Exception(InH5.AnHh.KnQX(282449369 ^ 779043663 ^ BnLs.inLf.pn4Q.Gn4D) + search);
                    }
                }
                else
                {
                    result = s;
                }
            else
                result = "";
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1640334930 ^ 1850170653 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(873860987 ^ 326974840 ^ BnLs.inLf.pn4Q.wn4j), 752);
            if (searchNotFound)
                throw;
            result = s;
        }

        return result;
    }

    /// <summary>
    ///     Replaces every part running from the start string to the next end string with a replacement.
    /// </summary>
    /// <param name="s">A string to modify.</param>
    /// <param name="searchStart">The starting string to search for.</param>
    /// <param name="searchEnd">The ending string to search for.</param>
    /// <param name="replace">The string to replace the whole part with.</param>
    /// <param name="comparison">The comparison type to use, Ordinal or OrdinalIgnoreCase.</param>
    /// <returns>A new string with the specified string replace by the replace parameter.</returns>
    [Gca]
    public static string ReplaceInsideTwoValues(this string s, string searchStart, string searchEnd, string replace, StringComparison comparison)
    {
        string result;
        try
        {
            if (s != null)
                if (searchStart != null)
                    // An empty end would match at the start's own index forever; it is left like a null one.
                    if (!string.IsNullOrEmpty(searchEnd) && replace != null)
                    {
                        var index = 0;
                        while (index >= 0)
                        {

                            // The search for the next start begins after the inserted
                            // replacement, so a replace text that contains searchStart is never
                            // matched again.
                            index = s.IndexOf(searchStart, index, comparison);
                            if (index < 0)
                                break;
                            // The end is searched from the start index, not after it, so an end
                            // string that overlaps the start can match at the same place.
                            var lastIndex = s.IndexOf(searchEnd, index, comparison);
                            if (lastIndex < 0)
                                break;
                            s = s.Remove(index, lastIndex - index + searchEnd.Length);
                            s = s.Insert(index, replace);
                            index += replace.Length;
                        }

                        result = s;
                    }
                    else
                    {
                        result = s;
                    }
                else
                    result = s;
            else
                result = "";
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -509918822 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 445794865 ^ BnLs.inLf.pn4Q.WnLy), 802);
            result = s;
        }

        return result;
    }
    #endregion

    #region Removing Characters
    /// <summary>
    ///     Removes all new lines.
    /// </summary>
    [Gca]
    public static string gM1(this string s)
        => EVDADOR.StringBuilderExtensions.RZt(new StringBuilder(s)).ToString();

    /// <summary>
    ///     Removes all white space.
    /// </summary>
    [Gca]
    public static string oMw(this string s)
        => EVDADOR.StringBuilderExtensions.zZ8(new StringBuilder(s)).ToString();

    /// <summary>
    ///     Removes all invisible characters.
    /// </summary>
    [Gca]
    public static string qMp(this string s)
        => EVDADOR.StringBuilderExtensions.WZx(new StringBuilder(s)).ToString();

    [Gca]
    public static string lMe(this string s)
        => EVDADOR.StringBuilderExtensions.dZo(new StringBuilder(s)).ToString();

    /// <summary>
    ///     Removes all punctuation.
    /// </summary>
    [Gca]
    public static string aMa(this string s)
        => EVDADOR.StringBuilderExtensions.cZG(new StringBuilder(s)).ToString();

    [Gca]
    public static string UMq(this string s)
        => EVDADOR.StringBuilderExtensions.oZP(new StringBuilder(s)).ToString();

    [Gca]
    public static string PMV(this string s)
        => EVDADOR.StringBuilderExtensions.uZb(new StringBuilder(s)).ToString();

    [Gca]
    public static string CMt(this string s)
        => EVDADOR.StringBuilderExtensions.bZz(new StringBuilder(s)).ToString();

    /// <summary>
    ///     Removes all control characters (such as horizontal tabs).
    /// </summary>
    [Gca]
    public static string QM8(this string s)
        => EVDADOR.StringBuilderExtensions.fyl(new StringBuilder(s)).ToString();

    /// <summary>
    ///     Removes all control characters (such as horizontal tabs) except a carriage return character and a new line
    ///     character.
    /// </summary>
    [Gca]
    public static string LMx(this string s, bool keepLineBreaks)
        => EVDADOR.StringBuilderExtensions.uyI(new StringBuilder(s), keepLineBreaks).ToString();
    #endregion

    #region Truncate
    /// <summary>
    /// Removes characters from the start of the string IF it is longer than the 'max' (including the surrounds).
    /// If the surrounds are longer than the 'max', then the surrounds will be returned as the trunction. 
    /// </summary>
    /// <param name="max">The maximum number of characters</param>
    [Gca]
    public static string TruncateLongStart(this string s, long max)
    {
        var result = "";
        try
        {
            if (s != null)
            {
                var surrounds = GetSurrounds(max);
                // When max is not larger than the surrounds, the surrounds alone are returned,
                // even if s itself would have fit.
                if (max > surrounds.Length)
                    if (s.Length > max)
                        result = surrounds + s.Substring(s.Length - (int)max + surrounds.Length, (int)max - surrounds.Length);
                    else
                        result = s;
                else
                    result = surrounds;
            }
            else
            {
                result = "";
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 761962007 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(-298144049 << 2 ^ -1550939843 ^ BnLs.inLf.pn4Q.qnWE), 888);
            result = s;
        }

        return result;
    }


    /// <summary>
    /// Truncates the string but keeps some characters at the start and end of the string. If the surrounds are longer than the 'max', then the surrounds will be returned as the trunction. 
    /// </summary>
    /// <param name="s">The string to truncate</param>
    /// <param name="max">The amount of characters to end up with in the new string</param>
    [Gca]
    public static string TruncateLongMiddle(this string s, long max)
    {
        var result = "";
        try
        {
            if (s != null)
            {
                var surrounds = GetSurrounds(max);
                if (max <= surrounds.Length)
                {
                    result = surrounds;
                }
                else if (s.Length <= max)
                {
                    result = s;
                }
                else
                {
                    // Half of the room left after the surrounds goes to the head, and the rest
                    // goes to the tail. Example: max 20 with 3-character surrounds gives split 8,
                    // so 8 head characters, the surrounds and 9 tail characters make 20.
                    var split = (max - surrounds.Length) / 2L;
                    // For small max the head would leave no room for the tail, so it is shortened
                    // by one; when split ends up at zero or below, the method falls back to
                    // TruncateLongStart.
                    if (split + surrounds.Length >= max)
                        split = max - surrounds.Length - 1;
                    if (split > 0)
                        result = s.Substring(0, (int)split) + surrounds + s.Substring(s.Length - (int)max + (int)split + surrounds.Length);
                    else
                        result = TruncateLongStart(s, max);
                }
            }
            else
            {
                result = "";
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(282449369 ^ 1706024357 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(1771785018 ^ 1955809127 ^ BnLs.inLf.pn4Q.HnLV), 921);
            result = s;
        }

        return result;
    }

    /// <summary>
    /// Removes characters from the end of the string to ensure that the string doesn't have more than 'max' characters. If the surrounds are longer than the 'max', then the surrounds will be returned as the trunction.
    /// </summary>
    /// <param name="s">The string to truncate</param>
    /// <param name="max">The max length of the end result</param>
    [Gca]
    public static string TruncateLongEnd(this string s, long max)
    {
        string result;
        try
        {
            if (s != null)
            {
                var surrounds = GetSurrounds(max);
                if (max > surrounds.Length)
                    if (s.Length > max)
                        result = s.Substring(0, (int)max - surrounds.Length) + surrounds;
                    else
                        result = s;
                else
                    result = surrounds;
            }
            else
            {
                result = "";
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-603801112 ^ -1550979910 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(-1862942099 ^ -1619585922 ^ BnLs.inLf.pn4Q.Fn4V), 947);
            result = s;
        }

        return result;
    }

    /// <summary>
    /// Removes characters from the end of the string to ensure that the string doesn't have more than 'max' characters. Tries to end the truncated part on a punctuation, then on a white space; otherwise falls back to TruncateLongEnd. If the surrounds are longer than the 'max', then the surrounds will be returned as the trunction. 
    /// </summary>
    /// <param name="s">The string to truncate</param>
    /// <param name="max">The max length of the end result</param>
    [Gca]
    public static string TruncateLongEndOnPunctuation(this string s, long max)
    {
        string result;
        try
        {
            if (s != null)
            {
                var original = s;
                var surrounds = GetSurrounds(max);
                if (max > surrounds.Length)
                    if (s.Length > max)
                    {
                        // The search runs on the first max characters only. The result has no
                        // surrounds, so an early break makes it shorter than max.
                        s = s.Substring(0, (int)max);

                        // Sentence punctuation is tried first. Only when none lies in the last
                        // three quarters are spaces and line breaks allowed, and only after that
                        // does the plain end cut with surrounds apply.
                        if (!TryEndOnCharacter(new char[] { '.', '!', '?' }, s, out result)
                            && !TryEndOnCharacter(new char[] { '.', '!', '?', ' ', '\n', '\r' }, s, out result))
                        {
                            // Falls back to the untouched input, because s has already been cut
                            // down to max characters.
                            result = TruncateLongEnd(original, max);
                        }
                    }
                    else
                    {
                        result = s;
                    }
                else
                {
                    result = surrounds;
                }
            }
            else
            {
                result = "";
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2072922194 ^ 1486871392 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-230338834 ^ -612532848 ^ BnLs.inLf.pn4Q.Tn48), 981);
            result = s;
        }

        return result;
    }

    /// <summary>
    /// Used in FormatHtml to make the HTML semantic, it removes characters outside of open HTML tags. 
    /// </summary>
    /// <param name="s">The string to truncate</param>
    /// <param name="max">The max length of the end result</param>
    [Gca]
    public static string eMo(this string s, long max)
    {
        if (s == null) return "";
        // Returns before any replacement, so short input keeps its original text exactly.
        if (max >= s.Length) return s;
        // Plain text takes the ordinary end cut with surrounds.
        if (!jSu.BSW.ContainsHtml(s)) return TruncateLongEnd(s, max);
        s = s.Replace(InH5.AnHh.KnQX(-680101930 << 1 ^ -1987587711 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-185926398 ^ -1752689946 ^ BnLs.inLf.pn4Q.LnLm));
        var surrounds = GetSurrounds(max);
        var markerIndex = s.IndexOf(InH5.AnHh.KnQX(~-966571984 ^ 1629974251 ^ BnLs.inLf.pn4Q.XnLw));
        // The greater-than-zero test means a marker at index 0 is ignored and the normal walk runs
        // instead.
        if (markerIndex > 0)
            return AZd(s, 0, markerIndex) + surrounds;
        // The surrounds are taken off the budget first, so the visible text plus the surrounds
        // stays within max when the cut falls at depth zero.
        max -= surrounds.Length;
        var count = 0;
        var end = 0;
        var insideTag = false;
        var depth = 0;
        for (var k = 0; k < s.Length; k++)
        {
            end = k + 1;
            var l = s[k];
            if (l == '<')
            {
                insideTag = true;
                // A '<' as the last character has no next character and counts as an opening.
                if (k + 1 < s.Length && s[k + 1] == '/')
                    depth--;
                else
                    depth++;
            }
            else if (l == '>')
            {
                // A '>' at index 0 has no previous character and closes nothing; a self-closing
                // tag such as "<br/>" first counts +1 at '<' and then -1 here, for a net depth of
                // zero.
                if (k > 0 && s[k - 1] == '/')
                    depth--;
                insideTag = false;
            }

            if (!insideTag)
            {
                count++;
                // Text characters are counted only outside tags, and the loop stops only at depth
                // zero, so an open element is never cut in the middle. The result can therefore
                // run past max by up to the length of the enclosing element.
                if (count > max && depth == 0)
                    break;
            }
        }

        if (end < s.Length)
            return AZd(s, 0, end) + surrounds;
        return s;
    }


    /// <summary>
    /// Can be used as surrounds to say where you truncated the string. 
    /// </summary>
    [Gca]
    private static string GetSurrounds(long max)
    {
        // A max of zero gives empty surrounds, so the truncate methods return an empty string for
        // max 0.
        if (max == 0) return "";
        if (max == 1)
            return InH5.AnHh.KnQX(888436872 << 4 ^ 818545518 ^ BnLs.inLf.pn4Q.UnLk);

        if (max == 2)
            return InH5.AnHh.KnQX(1249952090 ^ 1468744133 ^ BnLs.inLf.pn4Q.HnLV);

        return InH5.AnHh.KnQX(1129887134 ^ 908209866 ^ BnLs.inLf.pn4Q.cn4i);

    }

    /// <summary>
    /// Will attempt to end the string on whatever final character the charsToEndOn contains.
    /// This method is used by TruncateLongEndOnPunctuation.
    /// </summary>
    /// <returns>False if nothing was found to end on in the last three quarters of the string.</returns>
    [Gca]
    private static bool TryEndOnCharacter(char[] charsToEndOn, string str, out string endString)
    {
        for (var i = str.Length - 1; i >= 0; i--)
        {
            var c2 = str[i];
            for (var j = 0; j < charsToEndOn.Length; j++)
            {
                var c3 = charsToEndOn[j];
                if (c2 == c3)
                {
                    // A break point in the first quarter of the string is rejected, so the result
                    // keeps at least about a quarter of the text. Example: for a 100-character
                    // string, a '.' at index 20 is refused.
                    if (i < str.Length / 4)
                    {
                        endString = "";
                        return false;
                    }

                    // The kept text includes the break character, and trailing white space is
                    // trimmed, so ending on a space yields the word before it.
                    endString = str.Substring(0, i + 1).TrimEnd();
                    return true;
                }
            }
        }

        endString = "";
        return false;
    }
    #endregion

    #region Count
    /// <summary>
    ///     Counts the number of instances of the specified string, WITHOUT wrapping the string in spaces for you.
    ///     <para>
    ///         Case-INsensitive!
    ///     </para>
    /// </summary>
    [Gca]
    public static int lMb(this string s, string search)
        => CountInstances(s, search, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    ///     Counts the number of instances of the specified string, WITHOUT wrapping the string in spaces for you.
    /// </summary>
    [Gca]
    public static int CountInstances(this string s, string search, StringComparison comparison)
    {
        int result;
        try
        {
            if (s != null && search != null)
            {
                // An empty search matches at every position, so the count is s.Length + 1.
                var index = s.IndexOf(search, 0, comparison);
                if (index != -1)
                {
                    var count = 1;
                    // Each search restarts one character past the last match instead of skipping
                    // the whole match, so overlapping matches are counted. Example: "aaa" with
                    // "aa" gives 2.
                    for (index = s.IndexOf(search, index + 1, comparison); index != -1; index = s.IndexOf(search, index + 1, comparison))
                        count++;

                    result = count;
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                result = 0;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(263086578 ^ 2047233645 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(-1038437996 ^ -1187237563 ^ BnLs.inLf.pn4Q.WnLy), 1113);
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Removes all diacritics from the string. E.g. removes '´' from 'é'.
    /// </summary>
    /// <param name="s">The string to alter.</param>
    /// <returns>The string without diacritics.</returns>
    [Gca]
    public static string RemoveDiacritics(this string s, char replacementChar = '_')
    {
        string result;
        try
        {
            // Form D splits accented letters into base letter plus combining mark; dropping the
            // non-spacing marks leaves the base letter, as in "é" to "e".
            var cleanedFormD = s.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();
            var result2 = cleanedFormD;
            for (var i = 0; i < result2.Length; i++)
            {
                var formFC = result2[i];
                if (CharUnicodeInfo.GetUnicodeCategory(formFC) != UnicodeCategory.NonSpacingMark)
                    sb.Append(formFC);
            }

            // Letters with no decomposition, such as "ß", still fall through to the replacement
            // character.
            result = ReplaceUnicodeCharactersWORKER(sb.ToString().Normalize(NormalizationForm.FormC), replacementChar);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2047571219 ^ 1152509539 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 768727907 ^ BnLs.inLf.pn4Q.UnLk), 1136);
            // If normalization fails, the characters are still replaced so the result is ASCII.
            result = ReplaceUnicodeCharactersWORKER(s, replacementChar);
        }

        return result;
    }

    /// <summary>
    /// Removes all unicode characters by replacing them with the replace character. 
    /// </summary>
    [Gca]
    private static string ReplaceUnicodeCharactersWORKER(this string s, char replacement)
    {
        string result;
        try
        {
            var builder = new StringBuilder();
            result = s;
            for (var i = 0; i < result.Length; i++)
            {
                var c2 = result[i];
                // Every character from U+0080 up is replaced, so the output is plain 7-bit ASCII
                // with the same length as the input.
                if (c2 >= '\x0080')
                    builder.Append(replacement);
                else
                    builder.Append(c2);
            }

            result = builder.ToString();
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(931778163) ^ -13676173 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-(-1381925561) ^ 274794029 ^ BnLs.inLf.pn4Q.hnWd), 1159);
            result = s;
        }

        return result;
    }
    #endregion

    #region Default Split
    /// <summary>
    ///     ONLY removes html tags and splits on comma.
    /// </summary>
    [Gca]
    public static string[] FMz(this string s, bool trimValues, bool allowEmptyValues = false)
    {
        s = s.Replace(InH5.AnHh.KnQX(1982361036 ^ 436383007 ^ BnLs.inLf.pn4Q.Pn4q), "").Trim();
        return s.SplitOrdinalIgnoreCase(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1320482762 ^ BnLs.inLf.pn4Q.xn4y), trimValues, allowEmptyValues, 0, null);
    }

    /// <summary>
    ///     Splits the string via the specified string. This methods allows you to split a string with more than one character
    ///     (which is not possible with the default Split method).
    ///     <para>Set allowEmptyValues to true to include empty values (default false).</para>
    /// </summary>
    /// <param name="s">The string to split.</param>
    /// <param name="separator">The separator.</param>
    /// <param name="trimValues">Should every split value be trimmed before they're returned? (default false).</param>
    /// <param name="allowEmptyValues">Should values that are empty be returned? Trimmed values also count (default false).</param>
    /// <param name="maximumParts">Limit the split value to this amount of parts. (default 0 = no limit).</param>
    /// <param name="methodCallForEachPart"> Pass in a method that will run on each part of the split string (default nothing - optional).</param>
    /// <returns>The split string.</returns>
    [Gca]
    public static string[] SplitOrdinalIgnoreCase(this string s, string separator, bool trimValues, bool allowEmptyValues = false, int maximumParts = 0, UTv.xTF.KEi9 methodCallForEachPart = null)
    {
        string[] result;
        try
        {
            if (separator != null)
            {
                var splitValues = SplitOrdinalIgnoreCase(s, new string[1] { separator }, trimValues, allowEmptyValues, maximumParts);
                if (methodCallForEachPart != null)
                    for (var i = splitValues.Length - 1; i >= 0; i--)
                    {
                        splitValues[i] = methodCallForEachPart(splitValues[i]);
                        if (trimValues)
                            splitValues[i] = splitValues[i].Trim();
                        // Removal goes through PKI, so the array is replaced instead of changed in
                        // place.
                        if (!allowEmptyValues && splitValues[i].Length == 0) splitValues = GarneNix.Arrays.ArrayExtensions.PKI(splitValues, i);
                    }
                result = splitValues;
            }
            else
            {
                // With a null separator the whole string is returned as one value, trimmed if
                // asked; a null s throws here outside the try.
                if (trimValues)
                    s = s.Trim();
                if (allowEmptyValues)
                    result = new string[1] { s };
                else if (s.Length > 0)
                    result = new string[1] { s };
                else
                    result = new string[0];
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1331070308 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-1093591618 ^ -1043418063 ^ BnLs.inLf.pn4Q.xn4y), 1211);
            if (trimValues)
                s = s.Trim();
            if (allowEmptyValues)
                result = new string[1] { s };
            else if (s.Length > 0)
                result = new string[1] { s };
            else
                result = new string[0];
        }

        return result;
    }

    /// <summary>
    /// Splits the string via the specified string array.
    /// <para>Set allowEmptyValues to true to include empty values (default false).</para>
    /// </summary>
    /// <param name="s">The string to split.</param>
    /// <param name="separators">The separator.</param>
    /// <param name="trimValues">Should every split value be trimmed before they're returned? (default false).</param>
    /// <param name="allowEmptyValues">Should values that are empty be returned? Trimmed values also count (default false).</param>
    /// <param name="maximumParts">Limit the split value to this amount of parts. (default 0 = no limit).</param>
    /// <returns>The split string.</returns>
    [Gca]
    public static string[] SplitOrdinalIgnoreCase(this string s, string[] separators, bool trimValues, bool allowEmptyValues = false, int maximumParts = 0)
    {
        string[] result;
        try
        {
            if (separators != null)
            {
                var stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;
                if (allowEmptyValues)
                    stringSplitOptions = StringSplitOptions.None;
                if (maximumParts <= 0)
                    maximumParts = int.MaxValue;
                var list = new List<string>();
                // Separators match ordinally, ignoring case. With a part limit, the rest of the
                // string stays in the last part, separators included.
                var splitValues = SplitIgnoreCaseWORKER(s, separators, maximumParts, stringSplitOptions);
                for (var j = 0; j < splitValues.Length; j++)
                {
                    var v = splitValues[j];
                    if (trimValues)
                        v = v.Trim();
                    // Parts that become empty after trimming are dropped here, because
                    // RemoveEmptyEntries only drops parts that were empty before trimming.
                    if (allowEmptyValues || v.Length > 0)
                        list.Add(v);
                }

                result = list.ToArray();
            }
            else
            {
                if (trimValues) s = s.Trim();
                if (allowEmptyValues) result = new string[1] { s };
                else if (s.Length > 0) result = new string[1] { s };
                else result = new string[0];
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1747777553 ^ 806007126 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -940251234 ^ BnLs.inLf.pn4Q.Fn4V), 1264);
            if (trimValues) s = s.Trim();
            if (allowEmptyValues) result = new string[1] { s };
            else if (s.Length > 0) result = new string[1] { s };
            else result = new string[0];
        }
        return result;
    }

    /// <summary>
    /// Used when splitting input such as from the command line that uses quotation marks to surround parameters.
    /// Separators inside quotation marks don't split; once maxSplits values are found the rest stays in the last value.
    /// </summary>
    [Gca]
    public static string[] SplitOrdinalIgnoreCaseWithQuotedValues(this string s, string separator, bool includeEmptyValues, bool trimValues, long maxSplits)
    {
        string[] result;
        try
        {
            if (separator != null)
            {
                var value = "";
                var insideQuote = false;
                var list = new List<string>();
                var value2 = s;
                for (var i = 0; i < value2.Length; i++)
                {
                    var c = value2[i];
                    // Once maxSplits values are collected, every remaining character, separators
                    // and quotes included, goes into the last value.
                    if (maxSplits > 0 && list.Count >= maxSplits)
                    {
                        value = value + c;
                        continue;
                    }

                    // A quote only toggles the quoted state; the quote characters themselves stay
                    // in the value.
                    if (c == '"')
                        insideQuote = !insideQuote;
                    value = value + c;
                    // The separator is checked against the end of the value built so far, so a
                    // separator that spans characters is recognised when its last character
                    // arrives.
                    if (insideQuote || !EndsWithComparison(value, separator, StringComparison.OrdinalIgnoreCase))
                        continue;

                    value = RemoveEnding(value, separator);
                    if (trimValues)
                        value = value.Trim();
                    if (!includeEmptyValues)
                    {
                        if (value.Length > 0)
                            list.Add(value);
                    }
                    else
                    {
                        list.Add(value);
                    }
                    value = "";
                }

                // An empty ending leaves the value as it is; this call returns "" only when value
                // is null.
                value = RemoveEnding(value, "");
                if (trimValues)
                    value = value.Trim();
                if (!includeEmptyValues)
                {
                    if (value.Length > 0)
                        list.Add(value);
                }
                else
                {
                    list.Add(value);
                }
                result = list.ToArray();
            }
            else
            {
                result = new string[1] { s };
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1253894659 ^ 1373164402 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(1771785018 ^ 115343652 ^ BnLs.inLf.pn4Q.anLK), 1329);
            result = new string[1] { s };
        }

        return result;
    }

    /// <summary>
    /// Splits the string into an array of guids using the specified separator. Empty guids are left out.
    /// </summary>
    /// <example>eb8acd36-facc-4178-8cbb-2b1eb11500ab|eb8acd36-facc-4178-8cbb-2b1eb11500bc</example>
    [Gca]
    public static Guid[] SplitToGuidArray(this string s, string separator)
    {
        Guid[] result;
        try
        {
            if (!string.IsNullOrEmpty(separator))
            {
                var list = new List<Guid>();
                var parts = SplitOrdinalIgnoreCase(s, separator, true, false, 0, null);
                for (var i = 0; i < parts.Length; i++)
                {
                    // Parts that do not give a non-empty Guid are left out, so bad input gives a
                    // shorter array instead of an error.
                    var guid = G9H.L9r.M9R(parts[i]);
                    if (guid != Guid.Empty)
                        list.Add(guid);
                }

                result = list.ToArray();
            }
            else
            {
                var guid = G9H.L9r.M9R(s);
                if (guid != Guid.Empty)
                    result = new Guid[1] { guid };
                else
                    result = new Guid[0];
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-189008690 ^ -1165515060 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(590266369 ^ 266778020 ^ BnLs.inLf.pn4Q.knWf), 1363);
            var guid = G9H.L9r.M9R(s);
            if (guid != Guid.Empty)
                result = new Guid[1] { guid };
            else
                result = new Guid[0];
        }

        return result;
    }

    /// <summary>
    /// Splits the string into an array of ints using the specified separator.
    /// </summary>
    /// <example>5|2|4|4</example>
    [Gca]
    public static int[] SplitToIntArray(this string s, string separator)
    {
        int[] result;
        try
        {
            if (!string.IsNullOrEmpty(separator))
            {
                var list = new List<int>();
                var parts = SplitOrdinalIgnoreCase(s, separator, true, false, 0, null);
                for (var i = 0; i < parts.Length; i++)
                    list.Add(G9H.L9r.A9B(parts[i]));

                result = list.ToArray();
            }
            else
            {
                result = new int[1] { G9H.L9r.A9B(s) };
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-653108458 ^ -779015403 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(888436872 << 4 ^ 538736875 ^ BnLs.inLf.pn4Q.sn4E), 1392);
            result = new int[1] { G9H.L9r.A9B(s) };
        }

        return result;
    }
    #endregion
    #region Ordinal
    /// <summary>
    /// Returns whether the value ENDS with the ending, using the specified comparison method.
    /// </summary>
    [Gca]
    private static bool EndsWithComparison(string value, string ending, StringComparison comparison)
    {
        if (value != null && ending != null)
            if (value.Length >= ending.Length)
                return value.Substring(value.Length - ending.Length, ending.Length).Equals(ending, comparison);
            else
                return false;
        else
            return false;
    }

    /// <summary>
    /// Removes as many characters from the end of the value as the ending has, or returns the value. The value is not changed.
    /// </summary>
    [Gca]
    private static string RemoveEnding(string value, string ending)
    {
        if (value != null && ending != null)
            if (ending.Length != 0)
                if (value.Length >= ending.Length)
                    return value.Remove(value.Length - ending.Length, ending.Length);
                else
                    return value;
            else
                return value;
        else
            return "";
    }
    #endregion

    #region Strip Start/End, Get Inner
    /// <summary>
    ///     Removes the quotation marks from the start and end of the string if there are any.
    /// </summary>
    /// <returns>The string with the quotation marks removed.</returns>
    [Gca]
    public static string xZj(this string s)
    {
        s = s.Trim();
        if (s.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-307839273 ^ -930065510 ^ BnLs.inLf.pn4Q.YnLz)) &&
            s.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 50172477 ^ BnLs.inLf.pn4Q.cnWU)))
            return s.Substring(1, s.Length - 2);
        return s;
    }

    /// <summary>
    ///     Gets the string inside quotation marks.
    /// </summary>
    /// <param name="s">The string to parse.</param>
    /// <returns>The string without quotation marks.</returns>
    [Gca]
    public static string gZE(this string s)
    {
        s = s.Trim();
        if (s.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(1640334930 ^ 1821373066 ^ BnLs.inLf.pn4Q.Nn4J)))
            if (s.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-70070245 ^ -988893280 ^ BnLs.inLf.pn4Q.Sn4H)))
                return s.Substring(1, s.Length - 2);

        return s;
    }
    #endregion

    #region UTF-8
    /// <summary>
    ///     Checks whether the string contains any UTF-8 characters (greater than 255).
    /// </summary>
    /// <param name="s">The string to check.</param>
    /// <returns>True if the string contains any UTF-8 characters (greater than 255), otherwise false.</returns>
    [Gca]
    public static bool KZn(this string s)
    {
        for (var i = 0; i < s.Length; i++)
            if (s[i] > 255)
                return true;

        return false;
    }

    /// <summary>
    ///     Checks whether the string contains any UTF-8 characters (greater than the specified limit).
    ///     Like emojis, fancy characters, etc.
    /// </summary>
    /// <param name="s">The string to check.</param>
    /// <param name="limit">The limit to check for. (E.g. 1024 will match all emojis, B2B and math symbols, etc. (default))</param>
    /// <returns>True if the string contains any UTF-8 characters (greater than the specified limit), otherwise false.</returns>
    [Gca]
    public static bool BZc(this string s, int limit = 1024)
    {
        for (var i = 0; i < s.Length; i++)
            if (s[i] > limit)
                return true;

        return false;
    }
    #endregion
    #region Format
    /// <summary>
    ///     Converts the string to title case.
    /// </summary>
    /// <param name="s">The string to format.</param>
    /// <returns>The string in title case.</returns>
    [Gca]
    public static string ConvertToTitleCase(this string s)
    {
        string result;
        try
        {
            // TextInfo.ToTitleCase leaves all-caps words alone, which is why the text is
            // lowercased before it is called.
            result = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(G9H.L9r.t9D(s).ToLowerInvariant()).OMi(InH5.AnHh.KnQX(681608544 >> 1 ^ 52391075 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(-910786162 ^ -525955695 ^ BnLs.inLf.pn4Q.jn4w), false)
                .OMi(InH5.AnHh.KnQX(545061979 ^ 547742617 ^ BnLs.inLf.pn4Q.FnWl), InH5.AnHh.KnQX(1163787770 << 6 ^ 1310226349 ^ BnLs.inLf.pn4Q.cnWU), false).OMi(InH5.AnHh.KnQX(~-966571984 ^ 1458042711 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(-230338834 ^ -1598050739 ^ BnLs.inLf.pn4Q.Wn4R), false);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-230138159 ^ -603022773 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(-1160861851 << 1 ^ 1552762887 ^ BnLs.inLf.pn4Q.jn4w), 1497);
            result = s;
        }

        return result;
    }

    /// <summary>
    ///     Converts the string to sentence case.
    /// </summary>
    /// <param name="s">The string to format.</param>
    /// <returns>The string in sentence case.</returns>
    [Gca]
    public static string ConvertToSentenceCase(this string s)
    {
        string result;
        try
        {
            s = G9H.L9r.ToString(s).Trim();
            if (s.Length != 0)
            {
                s = s.ToLowerInvariant();
                // Only the first character is uppercased, and the rest is lowercased first, so
                // names and acronyms lose their capitals.
                result = UKR.CharExtensions.JKN(s[0]).ToUpperInvariant() + s.Substring(1, s.Length - 1);
            }
            else
            {
                result = s;
            }
        }
        catch (Exception e)
        {
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-680101930 << 1 ^ -1948775659 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-385063868 ^ -1553686592 ^ BnLs.inLf.pn4Q.An4g), 1519);
            result = s;
        }

        return result;
    }
    #endregion
    #region Alphanumeric
    /// <summary>
    ///     Converts the specified string into a fully alphanumeric string, where spaces, dashes and underscores are removed,
    ///     and all punctuation and other strange characters are removed.
    /// </summary>
    /// <param name="s">The string to convert.</param>
    /// <param name="extraCharactersAllowed">Any extra characters to allow in the string.</param>
    [Gca]
    public static string bZY(this string s, char[] extraCharactersAllowed = null)
        => ConvertToAlphaNumeric(s, '\0', extraCharactersAllowed);

    /// <summary>
    ///     Converts the specified string into a fully alphanumeric string, where spaces, dashes and underscores are replaced
    ///     by a single replacement character, and all punctuation and other strange characters are removed.
    ///     <para>E.g. "WhY Hello46+  world?  " returns "WhY-Hello46-world".</para>
    ///     <para>Diacritics are automatically replaced (e.g. é turns into e).</para>
    /// </summary>
    /// <param name="s">The string to convert.</param>
    /// <param name="replacementChar">The character to replace spaces, dashes and underscores with.</param>
    /// <param name="extraCharactersAllowed">Any extra characters to allow in the string.</param>
    [Gca]
    public static string ConvertToAlphaNumeric(this string s, char replacementChar = '\0', char[] extraCharactersAllowed = null)
    {
        string result;
        try
        {
            s = unchecked(s.OMi(InH5.AnHh.KnQX(724685064 << 1 ^ 236729192 ^ BnLs.inLf.pn4Q.An4B), "", false)
                .OMi(InH5.AnHh.KnQX(746894496 ^ 1003188427 ^ BnLs.inLf.pn4Q.fn4x), "", false)
                .OMi(InH5.AnHh.KnQX(~914771354 ^ -1507679538 ^ BnLs.inLf.pn4Q.sn4E), "", false)
                .OMi(InH5.AnHh.KnQX(-1062859103 - 1971209275 ^ 2099885412 ^ BnLs.inLf.pn4Q.znWL), "", false)
                .OMi(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -76498863 ^ BnLs.inLf.pn4Q.SnW4), "", false)
                .OMi(InH5.AnHh.KnQX(-706711971 ^ -716219091 ^ BnLs.inLf.pn4Q.anLi), "", false)
                .OMi(InH5.AnHh.KnQX(-(-1639238368) ^ 1809773224 ^ BnLs.inLf.pn4Q.RnLG), "", false));
            // Diacritics are removed after the fixed removals above. Characters that cannot be
            // reduced to ASCII become the replacement char and are then kept or collapsed like a
            // separator.
            s = s.Trim().RemoveDiacritics(replacementChar).Trim();

            var replacementString = "";
            // With '\0' as replacement, spaces, dashes and underscores are dropped instead of
            // being replaced.
            if (replacementChar != '\0')
                replacementString = UKR.CharExtensions.JKN(replacementChar);
            var sb = new StringBuilder();

            foreach (var c in s)
                if (extraCharactersAllowed != null && GarneNix.Arrays.ArrayExtensions.Contains(extraCharactersAllowed, c))
                    sb.Append(c);
                else if (c >= '0' && c <= '9')
                    sb.Append(c);
                else if (c >= 'A' && c <= 'Z')
                    sb.Append(c);
                else if (c >= 'a' && c <= 'z')
                    sb.Append(c);
                else if (c == ' ' || c == '-' || c == '_')
                    sb.Append(replacementString);

            var finalString = EVDADOR.StringBuilderExtensions.MZe(sb);
            if (replacementString.Length > 0)
            {
                // Runs of the replacement are collapsed and it is stripped from both ends, so "a
                // b" gives "a-b" and not "-a--b-".
                while (finalString.Contains(replacementString + replacementString))
                    finalString = finalString.Replace(replacementString + replacementString, replacementString).Trim();
                // Removing one character at a time assumes the replacement string is a single
                // character, which holds because it is built from one char.
                while (finalString.StartsWith(replacementString))
                    finalString = finalString.Remove(0, 1).Trim();
                while (finalString.EndsWith(replacementString))
                    finalString = finalString.Remove(finalString.Length - 1, 1).Trim();
            }
            result = finalString.Trim();
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(1253894659 ^ 1475786558 ^ BnLs.inLf.pn4Q.Ln4p) + s, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -2069010762 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(1114268477 << 6 ^ -1793451693 ^ BnLs.inLf.pn4Q.Fn4V), 1613);
            result = "";
        }

        return result;
    }

    /// <summary>
    ///     Converts the specified string into a fully alphanumeric string, in LOWERCASE where spaces are replaced by a single
    ///     dash, and all
    ///     punctuation and other strange characters are removed.
    ///     <para>E.g. "WhY Hello46+  world?  " returns "why-hello46-world".</para>
    ///     <para>Diacritics are automatically replaced (e.g. é turns into e).</para>
    /// </summary>
    [Gca]
    public static string ConvertToAlphaNumericSlug(this string s, char replacementChar = '-')
    {
        string result;
        try
        {
            var convert = s.ConvertToAlphaNumeric(replacementChar);
            // Lowercasing comes after the conversion, so the separators and allowed characters are
            // kept as they were.
            result = convert.ToLowerInvariant();
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(-696440947 >> 6 ^ -699794499 ^ BnLs.inLf.pn4Q.jn4w) + s, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(545061979 ^ 958133868 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 611344380 ^ BnLs.inLf.pn4Q.Rn47), 1631);
            result = "";
        }

        return result;
    }
    #endregion
    #region Wrap
    /// <summary>
    ///     Wraps a string so that it has a maximum number of characters per line.
    ///     <para>
    ///         Single words that are too long are not wrapped.
    ///     </para>
    /// </summary>
    /// <param name="s">String to wrap</param>
    /// <param name="maxLengthPerLine">The maximum number of characters per line.</param>
    /// <returns>The wrapped string.</returns>
    [Gca]
    public static string WrapString(this string s, long maxLengthPerLine)
    {
        string result;
        try
        {
            s = s.Replace(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1202369074 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(-655652143 << 5 ^ 1901850285 ^ BnLs.inLf.pn4Q.Pn4q)).Replace(InH5.AnHh.KnQX(~-966571984 ^ 1766393276 ^ BnLs.inLf.pn4Q.UnWX), "").Replace(InH5.AnHh.KnQX(-335452966 ^ -321127046 ^ BnLs.inLf.pn4Q.FnWl), InH5.AnHh.KnQX(1253894659 ^ 142723265 ^ BnLs.inLf.pn4Q.hnWd));
            // Repeats until no match is left, because one replace pass does not collapse longer
            // runs.
            while (s.Contains(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1500248786 ^ BnLs.inLf.pn4Q.enWF)))
                s = s.Replace(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1955736145 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(~-830590478 ^ 1199990013 ^ BnLs.inLf.pn4Q.KnWT));
            var tmpWord = "";
            var wallOfText = "";
            var returnString = "";
            result = s;
            for (var loopCounter = 0; loopCounter < result.Length; loopCounter++)
            {
                var currentChar = result[loopCounter];
                // Only a space ends a word; other white space stays inside the word.
                if (currentChar == ' ')
                {
                    if (tmpWord.Length > 0)
                        SortThoseNewLinesOut(maxLengthPerLine, ref wallOfText, ref tmpWord, ref returnString);
                }
                else
                {
                    tmpWord = tmpWord + currentChar;
                }
            }

            if (tmpWord.Length > 0)
                SortThoseNewLinesOut(maxLengthPerLine, ref wallOfText, ref tmpWord, ref returnString);
            // The last line is still in the buffer and is added here.
            returnString = returnString + Environment.NewLine + wallOfText;
            result = returnString.Trim();
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(-653108458 ^ -401468835 ^ BnLs.inLf.pn4Q.TnW9) + s, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(873860987 ^ 386374065 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(1447085603 ^ 584653637 ^ BnLs.inLf.pn4Q.tnLM), 1674);
            result = s;
        }
        return result;

        static void SortThoseNewLinesOut(long maxLengthPerLineArg, ref string localLine, ref string localWord, ref string localLongString)
        {
            if (localLine == null || localWord == null || localLongString == null)
                return;
            // The +1 makes room for the joining space. A single word longer than the limit still
            // goes on its own line.
            if (localLine.Length + localWord.Length + 1 > maxLengthPerLineArg)
            {
                // The finished line is added to the result and the word starts a new line. The
                // first line added is empty, which the Trim at the end removes.
                localLongString = localLongString + Environment.NewLine + localLine;
                localLine = localWord;
            }
            else if (localLine.Length > 0)
            {
                localLine = localLine + InH5.AnHh.KnQX(-1187095866 ^ -1535727549 ^ BnLs.inLf.pn4Q.Ln4p) + localWord;
            }
            else
            {
                localLine = localLine + localWord;
            }
            localWord = "";
        }
    }
    #endregion

    #region Misc

    /// <summary>
    /// Returns a safe substring of the string.
    /// </summary>
    [Gca]
    public static string AZd(this string s, int startIndex, int length)
    {
        // Length zero or negative gives "". A negative start is raised to 0 without shortening
        // length, so AZd(s, -50, 100) returns the first 100 characters.
        if (length <= 0) return "";
        // A start at or past the end gives "" instead of throwing.
        if (startIndex < s.Length)
        {
            if (startIndex < 0) startIndex = 0;
            if (length > s.Length - startIndex) length = s.Length - startIndex;
            return s.Substring(startIndex, length);
        }
        return "";
    }

    /// <summary>
    ///     Gets the string up to the first occurance of the search string.
    ///     Returns an empty string if the search string does not exist.
    ///     Case-INsensitive!
    /// </summary>
    /// <example>
    ///     HelloOLDWorld &amp; OLD -> Hello
    ///     HelloOLD &amp; OLD -> Hello
    /// </example>
    /// <param name="includeSearch">Whether the search string is appended to the result.</param>
    [Gca]
    public static string XZX(this string s, string search, bool includeSearch = false)
        => OZT(s, search, out _, includeSearch);

    /// <summary>
    ///     Gets the string up to the first occurance of the search string.
    ///     Returns an empty string if the search string does not exist.
    ///     Case-INsensitive!
    /// </summary>
    /// <example>
    ///     HelloOLDWorld &amp; OLD -> Hello
    ///     HelloOLD &amp; OLD -> Hello
    /// </example>
    [Gca]
    public static string OZT(this string s, string search, out int index, bool includeSearch = false)
    {
        if (!string.IsNullOrEmpty(search))
        {
            index = IndexOfOrdinalIgnoreCase(s, search);
            if (index < 0) return "";
            if (includeSearch)
                return s.Substring(0, index) + search;
            return s.Substring(0, index);
        }
        index = -1;
        return "";
    }

    /// <summary>
    ///     Gets the string after the searched string.
    ///     Returns an empty string if the search string does not exist.
    ///     Case-INsensitive!
    /// </summary>
    [Gca]
    public static string tZ2(this string s, string search)
    {
        if (!string.IsNullOrEmpty(search))
        {
            var num = IndexOfOrdinalIgnoreCase(s, search);
            if (num < 0) return "";
            // The text right after the first match is returned, which is empty when the match ends
            // the string.
            return PZU(s, num + search.Length);
        }
        return "";
    }

    /// <summary>
    ///     Gets the string that start at the index specified.
    /// </summary>
    [Gca]
    public static string PZU(this string s, int startIndex)
        => AZd(s, startIndex, s.Length - startIndex);

    /// <summary>
    ///     Surrounds the string with a fixed opening and closing text.
    /// </summary>
    [Gca]
    public static string aZS(this string s)
        => InH5.AnHh.KnQX(2031472895 ^ 374088486 ^ BnLs.inLf.pn4Q.sn4E) + s + InH5.AnHh.KnQX(994190425 << 6 ^ -427455968 ^ BnLs.inLf.pn4Q.znWL);

    /// <summary>
    ///     Surrounds the string with a fixed opening and closing text.
    /// </summary>
    [Gca]
    public static string JZg(this string s)
        => InH5.AnHh.KnQX(855390465 ^ 1329708870 ^ BnLs.inLf.pn4Q.Wn4G) + s + InH5.AnHh.KnQX(-1844291292 ^ -1573969014 ^ BnLs.inLf.pn4Q.Un4d);

    /// <summary>
    /// Checks whether the string only contains the numbers 0-9. Decimal points, commas and other characters are not allowed.
    /// </summary>
    [Gca]
    public static bool dZF(this string s)
    {
        for (var i = 0; i < s.Length; i++)
        {
            var c = s[i];
            // An empty string returns true.
            if (c >= '0')
                if (c <= '9')
                    continue;
                else return false;
            else return false;
        }
        return true;
    }

    /// <summary>
    /// Checks whether the string is an ip address value.
    /// </summary>
    [Gca]
    public static bool MZv(this string s)
    => lMb(s, InH5.AnHh.KnQX(2031472895 ^ 1937584283 ^ BnLs.inLf.pn4Q.RnLG)) == 3
        && dZF(s.OMi(InH5.AnHh.KnQX(-1903482288 ^ -1481520358 ^ BnLs.inLf.pn4Q.Tn48), "", false));

    /// <summary>
    ///     Removes bbcode from a string.
    /// </summary>
    [Gca]
    public static string WZr(this string s)
        => unchecked(Regex.Replace(s, InH5.AnHh.KnQX(1717301895 >> 3 ^ 1374483776 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(-(931778163) ^ -1217818340 ^ BnLs.inLf.pn4Q.xn4y))
            .OMi(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 1912658305 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-230138159 ^ -137799162 ^ BnLs.inLf.pn4Q.LnL5), false).OMi(InH5.AnHh.KnQX(-(853022577) ^ -846669553 ^ BnLs.inLf.pn4Q.anLi), InH5.AnHh.KnQX(-1382551077 ^ -485799383 ^ BnLs.inLf.pn4Q.Qn4F), false).OMi(InH5.AnHh.KnQX(1386257124 - -533833881 ^ 156304270 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-1903482288 ^ -1483004851 ^ BnLs.inLf.pn4Q.jn4w), false));

    /// <summary>
    ///     Checks whether the string contains any valid or invalid HTML tags (excluding BB codes).
    ///     Uses ordinal comparison but ignores case.
    /// </summary>
    [Gca]
    public static bool ContainsHtml(this string s)
        => jSu.BSW.ContainsHtml(s);

    /// <summary>
    ///     Checks whether the string contains any valid bbcode.
    ///     Uses ordinal comparison but ignores case.
    /// </summary>
    [Gca]
    public static bool ContainsBBCode(this string s)
        => jSu.BSW.ContainsBBCode(s);

    /// <summary>
    ///     Attempts to remove HTML characters but treats your inner text as semantically inert even when its contents
    ///     masquerade as tags or contain stray angle brackets.
    /// </summary>
    [Gca]
    public static string RemoveHtmlTHROWS(this string s, bool removeAngleBracketsTHESEAREALWAYSREMOVED, bool replaceBRWithNewLine, bool formatLinksWithSquareBrackets = false)
        => jSu.BSW.RemoveHtmlTHROWS(s, removeAngleBracketsTHESEAREALWAYSREMOVED, replaceBRWithNewLine, formatLinksWithSquareBrackets);

    /// <summary>
    ///     Simple wrapper... For the sake of easy reading within client code.
    /// </summary>
    [Gca]
    public static string RemoveHtmlTHROWS(this string s, BFHtmlOptionsEnum options = BFHtmlOptionsEnum.None)
        => jSu.BSW.RemoveHtmlTHROWS(s, options);

    /// <summary>
    ///     Formats the HTML with the specified rules.
    /// </summary>
    [Gca]
    public static string FormatHtml(this string s, bool allowReplacingInsideCodeAndInlineTags = true)
        => jSu.BSW.FormatHtml(s, allowReplacingInsideCodeAndInlineTags);

    /// <summary>
    /// Converts the string to a fixed length guid. 
    /// </summary>
    [Gca]
    public static Guid ConvertToGuid(this string s)
    {
        Guid result;
        try
        {
            // The Unicode (UTF-16) bytes of s are hashed, so the same text always gives the same
            // Guid. MD5's 16 bytes fill the Guid exactly.
            result = new Guid(rIjc.XIjn.GetHashMd5AsByteArray(Encoding.Unicode.GetBytes(s)));
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(520396443 >> 3 ^ 493025338 ^ BnLs.inLf.pn4Q.xnW0) + s, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -1235790655 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(2072922194 ^ 648661560 ^ BnLs.inLf.pn4Q.Vn44), 1885);
            result = Guid.Empty;
        }

        return result;
    }

    /// <summary>
    ///     Surrounds the string with parentheses.
    /// </summary>
    /// <param name="prefix">Text placed inside the parentheses in front of the string.</param>
    [Gca]
    public static string pZH(this string s, string prefix = "")
    {
        if (prefix.Length > 0)
            prefix = InH5.AnHh.KnQX(-997252079 << 5 ^ -1685145356 ^ BnLs.inLf.pn4Q.RnLG) + prefix + InH5.AnHh.KnQX(679816319 << 6 ^ 738290456 ^ BnLs.inLf.pn4Q.Nn4J);
        return $"{InH5.AnHh.KnQX(693565282 ^ 606019772 ^ BnLs.inLf.pn4Q.Nn4J)}{prefix}{InH5.AnHh.KnQX(1253894659 ^ 1993642319 ^ BnLs.inLf.pn4Q.SnW4)}{s}{InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 270909655 ^ BnLs.inLf.pn4Q.knWf)}";
    }

    /// <summary>
    /// Checks whether the index lies between the last start before it and the next end after that start.
    /// </summary>
    [Gca]
    public static bool MZQ(this string s, int index, string valueStart, string valueEnd)
        => MZL(s, index, new (string, string)[1] { (valueStart, valueEnd) });

    /// <summary>
    /// Checks whether the index lies between the last start before it and the next end after that start, for any of the values.
    /// </summary>
    [Gca]
    public static bool MZL(this string s, int index, (string start, string end)[] values)
    {
        for (var i = 0; i < values.Length; i++)
        {
            var value = values[i];
            // Start and end markers are matched case-insensitively whatever comparison the calling
            // replace method uses.
            var startIndex = IndexOfBackwardsOrdinalIgnoreCase(s, value.start, index);
            if (startIndex < 0)
                continue;
            // The end must come after the whole start marker, so a shared start and end text such
            // as a quote pair does not close on itself.
            var endIndex = IndexOfOrdinalIgnoreCase(s, value.end, startIndex + value.start.Length);
            if (endIndex < 0)
                continue;
            // An end at exactly the index counts as inside. Only the nearest start before the
            // index is checked for each pair.
            if (endIndex >= index)
                return true;
        }
        return false;
    }

    /// <summary>
    ///     Checks whether the string contains any characters that are invalid in a file name.
    /// </summary>
    [Gca]
    public static bool IZ4(this string s)
        => bM7(s, Path.GetInvalidFileNameChars());

    /// <summary>
    ///     Checks whether the string contains any characters that are invalid in a path.
    /// </summary>
    [Gca]
    public static bool jZW(this string s)
    => bM7(s, Path.GetInvalidPathChars());

    /// <summary>
    ///     Gets the string up to the first occurance of the separator, or the whole string if there is none.
    /// </summary>
    [Gca]
    public static string gZu(this string s)
    {
        var num = IndexOfOrdinalIgnoreCase(s, InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 649146389 ^ BnLs.inLf.pn4Q.YnLz), 0);
        if (num < 0)
            return s;
        // A separator at index 0 returns empty, as AZd would.
        if (num == 0) return "";
        return AZd(s, 0, num);
    }

    /// <summary>
    ///     Gets the part of the string from the first occurance of the start up to and including the next occurance of the end.
    /// </summary>
    [Gca]
    public static string EZD(this string s, string start, string end)
    {
        if (string.IsNullOrEmpty(start)) return "";
        if (string.IsNullOrEmpty(end)) return "";
        var num = IndexOfOrdinalIgnoreCase(s, start, 0);
        if (num < 0) return "";
        // The end is searched only after the full start text, and the result includes both
        // markers.
        var num2 = IndexOfOrdinalIgnoreCase(s, end, num + start.Length);
        if (num2 < 0) return "";
        // num2 is searched from after num, so it cannot be smaller; this check is only a guard.
        if (num2 < num) return "";
        return AZd(s, num, num2 - num + end.Length);
    }

    /// <summary>
    ///     Removes every part of the string that runs from the start up to and including the next end.
    /// </summary>
    [Gca]
    public static string zZC(this string s, string start, string end)
    {
        // An empty start or end returns an empty string, not the input.
        if (string.IsNullOrEmpty(start)) return "";
        if (string.IsNullOrEmpty(end)) return "";
        var num = 0;
        while (true)
        {
            num = IndexOfOrdinalIgnoreCase(s, start, num);
            if (num < 0)
                break;
            // The end is searched from one character after the start, so an end that overlaps the
            // start can give a shorter removal than EZD would.
            var num2 = IndexOfOrdinalIgnoreCase(s, end, num + 1);
            if (num2 < 0)
                break;
            // Searching resumes at the same index because the text after the removed part has
            // shifted left into it.
            s = s.Remove(num, num2 - num + end.Length);
        }

        return s;
    }

    [Gca]
    public static string JZ0(this string s)
        => Regex.Replace(s.Trim(), InH5.AnHh.KnQX(681608544 >> 1 ^ 181545171 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(-645596526 ^ -1224927526 ^ BnLs.inLf.pn4Q.anLK));

    /// <summary>
    /// If the string is null or empty, returns the value provided by the 'valueIfStringIsNullOrEmpty' parameter string. Otherwise, returns the string argument itself.
    /// </summary>
    /// <returns>The new value</returns>
    [Gca]
    public static string sZA(this string s, string valueIfStringIsNullOrEmpty = "-")
    {
        if (string.IsNullOrEmpty(s))
            return valueIfStringIsNullOrEmpty;
        return s;
    }

    /// <summary>
    /// If the string equals "-", then returns the value provided by the 'valueIfStringIsHyphen' parameter string. Otherwise, returns the string argument itself.
    /// </summary>
    /// <returns>The new value</returns>
    [Gca]
    public static string VZ9(this string s, string valueIfStringIsHyphen = "-")
    {
        if (s.EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(282449369 ^ 127553954 ^ BnLs.inLf.pn4Q.fn4x)))
            return valueIfStringIsHyphen;
        return s;
    }

    /// <summary>
    /// Converts html to text, keeps only the first line and truncates it to a max
    /// length while honoring the semantics of the context.
    /// </summary>
    [Gca]
    public static string eZR(this string s, long max)
    {
        s = s.RemoveHtmlTHROWS(BFHtmlOptionsEnum.None);
        var bm1 = new StringBuilder();
        var astr = s;
        for (var i = 0; i < astr.Length; i++)
        {
            var chr = astr[i];
            // Stops at the first line break, so only the first line is truncated.
            if (chr.Equals('\n') || chr.Equals('\r'))
                return TruncateLongEndOnPunctuation(EVDADOR.StringBuilderExtensions.MZe(bm1), max);
            bm1.Append(chr);
        }

        return TruncateLongEndOnPunctuation(s, max);
    }
    #endregion
    #endregion

    /// <summary>
    /// Encodes the string using ROT13.
    /// </summary>
    public static string TZN(this string s)
    {
        var chs = s.ToCharArray();
        for (var i = 0; i < chs.Length; i++)
        {
            var ch = chs[i];
            if (ch >= 'a' && ch <= 'z')
            {
                // 'm' is the 13th letter, so letters up to it move forward and later letters move
                // back, which keeps the result inside the alphabet; applying the method twice
                // gives the input back.
                if (ch <= 'm')
                    ch += (char)13;
                else
                    ch -= (char)13;
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                // 77 is 'M', matching the lowercase rule above.
                if (ch <= 77)
                    ch += (char)13;
                else
                    ch -= (char)13;
            }
            chs[i] = ch;
        }
        return new string(chs);
    }

    /// <summary>
    /// Returns the URL with the query parameter set to the value.
    /// </summary>
    [Gca]
    public static string uZf(this string url, string parameter, string value)
        => xye.Fyp.tyP(new Uri(url, UriKind.Absolute), parameter, value).AbsoluteUri;

    internal static bool Qnes()
    {
        // Returns true only while Enef has not been assigned.
        return Enef == null;
    }
}
