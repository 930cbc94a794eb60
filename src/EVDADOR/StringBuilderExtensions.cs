using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using TextUtilities;
using StringUtilities;
using qMW;
using Annotations = JetBrains.Annotations;

namespace EVDADOR
{
    /// <summary>
    /// Extension helpers that write HTML fragments into a StringBuilder and edit its text in place;
    /// most return the same builder so calls can be chained.
    /// </summary>
    public static partial class StringBuilderExtensions
    {

        public static void AppendWithNewLine(this StringBuilder a, string b) { }
        public static void AppendText(this StringBuilder a, string b) { }
        public static StringBuilder AppendLineIfNotBlank(this StringBuilder a,string b)
        {
            if(!string.IsNullOrWhiteSpace(b))return a.AppendLine(b);
            return a;
        }

        /// <summary>
        /// Appends a bold HTML string with an optional text color and background color.
        /// </summary>
        public static StringBuilder AppendBold(this StringBuilder a, string b="",string c="",string d="")
        {
            // Empty color or background arguments produce no style entry, leaving only the font
            // settings.
            if(c.Length > 0) { //colorApply
                    c = "color: " + c + ";";
            }

            if(d.Length > 0) { //backgroundApply
                    d = "background-color: " + d + ";";
            }

            return a.Append($"<STRONG style=\"{d}{c}FONT-SIZE: 15px;FONT-FAMILY: 'Lucida Sans Unicode', 'Lucida Grande', sans-serif\">{b}</STRONG>");
        }

        /// <summary>
        /// Appends a bold HTML line with an optional text color and background color.
        /// </summary>
        public static StringBuilder xZh(this StringBuilder a, string b="",string c="",string d="")
        {
            if(c.Length>0) { //colorApply
                    c = "color: " + c + ";";
            }
            if(d.Length>0) { //backgroundApply
                    d = "background-color: " + d + ";";
            }
            return a.AppendLine($"<STRONG style=\"{d}{c}FONT-SIZE: 15px;FONT-FAMILY: 'Lucida Sans Unicode', 'Lucida Grande', sans-serif\">{b}</STRONG>");
        }

        public static StringBuilder AppendLabeledLine(this StringBuilder a, string b, string c, string d="",string e="")
        {
            if (d.Length > 0) { //backgroundApply
                d = "background-color: " + d + ";";
            }
            if(e.Length>0) { //colorApply
                    e = "color: " + e + ";";
            }
            // The label is written in bold followed by ": ", then the value and a br tag.
            return a.AppendLine($"<STRONG style=\"{e}{d}FONT-SIZE: 11px;FONT-FAMILY: 'Lucida Sans Unicode', 'Lucida Grande', sans-serif\">{b}: </STRONG> {c}<br>");
        }
        public static StringBuilder AppendHighlightedLine(this StringBuilder a, string b)=>a.AppendLine($"<span style= \"background-color:#f49c0e;\"><font color=\"#130e0b\">{b}</font></span>");
        public static StringBuilder AppendColoredDiv(this StringBuilder a, string b, string c)=>a.AppendLine($"<div style= \"color: {b}\"> {c} </div>");
        public static StringBuilder AppendBackgroundDiv(this StringBuilder a, string b, string c)=>a.AppendLine($"<div style= \"background-color: {c}\">{b}</div>");
        public static StringBuilder AppendListLine(this StringBuilder a, string b)=>a.AppendLine($"<UL><li>{b}</li></UL>");
        public static StringBuilder AppendListItem(this StringBuilder a, string b)=>a.Append($"<li>{b}</li>");
        public static StringBuilder AppendErrorBlock(this StringBuilder a, string b)=>a.AppendLine($"<pre style=\"color: #fff;background-color: #780d04;\">{b}</pre>");
        public static StringBuilder AppendDeviceLine(this StringBuilder a, string b)=>a.AppendLine($"<device_data style=\"color: #1385ff;background-color:#28140E;\"><b>Device:</b> {b}</device_data>");
        /// <summary>
        /// The time is formatted in 12-hour form with an AM/PM marker; b is passed through to
        /// TextHelper.FormatCurrentTime.
        /// </summary>
        public static StringBuilder AppendTimeWithMilliseconds(this StringBuilder a, int b=0)=> a.AppendLine($"{TextHelper.FormatCurrentTime("hh:mm:ss.fff tt", b)}<br>");
        public static StringBuilder AppendTime(this StringBuilder a, int b = 0) => a.AppendLine($"{TextHelper.FormatCurrentTime("hh:mm:ss tt", b)}<br>");

        public static StringBuilder AppendBuilderLine(this StringBuilder a, StringBuilder b) => a.AppendLine(b.ToString());

