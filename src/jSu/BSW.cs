/*
 * Static helpers for text that may hold HTML or BBCode: two detectors test a string against
 * case-insensitive regular expressions, RemoveHtmlTHROWS turns HTML into plain text, and the rest
 * format list or inline markup or check whether a position falls inside an attribute.
 * RemoveHtmlTHROWS passes comment, style and script removal to RemoveHtmlTagBlocksTHROWS before it
 * strips the remaining tags, and its bool overload only maps its flags onto BFHtmlOptionsEnum.
 * Each method with its own try/catch logs the exception through dITI.wITl.VITc, then either
 * returns a neutral value (false or "") or, for the two THROWS methods, throws a new exception.
 * Several literals are built at runtime by InH5.AnHh.KnQX from integer expressions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using BFClientTools.BFPublicEnums;
using qMW;
using EVDADOR;

namespace jSu
{
    /// <summary>
    /// Abstract and holding only static members, so callers use the methods through the type name
    /// and never create an instance.
    /// </summary>
    public abstract class BSW
    {
        [zcq.Gca]
        public static bool ContainsHtml(string value)
        {
            // Any exception, including one from the regex engine, is logged and reported as false,
            // so callers cannot tell a failure from "no HTML".
            try
            {
                if (value == null)
                {
                    return false;
                }

                // A cheap tMB check runs first. When it fails, the method returns false without
                // building the regex.
                if (!value.tMB(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -975565544 ^ BnLs.inLf.pn4Q.TnW9)))
                {
                    return false;
                }

                // Case-insensitive match on p, span, br, a, i and strong tags (opening or closing)
                // or on a style=" attribute. For example "<P>" or "</strong>" gives true, while
                // plain text gives false.
                return new Regex(@"<\/?p>|<\/?span.*?>|<\/?br\s*?>|<\/?a.*?>|<\/?i>|<\/?strong>|style\s*?\=\s*?\x22", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant).IsMatch(value);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        
        [zcq.Gca]
        public static bool ContainsBBCode(string value)
        {
            try
            {
                if (value == null)
                {
                    return false;
                }

                // Opening quote, img and url tags may carry attributes made only of word
                // characters, whitespace, '=' and double quotes. For example both "[b]" and
                // "[QUOTE author=\"x\"]" match, and [list] is accepted only in its bare form.
                return new Regex(@"\[quote(?:\s[\w\s\=\x22]*?)?\]|\[img(?:\s[\w\s\=\x22]*?)?\]|\[url(?:\s[\w\s\=\x22]*?)?\]|\[list\]|(?:(?:\[tr\]|\[td\]|\[th\]|\[b\]|\[u\]|\[hr\]|\[\/quote\]|\[\/img\]|\[\/url\]|\[\/list\]|\[\/tr\]|\[\/td\]|\[\/th\]|\[\/trtd\]|\[\/b\]|\[\/u\]|\[\/hr\])\s*)+", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant).IsMatch(value);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }
        
        [zcq.Gca]
        public static string RemoveHtmlTHROWS(string html, bool a, bool replaceBRWithNewLine, bool formatLinksWithSquareBrackets = false)
        {
            // Starts from None and ORs in one flag per true argument, so with both bools false the
            // result is the same as calling the options overload with its default.
            BFHtmlOptionsEnum options = BFHtmlOptionsEnum.None;
            
            if (replaceBRWithNewLine)
            {
                options |= BFHtmlOptionsEnum.ReplaceBrTagsWithNewLine;
            }

            if (formatLinksWithSquareBrackets)
            {
                options |= BFHtmlOptionsEnum.FormatLinksWithSquareBrackets;
            }
            
            return RemoveHtmlTHROWS(html, options);
        }
        
        [zcq.Gca]
        public static string RemoveHtmlTHROWS(string html, BFHtmlOptionsEnum options = BFHtmlOptionsEnum.None)
        {
            // Keeps the untouched input so that the exception thrown below can carry its UTF-8
            // bytes.
            string htmlHolder = html;
            try
            {
                if (html != null)
                {
                    html = html.Trim();

                    if (options.HasFlag(BFHtmlOptionsEnum.ReplaceBrTagsWithNewLine))
                    {
                        // This ordinal replace is case-sensitive, so only lowercase "<br" gets a
                        // newline. The newline comes before the tag, so it survives when the tag
                        // is stripped later.
                        html = html.Replace("<br", "\n<br");

                        // let us format table tags into linebreak tabs
                        html = html.Replace(@"</tr>", "</tr>\n");
                        html = html.Replace(@"</td>", "</td>\n");
                        // Two further replacements whose arguments are built at runtime, applied
                        // only when line breaks are kept.
                        html = html.Replace(InH5.AnHh.KnQX(~1698837438 ^ -1841443510 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(1481407671 ^ 3268423 ^ BnLs.inLf.pn4Q.An4B));
                        html = html.Replace(InH5.AnHh.KnQX(~1698837438 ^ -1179703075 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-1387356864 ^ -1975424894 ^ BnLs.inLf.pn4Q.bnLO));
                    }

                    // Eleven OMi passes with runtime-built arguments run here, before any block
                    // removal or tag stripping.
                    html = html.OMi(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -4801871 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-476038363 ^ -2134793403 ^ BnLs.inLf.pn4Q.LnLm), false);
                    html = html.OMi(InH5.AnHh.KnQX(-476038363 ^ -474397037 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-53543183 ^ -1989826848 ^ BnLs.inLf.pn4Q.RnLJ), false);
                    html = html.OMi(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1250541506 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-1844291292 ^ -1559141655 ^ BnLs.inLf.pn4Q.TnW9), false);
                    html = html.OMi(InH5.AnHh.KnQX(-(1954357114) ^ -1254423702 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(1994056723 - 1561301255 ^ 374013521 ^ BnLs.inLf.pn4Q.Fn4V), false);
                    html = html.OMi(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1399963786 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(-1387356864 ^ -1819135423 ^ BnLs.inLf.pn4Q.Sn4H), false);
                    html = html.OMi(InH5.AnHh.KnQX(-1038437996 ^ -1707112337 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(-653108458 ^ -2030439221 ^ BnLs.inLf.pn4Q.FnLq), false);
                    html = html.OMi(InH5.AnHh.KnQX(1208456493 ^ 1034735028 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -589848685 ^ BnLs.inLf.pn4Q.WnLy), false);
                    html = html.OMi(InH5.AnHh.KnQX(-706711971 ^ -225958210 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(693565282 ^ 1898642518 ^ BnLs.inLf.pn4Q.An4B), false);
                    html = html.OMi(InH5.AnHh.KnQX(693565282 ^ 1664972320 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(~1619615880 ^ -354564552 ^ BnLs.inLf.pn4Q.RnLJ), false);
                    html = html.OMi(InH5.AnHh.KnQX(2039977383 ^ 569089729 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-70070245 ^ -1123139668 ^ BnLs.inLf.pn4Q.Yn4U), false);
                    html = html.OMi(InH5.AnHh.KnQX(1640334930 ^ 964504012 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1469514454 ^ BnLs.inLf.pn4Q.UnWX), false);

                    // remove all content of comment blocks, including newlines
                    html = RemoveHtmlTagBlocksTHROWS(html, "<!--", "-->");

                    // remove all content of style blocks <style></style>, including newlines
                    html = RemoveHtmlTagBlocksTHROWS(html, "style");
                    
                    // remove all content of script blocks <script></script> including newlines
                    html = RemoveHtmlTagBlocksTHROWS(html, "script");

                    // The div pass works on a copy that is kept in htmlTemp. If it throws, the
                    // error is logged and html is put back to its state before the pass, so a
                    // failure here never aborts the whole conversion.
                    if (options.HasFlag(BFHtmlOptionsEnum.FormatLinksWithSquareBrackets))
                    {
                        string htmlTemp = html;
                        try
                        {
                            // These match positions refer to the string as it was before the loop,
                            // so every later edit must be shifted by the running offset.
                            var matches = System.Text.RegularExpressions.Regex.Matches(html, @"<div.*?>|</div>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                            // Running offset between positions in the edited string and match
                            // positions. For example, once a 5-character "<div>" is removed and
                            // nothing is inserted, the offset is -5 for all later matches.
                            int additionalLength = 0;
                            foreach (Match match in matches)
                            {
                                if (match == null)
                                {
                                    continue;
                                }

                                // The match is removed at its shifted index and the group value is
                                // inserted in its place, keeping the edit aligned with the offset.
                                html = html.Remove(match.Index + additionalLength, match.Length);
                                html = html.Insert(match.Index + additionalLength, match.Groups["div"].Value);

                                int attributeIndex = match.Value.IndexOfOrdinalIgnoreCase(@"id=", 0);
                                if (attributeIndex > 0)
                                {
                                    int index = match.Value.IndexOfOrdinalIgnoreCase(@"style=", attributeIndex);
                                    if (index > 0 && index < match.Value.Length - 1)
                                    {
                                        int secondIndex = match.Value.IndexOfOrdinalIgnoreCase(@"</div>", index + 1);
                                        if (secondIndex > 0)
                                        {
                                            string additionalString = $"<div style='{match.Value.Substring(index + 1, secondIndex - index - 1).Trim()}'>";

                                            // Inserted after the group value, and its length is
                                            // then added to the offset so that later matches stay
                                            // aligned.
                                            html = html.Insert(match.Index + additionalLength + match.Groups["div"].Value.Length, additionalString);

                                            additionalLength += additionalString.Length;
                                        }
                                    }
                                }

                                // The removed match length and the inserted group length are
                                // folded into the offset before the next match.
                                additionalLength -= match.Length;
                                additionalLength += match.Groups["div"].Value.Length;
                            }
                        }
                        catch (Exception e)
                        {
                            dITI.wITl.VITc("div errors", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                            html = htmlTemp;
                        }
                    }

                    // Finally, remove all components
                    html = System.Text.RegularExpressions.Regex.Replace(html, @"<.*?>", "");
                    // Three more OMi passes with empty replacements follow, each trimming the
                    // result.
                    html = html.OMi(InH5.AnHh.KnQX(520396443 >> 3 ^ 552763515 ^ BnLs.inLf.pn4Q.Pn46), "", false).Trim();
                    html = html.OMi(InH5.AnHh.KnQX(-645596526 ^ -648125640 ^ BnLs.inLf.pn4Q.FnWl), "", false).Trim();
                    html = html.OMi(InH5.AnHh.KnQX(-476038363 ^ -2134897943 ^ BnLs.inLf.pn4Q.LnLm), "", false).Trim();

                    // Line-break tidying is skipped when NeverStripExtraLineBreaks is set.
                    // Otherwise the pieces from SplitOrdinalIgnoreCase are joined by LB5 with
                    // Environment.NewLine.
                    if (!options.HasFlag(BFHtmlOptionsEnum.NeverStripExtraLineBreaks))
                    {
                        html = GarneNix.Arrays.ArrayExtensions.LB5(html.SplitOrdinalIgnoreCase(InH5.AnHh.KnQX(888436872 << 4 ^ 2035008864 ^ BnLs.inLf.pn4Q.znWL), true, false, 0, null), Environment.NewLine);
                    }

                    html = html.Trim();
                }
                else
                {
                    // A null input yields "" instead of throwing.
                    html = "";
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The original input is wrapped in qsp.Vsw as UTF-8 bytes, so every failure in the
                // steps above reaches the caller as this one exception type.
                throw new qsp.Vsw(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -2123195566 ^ BnLs.inLf.pn4Q.RnLJ), "", null, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -2022944882 ^ BnLs.inLf.pn4Q.anLK), Encoding.UTF8.GetBytes(htmlHolder), InH5.AnHh.KnQX(~1022739090 ^ -184034405 ^ BnLs.inLf.pn4Q.znWL));
            }
            
            return html;
        }
        
        [zcq.Gca]
        public static string RemoveHtmlTagBlocksTHROWS(string html, string tag)
        {
            // Builds "<tag" and "</tag>". The start has no closing '>', so tags with attributes
            // such as <style type=...> are also found.
            return RemoveHtmlTagBlocksTHROWS(html, "<" + tag, "</" + tag + ">");
        }
        
        [zcq.Gca]
        public static string RemoveHtmlTagBlocksTHROWS(string html, string tagStart, string tagEnd)
        {
            try
            {
                // Search and delete are ordinal and case-insensitive. After each removal the
                // search restarts at the same index, because the text that followed has moved into
                // that position.
                int index = 0;
                index = html.IndexOfOrdinalIgnoreCase(tagStart, index);
                while (index >= 0)
                {
                    // The end marker is searched from the start of the block. For example, in
                    // "a<!--x-->b" the start is 1 and the end is 5, so 5 - 1 + 3 = 7 characters
                    // are removed, leaving "ab".
                    int endIndex = html.IndexOfOrdinalIgnoreCase(tagEnd, index);
                    if (endIndex >= 0)
                    {
                        html = html.Remove(index, endIndex - index + tagEnd.Length);
                        index = html.IndexOfOrdinalIgnoreCase(tagStart, index);
                        continue;
                    }

                    // The first start marker with no end marker after it stops the loop, so that
                    // block and any complete blocks after it stay in the text.
                    break;
                }
                return html;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The details of the original exception, such as a null html, survive only in the
                // log entry written above.
                throw new Exception("html may not be valid");
            }
        }

        [zcq.Gca]
        public static string FormatHtml(string value, bool allowReplacingInsideCodeAndInlineTags = true)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                
                value = value.Trim();

                if (allowReplacingInsideCodeAndInlineTags)
                {
                    // Used when inline replacement is allowed. The first call's argument is
                    // written as a pattern for whole pre and tt elements.
                    value = value.OMi(@"<pre.*?>.*?</pre>|<tt.*?>.*?</tt>", "", false);
                    value = value.OMi(@"</pre> ", "</pre>", false);
                }
                else
                {
                    // The patterns cover runs of &nbsp;, &#32; or whitespace right after a '>' or
                    // right before "<br>", and each call also passes span and div pairs with
                    // runtime-built values.
                    value = value.YMk(@"(?<=\>)(?:(?:(?:&nbsp;)+)|(?:(?:&#32;)+)|(?:\s*))", match => "", [ ("span", InH5.AnHh.KnQX(-307839273 ^ -310586381 ^ BnLs.inLf.pn4Q.FnWl)), ("div", InH5.AnHh.KnQX(-653108458 ^ -401513587 ^ BnLs.inLf.pn4Q.TnW9)) ], false);
                    value = value.YMk(@"(?:(?:(?:&nbsp;)+)|(?:(?:&#32;)+)|(?:\s*))(?=<br>)", match => InH5.AnHh.KnQX(724685064 << 1 ^ 1759134436 ^ BnLs.inLf.pn4Q.Gn4D), [ ("span", InH5.AnHh.KnQX(~1022739090 ^ -964146914 ^ BnLs.inLf.pn4Q.LnL5)), ("div", InH5.AnHh.KnQX(994190425 << 6 ^ -62776357 ^ BnLs.inLf.pn4Q.knWf)) ], false);
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }

            return value;
        }

        [zcq.Gca]
        public static bool IsInsideHtmlAttribute(string html, int index, string attrStart, string attrEnd)
        {
            // Copies the string into a StringBuilder so that both overloads share one
            // implementation.
            return IsInsideHtmlAttribute(new StringBuilder(html), index, attrStart, attrEnd);
        }

        [zcq.Gca]
        public static bool IsInsideHtmlAttribute(StringBuilder sbHtml, int index, string attrStart, string attrEnd)
        {
            try
            {
                if (sbHtml == null)
                {
                    return false;
                }

                // Takes the nearest attribute start at or before index. If none is found, the
                // position cannot be inside an attribute.
                int attrStartIndex = sbHtml.IndexOfBackwardsOrdinalIgnoreCase(attrStart, index);
                if (attrStartIndex >= 0)
                {
                    // If an end marker lies before index and after that start, the attribute has
                    // already closed. For example, with the start at 10 and the last end at 15,
                    // index 20 gives false.
                    if (sbHtml.IndexOfBackwardsOrdinalIgnoreCase(attrEnd, index) > attrStartIndex)
                    {
                        return false;
                    }
                    else if (sbHtml.IndexOfOrdinalIgnoreCase(attrEnd, index) >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        [zcq.Gca]
        public static string FormatListHtml(string value, bool htmlEncode)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                value = value.Trim();

                // Dropping carriage returns lets both \r\n and \n input split on '\n' alone.
                value = value.Replace("\r", "");
                string[] tagSplits = value.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder strReturn = new StringBuilder();
                foreach (string str in tagSplits)
                {
                    // Lines made only of whitespace are skipped, and the kept lines are trimmed.
                    // For example "a\r\n \r\n b" produces two items, "<li>a</li>" and
                    // "<li>b</li>", each followed by a line break from AppendLine.
                    if (str.Trim().Length > 0)
                    {
                        if (htmlEncode)
                        {
                            // When htmlEncode is set, only the item text goes through
                            // uIt5.WIth.uItt. The li tags added around it are not passed through
                            // it.
                            strReturn.AppendLine("<li>" + uIt5.WIth.uItt(str.Trim()) + "</li>");
                        }
                        else
                        {
                            strReturn.AppendLine("<li>" + str.Trim() + "</li>");
                        }
                    }
                }
                return EVDADOR.StringBuilderExtensions.MZe(strReturn);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }
    }
}
