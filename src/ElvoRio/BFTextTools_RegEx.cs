using System;
using System.Text.RegularExpressions;

namespace ElvoRio
{
    /// <summary>
    /// Regular-expression tests and replacements on text, as the settings restore (FormSettings,
    /// FormSettings.cs) rewrites a settings backup with them. The patterns run with .NET's default
    /// options: case matters and "." stops at a line break, so a greedy pattern matches within one
    /// line.
    /// </summary>
    public static class BFTextTools_RegEx
    {
        /// <summary>True when the pattern matches somewhere in the text; a null text never matches.</summary>
        public static bool RegExIsMatch(string text, string pattern)
        {
            return text != null && Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// Every match of the pattern in the text replaced with the replacement (which may name the
        /// pattern's groups, e.g. "${newValue}"). With throwExceptionIfPatternNotFound a text the
        /// pattern does not match throws, as the framework's plain Replace does for a missing
        /// search string; otherwise such a text comes back unchanged.
        /// </summary>
        public static string RegExReplace(string text, string pattern, string replacement, bool throwExceptionIfPatternNotFound)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            if (throwExceptionIfPatternNotFound && !Regex.IsMatch(text, pattern))
            {
                throw new Exception("The pattern '" + pattern + "' was not found in the text.");
            }
            return Regex.Replace(text, pattern, replacement);
        }
    }
}