        /// <summary>
        /// Returns a new string with all leading and trailing white space removed.<br>
        /// A null StringBuilder gives an empty string.
        /// </summary>
        [Annotations.Pure]public static string MZe(this StringBuilder a)
        {
            if(a == null) { return ""; }
            return a.ToString().Trim();
        }

        /// <summary>
        /// A null builder gives an empty string, the same as MZe.
        /// </summary>
        [Annotations.Pure]public static string ToTrimmedEndString(this StringBuilder a) => a?.ToString().TrimEnd() ?? "";


        /// <summary>
        /// Remove the leading trim characters of every word from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimLeadingCharsOfWords(this StringBuilder a)
        {
            // The first word has no white space before it, so its leading trim characters are
            // removed separately before the word scan.
            TrimLeadingChars(a);
            int index = 0;
            bool afterWhiteSpace = false;
            while (true)
            {
                while (index < a.Length)
                {
                    bool isWhiteSpace = TextHelper.GetWhiteSpaceChars().Contains(a[index]);
                    if (afterWhiteSpace && !isWhiteSpace)
                        break;
                    if (isWhiteSpace)
                        afterWhiteSpace = true;
                    index++;
                }
                // Only when no white space was found after the last word does the outer loop end.
                if (!afterWhiteSpace)
                    return a;
                // Removing at index shifts the following characters left, so the same index is
                // tested again until a non-trim character is reached.
                while (a.Length > 0 && index < a.Length && TextHelper.GetTrimChars().Contains(a[index]))
                {
                    a.Remove(index, 1);
                }
                afterWhiteSpace = false;
            }
        }

        /// <summary>
        /// Remove the trailing trim characters of every word from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimTrailingCharsOfWords(this StringBuilder a)
        {
            TrimTrailingChars(a);
            int index = a.Length - 1;
            bool beforeWhiteSpace = false;
            while (true)
            {
                while (index >= 0)
                {
                    bool isWhiteSpace = TextHelper.GetWhiteSpaceChars().Contains(a[index]);
                    if (beforeWhiteSpace && !isWhiteSpace)
                        break;
                    if (isWhiteSpace)
                        beforeWhiteSpace = true;
                    index--;
                }
                if (!beforeWhiteSpace)
                    return a;
                // The loop stops at index 0, so a trim character at the very start of the text is
                // never removed here; TrimTrailingChars at the start only handles the end.
                while (a.Length > 0 && index > 0 && TextHelper.GetTrimChars().Contains(a[index]))
                {
                    // Removing at index shifts nothing to the left, so index keeps pointing at the
                    // next character before it to test.
                    a.Remove(index, 1);
                }
                beforeWhiteSpace = false;
            }
        }

        /// <summary>
        /// Remove all leading trim characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimLeadingChars(this StringBuilder a)
        {
            while(a.Length > 0)
            {
                if (!TextHelper.GetTrimChars().Contains(a[0]))
                    break;
                a.Remove(0, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all trailing trim characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimTrailingChars(this StringBuilder a)
        {
            while (a.Length > 0)
            {
                if (!TextHelper.GetTrimChars().Contains(a[a.Length - 1]))
                    break;
                a.Remove(a.Length - 1, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all white space characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder zZ8(this StringBuilder a)
        {
            //Eliminates the white spaces
            var char_WhiteSpace = TextHelper.WhiteSpaceChars;
            for (int i = 0; i < char_WhiteSpace.Length; i++)
            {
                var eliminate = char_WhiteSpace[i];
                // Each white space character is removed everywhere in the builder, not just at the
                // ends.
                a.Replace(eliminate.ToString(), "");
            }
            return a;
        }

        /// <summary>
        /// Remove all leading white space characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimLeadingWhiteSpace(this StringBuilder a)
        {
            while (a.Length > 0)
            {
                if (!TextHelper.GetWhiteSpaceChars().Contains(a[0]))
                    break;
                a.Remove(0, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all trailing white space characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimTrailingWhiteSpace(this StringBuilder a)
        {
            while (a.Length > 0)
            {
                if (!TextHelper.GetWhiteSpaceChars().Contains(a[a.Length - 1]))
                    break;
                a.Remove(a.Length - 1, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all delimiter characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder RemoveDelimiters(this StringBuilder a)
        {
            var delimiterChars = TextHelper.DelimiterChars;
            for (int i = 0; i < delimiterChars.Length; i++)
            {
                var eliminate = delimiterChars[i];
                a.Replace(eliminate.ToString(), "");
            }
            return a;
        }

        /// <summary>
        /// Remove all leading space-tabs characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimLeadingTabs(this StringBuilder a)
        {
            while (a.Length > 0)
            {
                // Only tab characters are trimmed; spaces stop the loop.
                if (a[0] != '\t')
                    break;
                a.Remove(0, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all trailing space-tabs characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder TrimTrailingTabs(this StringBuilder a)
        {
            while (a.Length > 0)
            {
                if (a[a.Length - 1] != '\t')
                    break;
                a.Remove(a.Length - 1, 1);
            }
            return a;
        }

        /// <summary>
        /// Remove all quote characters from a <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        public static StringBuilder RemoveQuotes(this StringBuilder a)
        {
            return a.Replace("\"", "");
        }

        /// <summary>
        /// Removes the markup tags from a <see cref="System.Text.StringBuilder"/> and keeps the text between them.
        /// </summary>
        public static StringBuilder StripTags(this StringBuilder a, bool remain)
        {

            var result = new StringBuilder();

            var inTag = false;
            var justOpened = false;
            char quoteChar = '\0';

            var xmlChars = a.ToString();

            for (var i = 0; i < xmlChars.Length; i++)
            {
                var currentChar = xmlChars[i];

                if (currentChar.Equals('<'))
                {
                    // A '<' inside a quoted attribute value does not open a new tag.
                    if (quoteChar.Equals('\0'))
                    {
                        inTag = true;
                        justOpened = true;
                    }
                }
                else if (currentChar.Equals('>'))
                {
                    if (quoteChar.Equals('\0'))
                    {
                        // An empty tag such as "<>" is the only case that adds a line break, and
                        // only when remain is true.
                        if (inTag & justOpened & remain)
                        {
                            result.Append("\r\n");
                        }
                        inTag = false;
                    }
                    // justOpened is cleared even inside quotes, so "<>" counts as empty only when
                    // '>' directly follows '<'.
                    justOpened = false;
                }
                else
                {
                    justOpened = false;
                    if (!inTag)
                    {
                        result.Append(currentChar);
                    }
                    else if (!quoteChar.Equals('\0'))
                    {
                        if (currentChar.Equals(quoteChar))
                        {
                            quoteChar = '\0';
                        }
                    }
                    else if (currentChar.Equals('"') || currentChar.Equals('\''))
                    {
                        // A quote opens only inside a tag, so quotes in ordinary text are copied
                        // to the result as they are.
                        quoteChar = currentChar;
                    }
                }
            }
            // The builder is cleared and refilled so callers keep the same instance.
            return a.Clear().Append(result);
        }

        [Annotations.Pure]
        public static string NormalizeLines(string user_data)
        {
            string[] separators = { Environment.NewLine, "\r", "\n" };
            // Environment.NewLine is listed first so a "\r\n" pair splits once instead of leaving
            // an empty piece between "\r" and "\n".
            var lines = user_data.Split(separators, StringSplitOptions.None);
            var result = new StringBuilder();
            // The result always starts with a line break, and each empty input line becomes two
            // line breaks.
            result.AppendLine("");
            foreach (var line in lines)
            {
                var updatedLine = line
                    .Replace(":", ":")
                    .Replace(";", ";");
                if (updatedLine.Length == 0)
                {
                    result.AppendLine("");
                    result.AppendLine();
                    continue;
                }

                result.AppendLine($"{updatedLine}");
            }
            return result.ToString();
        }

        /// <summary>
        /// Appends the string to the end of the System.Text.StringBuilder, and adds a delimiter if the end string is not empty <br>
        /// This method does not accept empty strings and null string values.
        /// </summary>
        /// <param name="a">The string that will receive the appended method</param>
        /// <param name="b">The string that delimited the a param</param>
        /// <param name="c">The value that will receiver to the end</param>
        public static void eyE(this StringBuilder a, string b, string c)
        {
            if(b == null || c == null) return;
            if (c.Length == 0) return;
            // The delimiter is added only when the builder already holds text, so the first value
            // gets no leading delimiter.
            if(a.Length > 0) { a.Append(b); }
            a.Append(c);
        }

        /// <summary>
        /// Retrieves a substring from the text of this instance. The substring starts at a specified character position and has a specified length.
        /// </summary>
        /// <param name="a">The string that will receive the appended method</param>
        /// <param name="startIndex">Start index</param>
        /// <param name="length">Length</param>
        [Annotations.Pure]
        public static string Substring(this StringBuilder a,int startIndex, int length)
        {
            return StringUtilities.StringExtensions.SafeSubstring(a.ToString(), startIndex, length);
        }

        /// <summary>
        /// Indices of first occurrence starting from startIndex, if not appropriate then === -1<br>
        /// A <see cref="System.Text.StringBuilder"/> version of search.IndexOfOrdinalIgnoreCase(sb.ToString(), search, startIndex).
        /// </summary>
        [Annotations.Pure]public static int IndexOfOrdinalIgnoreCase(this StringBuilder sb, string search, int startIndex)
        {

            if (search == null || search.Length == 0)
                return -1;
            // A startIndex at or past the end gives -1, so an empty builder never matches.
            if (startIndex < 0 || startIndex >= sb.Length)
                return -1;
            int i = 0;
            for (int j = startIndex; j < sb.Length; j++)
            {
                if (char.ToUpperInvariant(sb[j]).Equals(char.ToUpperInvariant(search[i])))
                {
                    if (++i == search.Length)
                        return j - search.Length + 1;
                }
                else
                {
                    // On a mismatch j rewinds by the count of characters already matched, so after
                    // the loop's increment the scan retries one past the start of the failed
                    // partial match. This keeps overlapping candidates such as "aab" in "aaab"
                    // from being skipped.
                    j -= i;
                    i = 0;
                }
            }
            return -1;
        }

        [Annotations.Pure]public static int IndexOfBackwardsOrdinalIgnoreCase(this StringBuilder sb, string search, int startIndex)
        {
            if (search == null || search.Length == 0)
            {
                return -1;
            }
            if (startIndex < 0 || startIndex >= sb.Length)
            {
                return -1;
            }
            int i = search.Length;
            int j = startIndex;
            while (j >= 0)
            {
                // Matching runs backwards from the last character of search, so i counts how many
                // characters are still unmatched. For search "ab" at startIndex 5, i starts at 2
                // and a match is returned at j where sb[j..j+1] equals "ab" ignoring case.
                if (char.ToUpperInvariant(sb[j]).Equals(char.ToUpperInvariant(search[i - 1])))
                {
                    i--;
                    if (i == 0)
                    {
                        return j;
                    }
                }
                else
                {
                    // On a mismatch j is moved back up by the number of characters already
                    // matched, so the next pass retries one position to the left of where this
                    // partial match began. With search "aab" and two characters matched, j rises
                    // by 2 before the decrement below.
                    j += search.Length - i;
                    i = search.Length;
                }
                j--;
            }
            // Returning -1 here covers both no match and a match that would start before index 0.
            return -1;
        }

        /// <summary>
        /// Replaces every occurrence of a string with another string, ignoring case
        /// </summary>
        public static StringBuilder ReplaceIgnoreCase(this StringBuilder a,string search, string replace)
        {
            if(search == null || search.Length == 0 || replace == null) { return a; } //no association
            int i = 0;
            int j = 0;
            for (; i < a.Length; i++)
            {
                char replaceCurrent = char.ToUpperInvariant(a[i]);
                if(replaceCurrent.Equals(char.ToUpperInvariant(search[j])))
                {
                    j++;
                    if(j == search.Length)
                    {
                        // i now points at the first character of the match. For search "ab" found
                        // ending at i = 5, i becomes 4 and characters 4 and 5 are replaced.
                        i -= search.Length - 1;
                        a.Remove(i, search.Length);
                        a.Insert(i, replace);
                        // The scan resumes after the inserted text, so a replacement that contains
                        // the search string is never matched again.
                        i += replace.Length;
                        if(i >= a.Length)
                        {
                            break;
                        }
                        j = 0;
                        // Cancels the loop's increment so the character right after the
                        // replacement is checked.
                        i--;
                    }
                }
                else
                {
                    // A failed partial match rewinds i by the matched count so the next start
                    // position is retried.
                    i -= j;
                    j = 0;
                }
            }
            return a;
        }


        /// <summary>
        /// Remove n characters from the end of the <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="sb">Current <see cref="StringBuilder"/>.</param>
        /// <param name="count">Number of characters to remove.</param>
        public static StringBuilder RemoveFromEnd(this StringBuilder sb, int count)
        {
            if (count <= 0)
                return sb;

            // Counts at or above the length empty the builder rather than throwing.
            if (count >= sb.Length)
            {
                sb.Clear();
                return sb;
            }

            sb.Remove(sb.Length - count, count);
            return sb;
        }

        /// <summary>
        /// Remove a certain string from the end of the <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="sb">Current <see cref="StringBuilder"/>.</param>
        /// <param name="value">String to look for.</param>
        public static StringBuilder RemoveFromEnd(this StringBuilder sb, string value)
        {

            // A null value throws here; an empty value leaves the builder unchanged.
            if (value.Length == 0)
                return sb;

            if (!sb.ToString().EndsWithOrdinalIgnoreCase(value)) //case invariant compare
                return sb;

            // The comparison ignores case, so the removed tail may differ in case from value.
            sb.Remove(sb.Length - value.Length, value.Length);
            return sb;
        }
    }
}
